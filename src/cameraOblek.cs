/*
 * While a Team2 collider is inside the trigger, shows the shared use button, sets the button flag
 * matching this object's mode and registers itself with the button. Leaving hides the button and
 * clears the flag. viewOblek hides the Network object and joystick, waits for the clip, then shows
 * kamery[0] and paprsky for 13 seconds before restoring. unlockOblek plays the clip, flickers
 * paprsky, hides its parent and sets maOblek.
 */
using UnityEngine;
using System.Collections;

public class cameraOblek : MonoBehaviour {
	public bool viewCamera;
	public bool unlockDoor;

	public GameObject[] kamery;
	public useButton UseButton;
	public Animator animace;
	public GameObject paprsky;
	public AudioClip paprskyZvuk;
	private AudioSource audio;
	public bool maOblek;
	private GameObject Obj;
	void Start () {
		Obj = GameObject.FindGameObjectWithTag("Network");
		audio = GetComponent<AudioSource>();
	}

	void OnTriggerEnter(Collider other) {
		if(other.CompareTag("Team2")){
			UseButton.gameObject.SetActive(true);
			// When both flags are set, viewCamera takes precedence and unlockDoor is ignored.
			if(viewCamera){UseButton.viewOblek = true;}
			else if(unlockDoor){UseButton.openEnergyDoor = true;}
			// Gives the button a reference back to this component.
			UseButton.kameraOblek = this;
		}
	}
	void OnTriggerExit(Collider other) {
		if(other.CompareTag("Team2")){
			UseButton.gameObject.SetActive(false);
			if(viewCamera){UseButton.viewOblek = false;}
			else if(unlockDoor){UseButton.openEnergyDoor = false;}
		}
	}
    public IEnumerator viewOblek() {
		if (Obj != null) { Obj.SetActive (false); }
		UseButton.gameObject.SetActive (false);
        ETCInput.SetControlVisible("Joystick", false);
        audio.Play();
		while(audio.isPlaying){yield return null;}
		paprsky.SetActive(true);
		kamery[0].SetActive(true);
		// Zero makes the sound fully 2D while the view is shown; it is set back to 3D (1)
		// afterwards.
		paprsky.GetComponent<AudioSource>().spatialBlend = 0;
        // The Animator component is removed for good and is not restored when the view ends.
        Destroy(animace);
        // Index 0 is the view camera, so the loop starts at 1 and only switches off the others.
        for (int i = 1; i < kamery.Length; i++){
			kamery[i].SetActive(false);
		}
        yield return new WaitForSeconds(13.0f);
		paprsky.GetComponent<AudioSource>().spatialBlend = 1;
        kamery[0].SetActive(false);
		paprsky.SetActive(false);
		for (int i = 1; i < kamery.Length; i++){
			kamery[i].SetActive(true);
		}
		ETCInput.SetControlVisible("Joystick", true);
		if (Obj != null) { Obj.SetActive (true); }
    }
	public IEnumerator unlockOblek() {
		paprsky.GetComponent<AudioSource>().spatialBlend = 0;
		// An already playing clip is not restarted; the wait covers it either way.
		if(!audio.isPlaying){audio.Play();}
        while (audio.isPlaying) { yield return null;}
		yield return new WaitForSeconds(3.0f);


		paprsky.SetActive(false);

		yield return new WaitForSeconds(1.0f);

		paprsky.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		paprsky.SetActive(false);
		yield return new WaitForSeconds(0.3f);
		paprsky.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		paprsky.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		paprsky.SetActive(true);
		yield return new WaitForSeconds(0.3f);

        // Deactivating the parent also hides paprsky, even though paprsky was last left active.
        paprsky.transform.parent.gameObject.SetActive(false);
				maOblek = true;
	}
}
