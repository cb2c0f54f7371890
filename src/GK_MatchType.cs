/*
 * Two match kinds: TurnBased (0, the default) and RealTime (1).
 */
using UnityEngine;

public enum GK_MatchType
{
	TurnBased,
	RealTime
}
