/*
 * Two collection kinds; FRIENDS is 0, so it is the default value.
 */
using UnityEngine;

public enum GK_CollectionType
{
	GLOBAL = 1,
	FRIENDS = 0
}
