/*
 * Where a clip is taken from, and the standard Unity callbacks that can trigger audio.
 */
using UnityEngine;

namespace antilunchbox
{
	public enum ClipType
	{
		AudioClip,
		ClipFromSoundManager,
		ClipFromGroup
	}

	/// <summary>
	/// Unity lifecycle, visibility, physics, mouse and particle events available as triggers.
	/// </summary>
	public enum AudioSourceStandardEvent
	{
		OnStart,
		OnVisible,
		OnInvisible,
		OnCollisionEnter,
		OnCollisionExit,
		OnTriggerEnter,
		OnTriggerExit,
		OnMouseEnter,
		OnMouseClick,
		OnEnable,
		OnDisable,
		OnCollisionEnter2D,
		OnCollisionExit2D,
		OnTriggerEnter2D,
		OnTriggerExit2D,
		OnParticleCollision
	}
}
