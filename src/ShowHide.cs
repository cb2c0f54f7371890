/*
 * Each frame, shows both buttons while any object in menu is active itself and hides them when
 * none is. SetActive is called only when a button's state has to change.
 */
using UnityEngine;

public class ShowHide : MonoBehaviour {

    public GameObject[] menu;
    public GameObject btn1;
    public GameObject btn2;

    bool anyActive;
    int i;

	// Update is called once per frame
	void Update () {
        anyActive = false;

for (i = 0; i<menu.Length; i++) {
            // activeSelf ignores parents, so a menu under an inactive parent still counts; an
            // empty array hides both buttons.
            if (menu[i].activeSelf)
            {
                anyActive = true;
                break;
            }
        }

        if (anyActive) {
            if (!btn1.activeSelf)
                btn1.SetActive(true);

            if (!btn2.activeSelf)
                btn2.SetActive(true);
        } else
        {
            if (btn1.activeSelf)
                btn1.SetActive(false);

            if (btn2.activeSelf)
                btn2.SetActive(false);
        }

	}
}
