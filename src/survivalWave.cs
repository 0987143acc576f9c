/*
 * Once a Team2-tagged collider enters, activates the nepratele objects one per second, the first
 * immediately, and then stops repeating.
 */
using UnityEngine;

public class survivalWave : MonoBehaviour {
	
	public GameObject[] nepratele;
	private bool done;
	private int index;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other .tag == "Team2" && !done) 
		{
			done = true;
			InvokeRepeating("aktivovat",0f,1f);
		}
	}

	void aktivovat ()
	{
		// Example: 3 entries are activated at 0, 1 and 2 seconds.
		if (nepratele.Length > index)
		{
		nepratele [index].SetActive(true);
		}
		index ++;
		if (index >= nepratele.Length)
		{
			CancelInvoke("aktivovat");
		}
	}
}
