/*
 * A behaviour whose only member is a private static float set to 1.2.
 */
using UnityEngine;

public class AMenu : MonoBehaviour
{

	
	static float k = 1.2f;	
		
}
