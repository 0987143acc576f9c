using UnityEngine;

public class textObjekt : MonoBehaviour {

	/// <summary>
	/// Holds text set in the inspector. The component has no behaviour of its own.
	/// </summary>
	public string text;

	// Use this for initialization
	void Start () {
	
	}

}
