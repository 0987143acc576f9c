/*
 * Saves the system memory size in megabytes under "ram". On low-memory devices it halves or
 * quarters texture resolution.
 */
using UnityEngine;

public class GetMemory : MonoBehaviour {
	private int memory;
	void Start () {
		memory = SystemInfo.systemMemorySize;
		PlayerPrefs.SetInt("ram", memory);
		if(memory < 650 && memory > 400){
			QualitySettings.masterTextureLimit = 1;
		}else if(memory < 400){
			QualitySettings.masterTextureLimit = 2;
		}
	}
}
