/*
 * Locks and hides the cursor whenever the application regains focus.
 */
using UnityEngine;

public class MouseLock : MonoBehaviour {
	void OnApplicationFocus(bool status){
		if(status){Cursor.lockState = CursorLockMode.Locked;Cursor.visible = false;}
	}
}
