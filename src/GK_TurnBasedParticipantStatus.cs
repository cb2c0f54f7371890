/*
 * Six participant statuses, numbered from Unknown (0) through Done (5).
 */
using UnityEngine;

#region enums
public enum GK_TurnBasedParticipantStatus
{
	Unknown,
	Invited,
	Declined,
	Matching,
	Active,
	Done
}
#endregion
