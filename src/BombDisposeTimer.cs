using UnityEngine;

/// <summary>
/// Time at which the timer was activated, read by MissionComplete.
/// </summary>
public class BombDisposeTimer : MonoBehaviour
{
    public static float activationTime;
}
