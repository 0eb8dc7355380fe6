/*
 * Static holder for a shared UnityEngine.Object reference and an EasyFps instance.
 */
using System;
using UnityEngine;

public static class EasyFpsCounter
{
	public static UnityEngine.Object cusPref;

	public static EasyFps EasyFps;
}
