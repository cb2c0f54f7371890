using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Spreads distance culling over frames: five tagged objects are checked per frame, wrapping round
/// the array.
/// </summary>
public class optimizeLOD : MonoBehaviour {
    public float dist;
    public bool on;
    int x;
    GameObject[] g;
    Vector3 vdist;

    void Awake()
    {
        // Only objects tagged dino at Awake are tracked; ones made later are never culled.
        g = GameObject.FindGameObjectsWithTag("dino");
        Debug.Log("<color=red>OBJS:" + g.Length + "</color>");

    }
	void Update () {
        if (on && g.Length > 0)
        {
            // x is incremented first, so the first pass starts at index 1.
            for (int i = 1;i <= 5;i++)
            {
                x++;
                if (x >= g.Length) x = 0;

                if (g[x] != null)
                {
                    vdist = g[x].transform.position - transform.position;

                    if (g[x].activeSelf)
                    {
                        if (vdist.magnitude >= dist)
                        {
                            g[x].SetActive(false);
                        }
                    }
                    else
                    {
                        if (vdist.magnitude <= dist)
                        {
                            g[x].SetActive(true);
                        }
                    }
                }
            }
        }
	
	}
}
