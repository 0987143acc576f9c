/*
 * After Start, destroys podObjekty after waitTimePodObjekty seconds (default 1) and this
 * GameObject after waitTime (default 5).
 */
using UnityEngine;

public class waitAndDestroy_grenade : MonoBehaviour {
	public GameObject podObjekty;
	public float waitTime = 5;
	public float waitTimePodObjekty = 1;
	void Start () {
		Destroy(podObjekty, waitTimePodObjekty);
		Destroy(gameObject, waitTime);
	}
}
