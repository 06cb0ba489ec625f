/*
 * Calls Object.DontDestroyOnLoad in Awake, so the attached object survives scene loads.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour {

	void Awake(){
		Object.DontDestroyOnLoad(this.gameObject);
	}
}	
