/*
 * Three time spans ordered by value: TODAY 0, WEEK 1, ALL_TIME 2.
 */
using UnityEngine;

public enum GK_TimeSpan
{
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}
