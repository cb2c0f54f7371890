/*
 * Six playback states, with explicit values from Stopped (0) to SeekingBackward (5).
 */
using UnityEngine;


public enum MP_MusicPlaybackState
{
	Stopped = 0,
	Playing = 1,
	Paused = 2,
	MPMInterrupted = 3,
	SeekingForward = 4,
	SeekingBackward = 5
}
