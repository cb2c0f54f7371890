/*
 * Two photo sizes: small is 0 and the default, normal is 1.
 */
using UnityEngine;

#region enums
public enum GK_PhotoSize
{
	GKPhotoSizeSmall, GKPhotoSizeNormal
}	
#endregion
