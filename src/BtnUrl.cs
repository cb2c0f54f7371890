/*
 * Exposes a public method that opens a given URL with Application.OpenURL.
 */
using UnityEngine;

public class BtnUrl : MonoBehaviour {

	public void OpenGameURL(string sURL)
    {
        Application.OpenURL(sURL);
    }
	
    
}
