/*
 * Leaves a tutorial element in place for 6 seconds, then slides it up 230 units per second until
 * it destroys itself at 10 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TutorSc : MonoBehaviour {
    private float t;
    
    void Update() {
        t += Time.deltaTime;

        if (t > 6)
        {
            transform.localPosition += new Vector3(0,230 * Time.deltaTime,0);
        }

        if (t > 10)
        {
            Destroy(gameObject);
        }
    }
}
