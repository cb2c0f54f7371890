/*
 * Six invitation responses, numbered from Accepted (0) to NoAnswer (5).
 */
using UnityEngine;

#region iPhone
public enum GK_InviteRecipientResponse
{
	Accepted,
	Declined,
	Failed,
	Incompatible,
	UnableToConnect,
	NoAnswer
}
#endregion
