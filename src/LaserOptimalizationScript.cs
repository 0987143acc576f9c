/*
 * Keeps the listed objects inactive until a collider tagged Team2 enters this trigger. It enables
 * them all then and disables them again when such a collider leaves.
 */
using UnityEngine;

public class LaserOptimalizationScript : MonoBehaviour {
	public GameObject[] Objects;
	
	void Awake () {
		for(int a = 0; a < Objects.Length; a++){
			Objects[a].SetActive(false);
		}
	}
	
	void OnTriggerEnter (Collider other){
		if(other.CompareTag("Team2")){
			for(int a = 0; a < Objects.Length; a++){
				Objects[a].SetActive(true);
			}
		}
	}
	void OnTriggerExit (Collider other){
		if(other.CompareTag("Team2")){
			for(int a = 0; a < Objects.Length; a++){
				Objects[a].SetActive(false);
			}
		}
	}
}
