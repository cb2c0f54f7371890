/*
 * Four match statuses, with Unknown as 0 and the default value.
 */
using UnityEngine;

#region enums
	
public enum GK_TurnBasedMatchStatus
{
	Unknown,
	Open,
	Ended,
	Matching
}
#endregion
