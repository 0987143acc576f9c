/*
 * Keeps one persistent ad manager. A duplicate destroys its own root object, and the survivor
 * initializes ads. After each scene load other than the two menus it tries to show an ad, and the
 * reklama flag blocks repeats for 30 seconds after one shows.
 */
using UnityEngine;


public class Reklamy : MonoBehaviour
{
	private bool reklama;
    public string gameId = "YOUR_UNITY_ADS_GAME_ID";

	//static getter
	public static Reklamy instance { get; private set;}
	
	public static Reklamy Instance
	{
		get {return instance; /* Returns the instance*/}
	}
	
	void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy (this.transform.root.gameObject);
			return;
		}
		instance = this;		
				
        DontDestroyOnLoad(transform.root.gameObject);

        if(UnityEngine.Advertisements.Advertisement.isSupported)
        {
            UnityEngine.Advertisements.Advertisement.Initialize(gameId, false);
        }
	}
	
	
	public void reklam()
	{
		if (reklama)
		{
			return;
		}
		else
		{
			if (UnityEngine.Advertisements.Advertisement.IsReady())
			{
				UnityEngine.Advertisements.Advertisement.Show();
				reklama = true;
				// The cooldown starts only when an ad is shown.
				Invoke("ReklamaON", 30);
			}
		}	
	}
	
	void ReklamaON()
	{
		print("ReklamaON");
		reklama = false;
	}
	
	// alternativa startu reklamy - bez preskoceni v column UI
	private void OnLevelWasLoaded(int level)
    {		
		if (Application.loadedLevelName != "NovyMenu" && Application.loadedLevelName != "NovyMenu part 2")
		{
			// reklam returns at once while reklama is set, so loads during the cooldown show
			// nothing.
			Invoke("reklam", 0.5f);
		}
    }
}
