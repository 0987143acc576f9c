/*
 * Checks the main menu script against saved prefs: the defaults on a first launch, what a later
 * launch unlocks and applies, the window buttons, link and rate handling, the reset flow and how
 * levels are loaded. StartMenu registers and loads a menu scene wired with three windows, three
 * locks with their disabled buttons, an audio source with two clips, hidden rate and exit windows
 * and a Loading script with a hidden bar, then runs one frame so the menu's startup code has run
 * before any assert.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
	noveHlavniMenu menu;

	void StartMenu(string scene = "NovyMenu", bool resetDat = false)
	{
		Load(scene, () =>
		{
			GameObject root = Make("menu");
			menu = root.AddComponent<noveHlavniMenu>();
			menu.resetDat = resetDat;
			menu.okna = new[] { Make("main"), Make("planets", false), Make("reset", false) };
			menu.zamky = new[] { Make("lock 1"), Make("lock 2"), Make("lock 3") };
			// One button per lock, all disabled, so a later launch shows which ones the menu turns
			// on.
			menu.butony = menu.zamky.Select(z => Make("button").AddComponent<Button>()).ToArray();
			foreach (Button b in menu.butony) b.enabled = false;
			menu.source = root.AddComponent<AudioSource>();
			menu.klipy = new[] { new AudioClip { name = "clip A" }, new AudioClip { name = "clip B" } };
			menu.RateOkno = Make("rate", false);
			menu.exitokno = Make("exit", false);
			menu.loadingSkript = Make("loading").AddComponent<Loading>();
			menu.loadingSkript.UI = Make("loading UI", false);
			menu.loadingSkript.loadingUI = menu.loadingSkript.UI.AddComponent<UISprite>();
		});
		Host.Frame();
	}

	[Fact]
	public void FirstLaunchWritesTheDefaultsPlaysAClipAndOpensTheRateWindow()
	{
		StartMenu();
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("LookSensitivity"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("SoundVolume"));
		Assert.Equal(0.35f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal(0, PlayerPrefs.GetInt("oblek"));
		Assert.Equal(1, PlayerPrefs.GetInt("posledniLevel"));
		Assert.Equal(new[] { true, false, false }, PlayerPrefsX.GetBoolArray("zbrane1"));
		Assert.Equal(new[] { false, false, false, false, false }, PlayerPrefsX.GetBoolArray("zbrane3"));
		Assert.Equal(new[] { 1, 1 }, PlayerPrefsX.GetIntArray("naboje9"));
		Assert.Equal(new[] { 15, 6, 0 }, PlayerPrefsX.GetIntArray("naboje2Left"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("energie"));
		Assert.Equal(100f, PlayerPrefs.GetFloat("zivoty"));
		Assert.Equal(4, PlayerPrefs.GetInt("kvalita"));
		Assert.Equal(4, QualitySettings.GetQualityLevel());
		Assert.Single(Host.Log, l => l.StartsWith("sound clip"));
		Assert.True(menu.zamky.All(z => z.activeSelf));
		Assert.True(menu.RateOkno.activeSelf);
		// The English text with id 143 is loaded by the time the menu has started.
		Assert.Equal("Reach the waypoints", LocalizationManager.Instance.GetText(143));
	}

	[Fact]
	public void ALaterLaunchKeepsSavedDataUnlocksLevelsBelowTheLastAndAppliesOnlyQuality2To5()
	{
		// With these keys saved, defaults such as zbrane1 are not written.
		PlayerPrefs.SetFloat("zivoty", 50);
		PlayerPrefs.SetInt("posledniLevel", 3);
		PlayerPrefs.SetInt("kvalita", 2);
		PlayerPrefs.SetInt("rate", 1);
		StartMenu();
		Assert.Equal(3, PlayerPrefs.GetInt("posledniLevel"));
		Assert.False(PlayerPrefs.HasKey("zbrane1"));
		// posledniLevel 3 opens the first two levels: their locks hide and their buttons enable,
		// while level 3 stays locked.
		Assert.Equal(new[] { false, false, true }, menu.zamky.Select(z => z.activeSelf));
		Assert.Equal(new[] { true, true, false }, menu.butony.Select(b => b.enabled));
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.False(menu.RateOkno.activeSelf);

		// Quality 6 is outside 2 to 5, so the level set just before, 1, stays.
		PlayerPrefs.SetInt("kvalita", 6);
		QualitySettings.SetQualityLevel(1, true);
		StartMenu();
		Assert.Equal(1, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void ResetDatWipesSavedDataAndThePart2MenuStartsWithTheSuit()
	{
		PlayerPrefs.SetFloat("zivoty", 50);
		PlayerPrefs.SetInt("posledniLevel", 3);
		StartMenu("NovyMenu part 2", resetDat: true);
		// resetDat wipes the saved 50 and 3 before the defaults are written, and the part 2 menu's
		// defaults start with oblek 1.
		Assert.Equal(1, PlayerPrefs.GetInt("posledniLevel"));
		Assert.Equal(100f, PlayerPrefs.GetFloat("zivoty"));
		Assert.Equal(1, PlayerPrefs.GetInt("oblek"));
	}

	[Fact]
	public void ALanguageWithoutTextsFallsBackToEnglish()
	{
		Host.Language = SystemLanguage.German;
		LocalizationManager.Instance.LoadSystemLanguage();
		Assert.Equal("Put on the suit", LocalizationManager.Instance.GetText(221));
		// An id without English text comes back as an empty string.
		Assert.Equal("", LocalizationManager.Instance.GetText(1));
	}

	[Fact]
	public void PlayAndBackSwitchWindowsAndEscapeOpensTheExitWindow()
	{
		StartMenu();
		menu.Play();
		Assert.Equal(new[] { false, true }, menu.okna.Take(2).Select(o => o.activeSelf));
		menu.back();
		Assert.Equal(new[] { true, false }, menu.okna.Take(2).Select(o => o.activeSelf));
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.True(menu.exitokno.activeSelf);
		menu.ne();
		Assert.False(menu.exitokno.activeSelf);
		menu.ano();
		Assert.Contains("quit", Host.Log);
	}

	[Fact]
	public void LinksOpenTheirAddressesAndOnlyRateYesSavesTheRating()
	{
		Host.Identifier = "game.id";
		StartMenu();
		menu.moregames();
		menu.facebook();
		menu.youtube();
		menu.FinishLevel();
		// moregames, facebook, youtube and FinishLevel each open one address.
		Assert.Equal(4, Host.Log.Count(l => l.StartsWith("open URL ")));
		menu.rate("later");
		Assert.False(menu.RateOkno.activeSelf);
		Assert.False(PlayerPrefs.HasKey("rate"));
		menu.RateOkno.SetActive(true);
		menu.rate("yes");
		// Only "yes" opens the market address built from the application identifier and saves rate
		// = 1; "later" just closes the window.
		Assert.Contains("open URL market://details?id=game.id", Host.Log);
		Assert.Equal(1, PlayerPrefs.GetInt("rate"));
		Assert.False(menu.RateOkno.activeSelf);
	}

	[Fact]
	public void ResetAsksThenWipesAndReloadsTheMenuOfThisApp()
	{
		Host.Identifier = "com.welnetraworks.alieninvasion2";
		StartMenu("NovyMenu part 2");
		menu.reset("reset");
		Assert.True(menu.okna[2].activeSelf);
		menu.reset("no");
		Assert.False(menu.okna[2].activeSelf);
		GameObject before = menu.gameObject;
		menu.reset("yes");
		Assert.False(PlayerPrefs.HasKey("zivoty"));
		Assert.False(menu.okna[2].activeSelf);
		// Prefs are wiped and the window closed at once; one frame later the part 2 menu is loaded
		// and the old menu object is gone.
		Host.Frame();
		Assert.Equal("NovyMenu part 2", Application.loadedLevelName);
		Assert.True(before == null);
	}

	[Fact]
	public void Levels1To21GoThroughTheLoadingScreenAndLaterOnesLoadDirectly()
	{
		StartMenu();
		// Level 2 goes through the loading screen, hiding the menu, and its scene is loaded within
		// 0.25 seconds; level 22 leaves the menu shown, yet its scene is loaded within the same
		// time.
		menu.level2();
		Assert.False(menu.gameObject.activeSelf);
		Assert.True(menu.loadingSkript.UI.activeSelf);
		Host.Run(0.25f);
		Assert.Equal("2_houby1", Application.loadedLevelName);

		StartMenu();
		menu.level22();
		Host.Frame();
		Assert.True(menu.gameObject.activeSelf);
		Host.Run(0.25f);
		Assert.Equal("13_poust 1", Application.loadedLevelName);
	}

	[Fact]
	public void TheLoadingBarFollowsTheAsynchronousLoad()
	{
		Loading loading = null;
		Load("menu", () =>
		{
			loading = Make("loading").AddComponent<Loading>();
			loading.UI = Make("UI", false);
			loading.loadingUI = loading.UI.AddComponent<UISprite>();
		});
		loading.loadingStart("level");
		Assert.True(loading.UI.activeSelf);
		List<float> bar = new List<float>();
		while (Application.loadedLevelName != "level")
		{
			Host.Frame();
			bar.Add(loading.loadingUI.fillAmount);
		}
		// The bar copies the load's progress each frame: it climbs 0.3 per frame to 0.9 and is
		// still 0.9 on the frame the level finishes.
		Assert.Equal(new[] { 0.3f, 0.6f, 0.9f, 0.9f }, bar);
	}
}
