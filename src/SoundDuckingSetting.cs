/*
 * Four ducking choices: no ducking, sound effects only, music only, or both.
 */
using UnityEngine;

public enum SoundDuckingSetting
{
	DoNotDuck = 0,
	OnlyDuckSFX = 1,
	OnlyDuckMusic = 2,
	DuckAll = 3
}
