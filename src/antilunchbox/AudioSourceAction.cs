/*
 * Actions that can be applied to an audio source, with None first.
 */
using UnityEngine;

namespace antilunchbox
{
	public enum AudioSourceAction
	{
		None,
		Play,
		PlayLoop,
		PlayCapped,
		Stop
	}
}
