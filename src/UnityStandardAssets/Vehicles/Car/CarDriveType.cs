/*
 * Choice of which wheels are driven: front, rear or all four.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityStandardAssets.Utility;
using Random = UnityEngine.Random;

namespace UnityStandardAssets.Vehicles.Car
{
    internal enum CarDriveType
    {
        FrontWheelDrive,
        RearWheelDrive,
        FourWheelDrive
    }

}
