/*
 * Shows a bot's health as a row of pips and turns the row toward the Camera object each frame.
 */
using UnityEngine;

public class HealthIndicator : MonoBehaviour {

	GameObject cam;
	public BotController botc;
	public GameObject[] ind;
	public GameObject[] indb;
	public float proc;

	void Awake() {
		cam = GameObject.Find ("Camera");
	}

	void Update () {

		for (int i = 0; i < ind.Length; i++) {
			// At 55 of 100 health proc is 5.4, so pips 0 to 5 show full and the rest show their
			// back versions.
			proc = (float)botc.healthCurrent / botc.healthMax * 10f - 0.1f;
			if (proc > i) {
				ind[i].SetActive(true);
				indb[i].SetActive(false);
			}
			else {
				ind[i].SetActive(false);
				indb[i].SetActive(true);
			}
		}
		transform.LookAt (cam.transform.position);
	}


}
