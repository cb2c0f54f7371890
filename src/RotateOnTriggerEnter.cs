using UnityEngine;

public class RotateOnTriggerEnter : MonoBehaviour
{
	/// <summary>
	/// triggered latches on the first player contact, so the push and spin happen only once.
	/// </summary>
	bool triggered = false;
	void OnTriggerEnter(Collider col) {
		if ((triggered == false) && (col.tag == "playercat"))
		{triggered = true;
			// Needs a Rigidbody on this same object.
			GetComponent<Rigidbody>().AddForce(new Vector3(0, 1400, 0));
			GetComponent<Rigidbody>().AddTorque(new Vector3(30000, 0, 0));
		}
	}
}
