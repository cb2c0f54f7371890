/*
 * Three connection states, with Unknown as 0 and the default value.
 */
using UnityEngine;

#region enums
public enum GK_PlayerConnectionState
{
	Unknown,
	Connected,
	Disconnected
}
#endregion
