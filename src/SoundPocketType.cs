/*
 * Two pocket modes, Additive and Subtractive.
 */
using UnityEngine;

public enum SoundPocketType
{
	Additive,
	Subtractive
}
