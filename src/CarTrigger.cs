/*
 * Hides every carm renderer on Awake. After a playercat collider first enters, each trigger entry
 * moves car one unit forward.
 */
using UnityEngine;

public class CarTrigger : MonoBehaviour
{

	public GameObject car;
	public GameObject[] carm;
	bool act;

	void Awake() {
		for (int i = 0; i < carm.Length; i++) {
			carm[i].GetComponent<Renderer>().enabled = false;
		}
	}

	void OnTriggerEnter (Collider col) {
		if ((act == false) && (col.gameObject.tag == "playercat")) {
			act = true;
		}
		// act stays true, so later entries by any collider also move the car.
		if (act) {
			car.transform.Translate(Vector3.forward);
		}
	}


}
