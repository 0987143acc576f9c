/*
 * Runs the main menu. On start it sets display and sleep options, plays a random clip and fills in
 * missing default preferences. On a first run it also writes the starting weapon and ammo arrays
 * through PlayerPrefsX. It then unlocks level buttons up to posledniLevel, applies the saved
 * quality level and may show the rate window. The public methods are UI callbacks: they switch the
 * okna panels, open external pages, quit, reset saved data, or start levels through loadingSkript
 * or async scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class noveHlavniMenu : MonoBehaviour
{
	public GameObject[] okna; // 0-hlavni menu, 1-vyber planety, 2-reset
    public Button[] butony;
	public GameObject[] zamky;
	public AudioSource source;
    public AudioClip[] klipy;
    public bool resetDat;
    public Loading loadingSkript;
    public GameObject RateOkno;
	public GameObject exitokno;

	void Awake()
	{
        // Awake runs before any Start in the scene, so the language is loaded before this and
        // other objects' Start methods run.
        LocalizationManager.Instance.LoadSystemLanguage();
	}
	
	// Use this for initialization
	void Start ()
	{
        Screen.fullScreen = true;      
        // With resetDat set, every preference is wiped each time this menu starts. The first-run
        // block below then always runs.
        if (resetDat)
        {
            PlayerPrefs.DeleteAll();
        }
        // Integer Random.Range excludes its upper bound, so any index from 0 to Length-1 can play;
        // klipy must hold at least one clip.
        source.PlayOneShot(klipy[Random.Range(0, klipy.Length)]);
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// Defaults are written only when their key is missing, so settings the player saved
		// survive later launches.
		if (!PlayerPrefs.HasKey("LookSensitivity"))
		{
			PlayerPrefs.SetFloat("LookSensitivity", 0.3f);
		}

        // MusicVolume is keyed on SoundVolume alone and is set only together with it.
        if (!PlayerPrefs.HasKey("SoundVolume"))
		{
			PlayerPrefs.SetFloat("SoundVolume", 1.0f);
            PlayerPrefs.SetFloat("MusicVolume", 0.35f);
		}
		
		// zivoty is written at the end of this block, so its absence means a first run or wiped
		// data.
		if (!PlayerPrefs.HasKey("zivoty"))
		{
            PlayerPrefs.SetInt("oblek", 0);
            // Scene names ending in 2 start with oblek set to 1 instead of 0.
            if (Application.loadedLevelName.EndsWith("2"))
            {
                PlayerPrefs.SetInt("oblek", 1);
            }    
            // With posledniLevel at 1, the unlock loop below runs no iterations and every level
            // lock stays in place.
            PlayerPrefs.SetInt("posledniLevel", 1);            
            // zbrane
            bool[] zbrane1 = {
                true,
                false,
                false,
            };
            bool[] zbrane2 = { false, false, false };
            bool[] zbrane3 = { false, false, false, false, false };
            bool[] zbrane4 = { false, false };
            bool[] zbrane5 = { false };
            bool[] zbrane6 = { false, false };
            bool[] zbrane7 = { false };
            bool[] zbrane8 = { false, false };
            bool[] zbrane9 = { false, false };

            // naboje v zasobniku 
            int[] naboje2 = { 0, 0, 0 };
            int[] naboje3 = { 0, 0, 0, 0, 0 };
            int[] naboje4 = { 0, 0 };
            int[] naboje5 = { 0 };
            int[] naboje6 = { 0, 0 };
            int[] naboje7 = { 0 };
            int[] naboje8 = { 0, 0 };
            int[] naboje9 = { 1, 1 };

            // naboje k dispozici
            int[] naboje2Left = { 15, 6, 0 };
            int[] naboje3Left = { 0, 0, 0, 0, 0 };
            int[] naboje4Left = { 0, 0 };
            int[] naboje5Left = { 0 };
            int[] naboje6Left = { 0, 0 };
            int[] naboje7Left = { 0 };
            int[] naboje8Left = { 0, 0 };
            int[] naboje9Left = { 1, 1 };

            // Each zbraneN, nabojeN and nabojeNLeft array is saved under its own name. For each N
            // the three arrays have equal length; group 3, for example, has five entries in each.
            // Only zbrane1 starts with a true entry, and naboje2Left starts with 15 and 6.
            PlayerPrefsX.SetIntArray("naboje2Left", naboje2Left);
            PlayerPrefsX.SetIntArray("naboje3Left", naboje3Left);
            PlayerPrefsX.SetIntArray("naboje4Left", naboje4Left);
            PlayerPrefsX.SetIntArray("naboje5Left", naboje5Left);
            PlayerPrefsX.SetIntArray("naboje6Left", naboje6Left);
            PlayerPrefsX.SetIntArray("naboje7Left", naboje7Left);
            PlayerPrefsX.SetIntArray("naboje8Left", naboje8Left);
            PlayerPrefsX.SetIntArray("naboje9Left", naboje9Left);
            PlayerPrefsX.SetIntArray("naboje2", naboje2);
            PlayerPrefsX.SetIntArray("naboje3", naboje3);
            PlayerPrefsX.SetIntArray("naboje4", naboje4);
            PlayerPrefsX.SetIntArray("naboje5", naboje5);
            PlayerPrefsX.SetIntArray("naboje6", naboje6);
            PlayerPrefsX.SetIntArray("naboje7", naboje7);
            PlayerPrefsX.SetIntArray("naboje8", naboje8);
            PlayerPrefsX.SetIntArray("naboje9", naboje9);
            PlayerPrefsX.SetBoolArray("zbrane1", zbrane1);
            PlayerPrefsX.SetBoolArray("zbrane2", zbrane2);
            PlayerPrefsX.SetBoolArray("zbrane3", zbrane3);
            PlayerPrefsX.SetBoolArray("zbrane4", zbrane4);
            PlayerPrefsX.SetBoolArray("zbrane5", zbrane5);
            PlayerPrefsX.SetBoolArray("zbrane6", zbrane6);
            PlayerPrefsX.SetBoolArray("zbrane7", zbrane7);
            PlayerPrefsX.SetBoolArray("zbrane8", zbrane8);
            PlayerPrefsX.SetBoolArray("zbrane9", zbrane9);
			print("reset");
			PlayerPrefs.SetFloat("energie", 0);
			PlayerPrefs.SetFloat("zivoty", 100);
			PlayerPrefs.SetInt("kvalita", 4);
		}

        // Unlocks indices 0 to posledniLevel-2. For example, posledniLevel 4 clears zamky[0..2]
        // and enables butony[0..2], so both arrays need at least posledniLevel-1 entries.
        for (int i = 1; i < PlayerPrefs.GetInt("posledniLevel"); i++)
        {
            zamky[i - 1].SetActive(false);
            butony[i - 1].enabled = true;
        }
        // Only stored kvalita values 2 to 5 change the quality level, with expensive changes
        // applied. Any other value leaves the current level as it is.
        if (PlayerPrefs.GetInt("kvalita") == 2)
		{
			QualitySettings.SetQualityLevel(2, true);
		}
		else if (PlayerPrefs.GetInt("kvalita") == 3)
		{
			QualitySettings.SetQualityLevel(3, true);
		}
		else if (PlayerPrefs.GetInt("kvalita") == 4)
		{
			QualitySettings.SetQualityLevel(4, true);
		}
		else if (PlayerPrefs.GetInt("kvalita") ==5)
		{
			QualitySettings.SetQualityLevel(5, true);
		}
        checkRating();
	}
	
	void Update () 
	{
		// Escape only opens exitokno; ano then quits and ne closes the window again.
		if (Input.GetKeyDown(KeyCode.Escape))
		{   
				exitokno.SetActive(true);
		}
	}
	
	public void ano()
	{
		Application.Quit();
	}
	
	public void ne()
	{
		exitokno.SetActive(false);
	}
	
	private void checkRating()
	{
		// The rate window opens until the player has chosen to rate.
		if (PlayerPrefs.GetInt("rate") != 1)
		{
			RateOkno.SetActive(true);
		}
	}

    /// <summary>
    /// Play and back toggle okna[0] and okna[1] in opposite directions.
    /// </summary>
    public void Play()
    {
        okna[0].SetActive(false);
        okna[1].SetActive(true);
    }
    public void back()
    {
        okna[0].SetActive(true);
        okna[1].SetActive(false);
    }
    public void moregames()
    {
        Application.OpenURL("market://search?q=pub:WelneTra");
    }
    /// <summary>
    /// Only the exact string "yes" opens this app's market page and stores rate as 1, which stops
    /// checkRating from showing the window. Any other value just hides it, so it returns on the
    /// next Start.
    /// </summary>
    public void rate(string volba)
    {
        if (volba == "yes")
        {
            Application.OpenURL("market://details?id=" + Application.identifier);
            PlayerPrefs.SetInt("rate", 1);
            RateOkno.SetActive(false);
        }
        else
        {
            RateOkno.SetActive(false);
        }
    }
    public void facebook()
    {
        Application.OpenURL("https://www.facebook.com/welnetra/?fref=ts");
    }
    public void youtube()
    {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }
    public void konec()
    {
        Application.Quit();
    }
	public void FinishLevel()
    {
		Application.OpenURL("market://details?id=com.welnetraworks.alieninvasion2");
    }

    /// <summary>
    /// level1 to level21 hand a scene name to loadingSkript and deactivate this menu object.
    /// level22 to level28 instead call Application.LoadLevelAsync directly and leave the menu
    /// object active.
    /// </summary>
    public void level1()
    {
        loadingSkript.loadingStart("1_zakladna vesmir");
        gameObject.SetActive(false);
    }
    public void level2()
    {
        loadingSkript.loadingStart("2_houby1");
        gameObject.SetActive(false);
    }
    public void level3()
    {
        loadingSkript.loadingStart("3_houby2");
        gameObject.SetActive(false);
    }
    public void level4()
    {
        loadingSkript.loadingStart("4_houby3,1");
        gameObject.SetActive(false);
    }
    public void level5()
    {
        loadingSkript.loadingStart("4_houby3,2");
        gameObject.SetActive(false);
    }
    public void level6()
    {
        loadingSkript.loadingStart("4_houby3,3");
        gameObject.SetActive(false);
    }
    public void level7()
    {
        loadingSkript.loadingStart("5_jeskyne");
        gameObject.SetActive(false);
    }
    public void level8()
    {
        loadingSkript.loadingStart("6_skalnata krajina 1");
        gameObject.SetActive(false);
    }
    public void level9()
    {
        loadingSkript.loadingStart("6_skalnata krajina 2");
        gameObject.SetActive(false);
    }
    public void level10()
    {
        loadingSkript.loadingStart("7_skalnata krajina 1");
        gameObject.SetActive(false);
    }
    public void level11()
    {
        loadingSkript.loadingStart("7_skalnata krajina 2");
        gameObject.SetActive(false);
    }
    public void level12()
    {
        loadingSkript.loadingStart("8_les-skaly-jeskyne");
        gameObject.SetActive(false);
    }
    public void level13()
    {
        loadingSkript.loadingStart("9_les-skaly-zakladna 1");
        gameObject.SetActive(false);
    }
    public void level14()
    {
        loadingSkript.loadingStart("9_les-skaly-zakladna 2");
        gameObject.SetActive(false);
    }
    public void level15()
    {
        loadingSkript.loadingStart("9_les-skaly-zakladna 3");
        gameObject.SetActive(false);
    }
    public void level16()
    {
        loadingSkript.loadingStart("10_houby4,1");
        gameObject.SetActive(false);
    }
    public void level17()
    {
        loadingSkript.loadingStart("10_houby4,2");
        gameObject.SetActive(false);
    }
    public void level18()
    {
        loadingSkript.loadingStart("11_houby6,1");
        gameObject.SetActive(false);
    }
    public void level19()
    {
        loadingSkript.loadingStart("11_houby6,2");
        gameObject.SetActive(false);
    }
    public void level20()
    {
        loadingSkript.loadingStart("12_houby5,1");
        gameObject.SetActive(false);
    }
    public void level21()
    {
        loadingSkript.loadingStart("12_houby5,2");
        gameObject.SetActive(false);
    }
    public void level22()
    {
        Application.LoadLevelAsync("13_poust 1");
    }
    public void level23()
    {
        Application.LoadLevelAsync("14_poust 2,1");
    }
    public void level24()
    {
        Application.LoadLevelAsync("14_poust 2,2");
    }
    public void level25()
    {
        Application.LoadLevelAsync("15_poust 3,1");
    }
    public void level26()
    {
        Application.LoadLevelAsync("15_poust 3,2");
    }
    public void level27()
    {
        Application.LoadLevelAsync("16_lava 1");
    }
    public void level28()
    {
        Application.LoadLevelAsync("16_lava 2");
    }

    /// <summary>
    /// "yes" wipes all preferences and loads the menu scene that matches Application.identifier; an
    /// unmatched identifier loads nothing but still wipes the data. "no" closes okna[2], and any
    /// other string opens it.
    /// </summary>
    public void reset(string name)
    {
        if (name == "yes")
        {
            PlayerPrefs.DeleteAll();
            if (Application.identifier == "com.welnetraworks.alieninvasion")
            {
                Application.LoadLevel("NovyMenu");
            }
            else if (Application.identifier == "com.welnetraworks.alieninvasion2")
            {
                Application.LoadLevel("NovyMenu part 2");
            }
            okna[2].SetActive(false);
        }
        else if (name == "no")
        {
            okna[2].SetActive(false);
        }
        else
        {
            okna[2].SetActive(true);
        }
    }
}
