/*
 * Starts an asynchronous scene load on request and shows the optional UI. Each frame, it copies
 * the load's progress into the sprite's fill.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {
	private AsyncOperation async;
	private bool nacitani;
	public UISprite loadingUI;
	public GameObject UI;
	public void loadingStart(string levelScene) // START LOADING
	{
		if(UI != null){UI.SetActive(true);}
		nacitani = true;
		async = SceneManager.LoadSceneAsync(levelScene);
	}
 
	void Update()
	{
		// The nacitani flag keeps this from reading async before loadingStart has set it.
		if (nacitani){loadingUI.fillAmount = async.progress;} // in fillAmount is 1.0f
	}
}
