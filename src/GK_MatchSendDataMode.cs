/*
 * Two send modes: RELIABLE is 0 and the default, UNRELIABLE is 1.
 */
using UnityEngine;


public enum GK_MatchSendDataMode
{
	RELIABLE,
	UNRELIABLE
}
