/*
 * Drives scene 0's main menu through the host's commands and checks which dialogs are active,
 * which scene loads, what the buttons print and how the ads plug-in is set up. Buttons are pressed
 * as "call MainMenu NAME", which calls that public method on the mainmenu script as an onClick
 * would.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// 001's main menu (scene 0) and its ads set-up.
/// </summary>
public class MainMenuTests
{
	/// <summary>
	/// GameObject.Find skips inactive objects, so this is true only for an active object of that
	/// name.
	/// </summary>
	static bool Active (string name)
	{
		return GameObject.Find (name) != null;
	}

	[Fact]
	public void PlayOpensLevelSelectionAndYesQuits ()
	{
		// The scene command prints the loaded index and name, so Play opens build entry 3,
		// levelselection.
		Assert.Contains ("scene 3 levelselection", Play.Commands ("call MainMenu play", "scene"));

		// Yes sets Engine.quit, and the output must not hold the line the trailing scene command
		// would print.
		string output = Play.Commands ("call MainMenu quit", "call MainMenu yes", "scene");
		Assert.True (Engine.quit);
		Assert.DoesNotContain ("scene 0", output);
	}

	[Fact]
	public void EscapeTogglesTheQuitPromptAndTheButtonsAct ()
	{
		Play.Commands ("key Escape");
		Assert.True (Active ("quitDailog"));
		Assert.False (Active ("MainMenuDailog"));

		// "key Escape 3" holds the key for three frames, but only the first frame counts as a
		// key-down.
		string output = Play.Commands ("key Escape", "key Escape 3", "call MainMenu More", "call MainMenu sharebuttonclick");
		Assert.False (Active ("quitDailog"));
		Assert.True (Active ("MainMenuDailog"));
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio", output);
		Assert.Contains ("share: Farm Rooster Deadly Fight https://play.google.com/store/apps/details?id=com.example.roostersimulator", output);

		// Close hides levelDailog and brings back MainMenuDailog.
		Play.Commands ("key Escape", "call MainMenu close");
		Assert.True (Active ("MainMenuDailog"));
		Assert.False (Active ("levelDailog"));
	}

	[Fact]
	public void PluginTestSetsUpTheAdsAndFreezesTimeUntilAFight ()
	{
		// The plug-in object is shared by every run, so the counters are checked as increases over
		// their earlier values.
		var ads = AdsManager.SharedObject ();
		int banners = ads.bannersShown;
		Play.Commands ("call MainMenu levelOpen 1");
		Assert.Equal (banners + 1, ads.bannersShown);
		Assert.False (ads.testMode);
		Assert.False (ads.showBannerAtTop);
		Assert.True (ads.initialized);
		Assert.Equal ("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", ads.admobBannerID);
		Assert.Equal ("ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY", ads.admobIntertitialID);
		// The menu stops time, and the fight's first frame sets it back to 1.
		Assert.Equal (0, Time.timeScale);

		Play.Commands ("call MainMenu levelOpen 1", "frames 1");
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void LevelOpenPlaysThatLevelAndAWinUnlocksTheNext ()
	{
		// Level 3 prints its number and a delay of 8, and its win stores 4 under LockedLevel4.
		// LockedLevel1 reads 0 because GetInt gives 0 for a key never set.
		string output = Play.Commands ("call MainMenu levelOpen 3", "frames 1", Play.Times (10, "hit player enemy"));
		Assert.Equal (1, Application.loadedLevel);
		Assert.Contains ("Level 3\n", output);
		Assert.Contains ("delay 8\n", output);
		Assert.Equal (4, PlayerPrefs.GetInt ("LockedLevel4"));
		Assert.Equal (0, PlayerPrefs.GetInt ("LockedLevel1"));
	}

	[Fact]
	public void StopAllAudioStopsTheMusic ()
	{
		// StopAllAudio both stops and disables the Music object's AudioSource.
		Play.Commands ("call MainMenu StopAllAudio");
		var music = GameObject.Find ("Music").GetComponent<AudioSource> ();
		Assert.False (music.isPlaying);
		Assert.False (music.enabled);
	}
}
