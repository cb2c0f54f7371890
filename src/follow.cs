using UnityEngine;

public class follow : MonoBehaviour {

    public Transform tr;

	// Update is called once per frame
	void Update () {

        transform.position = tr.position;

		// Below a height of 40.5 the object is sent to (0, -1000, 0), which takes it out of view.
		if(transform.position.y < 40.5)
        transform.position = new Vector3(0,-1000,0);

	}
}
