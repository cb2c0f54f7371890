/*
 * Remembers the object and tag of the last trigger the player entered, with the string "null"
 * meaning nothing. Touching food locks that record for 1.2 s so other enters and exits are
 * ignored, but moving more than 11 units from the food clears it early. Entering a "car" trigger
 * sets the player's health to 0, which PlayerController's Update treats as death.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerTriggerCollider : MonoBehaviour {
	[SerializeField] public string coltag;
	[SerializeField] public GameObject colobj;

    public float freezet;

    public float d;

    private void Update()
    {
        freezet-= Time.deltaTime;
        if (freezet < 0) freezet = 0;
        else if (freezet >= 0 && coltag == "food" && colobj != null)
        {
            d = Vector3.Distance(colobj.transform.position, transform.position);
            if (d > 11)
            {
                freezet = 0;
                colobj = null;
                coltag = "null";
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (freezet == 0f)
        {
            if (col.gameObject != null)
            {
                colobj = col.gameObject;
                coltag = col.gameObject.tag;
                if (coltag == "food")
                {
                    freezet = 1.2f;
                }
                else if (coltag == "car")
                {
                    GameObject.Find("GameManager").GetComponent<PlayerController>().healthCurrent = 0;
                }
            }
            else
                coltag = "null";
        }
    }

    void OnTriggerExit(Collider col){ if (freezet == 0f) { colobj = null; coltag = "null"; } }
}
