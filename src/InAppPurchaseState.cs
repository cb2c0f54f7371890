using UnityEngine;


/// <summary>
/// In-App purchase states.
/// </summary>
public enum InAppPurchaseState
{
	/// <summary>
	/// Outcome states of an in-app purchase.
	/// </summary>
	Purchased,
	Failed,
	Deferred,
	Restored
}
