/*
 * Ten match outcomes, numbered from None (0) through Fourth (9).
 */
using UnityEngine;

#region enums
public enum GK_TurnBasedMatchOutcome
{
	None,
	Quit,
	Won,
	Lost,
	Tied,
	TimeExpired,
	First,
	Second,
	Third,
	Fourth

}
#endregion
