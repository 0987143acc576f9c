/*
 * Destroys its own GameObject waitTime seconds after Start (default 5).
 */
using UnityEngine;

public class waitAndDestroy : MonoBehaviour {
	public float waitTime = 5;
	void Start () {
		Destroy(gameObject, waitTime);
	}
}
