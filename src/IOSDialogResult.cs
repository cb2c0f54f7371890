/*
 * Five dialog results, numbered from YES (0) to DECLINED (4).
 */
using UnityEngine;


public enum IOSDialogResult
{
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED
}
