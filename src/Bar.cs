/*
 * Drives a UI bar by scaling the indicator's X to current over maximum, clamped to 0–1. SetCurrent
 * applies it at once, and Update repeats it every frame so direct changes to pcur also show.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bar : UnityEngine.MonoBehaviour {

	public int pcur;
	public int pmax;
	public Color barColor;

	public GameObject BarIndicator;
	public GameObject BarBack;
	private float fill;

	void Awake() {
		BarIndicator.GetComponent<Image> ().color = barColor;
	}
	public void SetCurrent(int a){
		if (a < 0) {
			pcur = 0;
		} else if (a > pmax) {
			pcur = pmax;
		} else {
			pcur = a;
		}
		// For example, pcur 30 of pmax 120 gives fill 0.25, a quarter-width indicator.
		fill = (float)pcur / pmax;
		if (fill > 1) {
			fill = 1;
		} else if (fill < 0){
			fill = 0;
		}
		BarIndicator.transform.localScale = new Vector3(fill, 1, 1);
	}
	public void SetMax(int a){
		if (a > 0) {
			pmax = a;
		}
	}
	void Update() {

		fill = (float)pcur / pmax;
		if (fill > 1) {
			fill = 1;
		} else if (fill < 0){
			fill = 0;
		}
		BarIndicator.transform.localScale = new Vector3(fill, 1, 1);
	}
	
}
