/*
 * Four repeat modes; Default is 0, which is distinct from None at 1.
 */
using UnityEngine;


public enum MP_MusicRepeatMode
{
	Default,
	None,
	One,
	All
}
