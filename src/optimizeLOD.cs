/*
 * Shows or hides objects tagged "dino" by their distance from this object. While on is set, it
 * checks 5 per frame in round-robin order: active ones at or beyond dist are deactivated, and
 * inactive ones within dist are reactivated. The list is built once in Awake, so with 20 objects
 * each one is revisited every 4 frames.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class optimizeLOD : MonoBehaviour {
    public float dist;
    public bool on;
    int index;
    GameObject[] objs;
    Vector3 vdist;

    void Awake()
    {
        objs = GameObject.FindGameObjectsWithTag("dino");
        Debug.Log("<color=red>OBJS:" + objs.Length + "</color>");

    }
	void Update () {
        if (on && objs.Length > 0)
        {
            // index is incremented first, so the first pass starts at index 1.
            for (int i = 1;i <= 5;i++)
            {
                index++;
                if (index >= objs.Length) index = 0;

                if (objs[index] != null)
                {
                    vdist = objs[index].transform.position - transform.position;

                    if (objs[index].activeSelf)
                    {
                        if (vdist.magnitude >= dist)
                        {
                            objs[index].SetActive(false);
                        }
                    }
                    else
                    {
                        if (vdist.magnitude <= dist)
                        {
                            objs[index].SetActive(true);
                        }
                    }
                }
            }
        }
	
	}
}
