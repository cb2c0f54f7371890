/*
 * Two placement values: TOP is 0 and the default, BOTTOM is 1.
 */
using UnityEngine;

#region enums
public enum iAdGravity
{
	TOP,
	BOTTOM
}
#endregion
