/*
 * Declares three video zone kinds: None (0), Interstitial and V4VC.
 */
using UnityEngine;

public enum ADCVideoZoneType
{
	None,
	Interstitial,
	V4VC
}
