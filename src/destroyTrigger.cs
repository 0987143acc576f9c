/*
 * Removes any object tagged Blood one second after it enters this trigger.
 */
using UnityEngine;

public class destroyTrigger : MonoBehaviour {
	
	void OnTriggerEnter(Collider other){
		if(other.tag == "Blood"){
			Destroy(other.gameObject, 1);
		}
	}
}
