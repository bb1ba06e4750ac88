/*
 * Drives the level-selection scene and the first fight through typed command scripts fed to
 * Play.Commands, then checks engine state such as the loaded level, PlayerPrefs, animations,
 * positions and time scale.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// 002's level selection ("levelselection") and its fight (scene 2).
/// </summary>
public class ScriptPartTests
{
	/// <summary>
	/// Name of the clip the named object's Animation is playing, compared with "idle" or "attack".
	/// </summary>
	static string Playing (string name)
	{
		return GameObject.Find (name).GetComponent<Animation> ().playing;
	}

	[Fact]
	public void OnlyUnlockedLevelsStartAndBackReturnsToTheMenu ()
	{
		string output = Play.Commands ("call MainMenu play", "frames 1", "tap 390 200", "scene", "tap 230 200");
		Assert.Contains ("scene 3 levelselection", output);
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (1, PlayerPrefs.GetInt ("level"));

		// Ten hits on the enemy finish the fight, after which the same tap at 390 200 loads level
		// 2 with the saved "level" raised from 1 to 2.
		Play.Commands ("call MainMenu levelOpen 1", "frames 1", Play.Times (10, "hit player enemy"), "tap 600 250", "frames 1", "tap 390 200");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (2, PlayerPrefs.GetInt ("level"));

		Play.Commands ("call MainMenu play", "frames 1", "key Escape");
		Assert.Equal (0, Application.loadedLevel);

		Play.Commands ("call MainMenu play", "frames 1", "tap 120 410");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void StartLevelPassesTheProgressUntilLoaded ()
	{
		// After two frames the loaded level is 3 with the progress bar at 0.5, and one frame more
		// leaves level 2 loaded, as the second run shows.
		Play.Commands ("call MainMenu play", "frames 1", "call LevelsMenu startLevel 2", "frames 2");
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (0.5f, GameObject.Find ("ProgressBar").GetComponent<Renderer> ().material.GetFloat ("_Progress"));

		Play.Commands ("call MainMenu play", "frames 1", "call LevelsMenu startLevel 2", "frames 3");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void ScriptFightReadsTouchesLateAndRefusesAttackOnABeatenEnemy ()
	{
		const string level1 = "call MainMenu play\nframes 1\ntap 230 200";
		// A hold given after the 130 frames is not acted on within the same run, so the player
		// stays idle.
		Play.Commands (level1, "frames 130", "hold 700 400 1");
		Assert.Equal ("idle", Playing ("player"));
		Assert.Equal ("attack", Playing ("enemy"));
		Assert.InRange (GameObject.Find ("enemy").transform.position.z, 1f, 1.1f);

		// The hold shows as attack one frame later and is back to idle after two.
		Play.Commands (level1, "hold 700 400 1", "frames 1");
		Assert.Equal ("attack", Playing ("player"));

		Play.Commands (level1, "hold 700 400 1", "frames 2");
		Assert.Equal ("idle", Playing ("player"));

		Play.Commands (level1, "key RightArrow 6");
		// Six RightArrow steps leave the player at x 0.1 to three decimals.
		Assert.Equal (0.1f, GameObject.Find ("player").transform.position.x, 3);

		var ads = AdsManager.SharedObject ();
		int interstitials = ads.interstitialsShown;
		// Once the enemy is beaten, the attack is refused, time freezes, LockedLevel2 is saved as
		// 2, no interstitial is counted and a single one-shot sound exists.
		Play.Commands (level1, "frames 1", Play.Times (10, "hit player enemy"), "hold 700 400 1", "frames 1");
		Assert.Equal ("idle", Playing ("player"));
		Assert.Equal (0, GameObject.Find ("enemyBar").transform.localScale.x);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (2, PlayerPrefs.GetInt ("LockedLevel2"));
		Assert.Equal (interstitials, ads.interstitialsShown);
		Assert.Single (Engine.Objects, o => o.name == "One shot audio");

		Play.BothFallInOneFrame (level1);
		Assert.Equal (0, Time.timeScale);

		// Tapping 600 250 after a win loads level 3.
		Play.Commands (level1, "frames 1", Play.Times (10, "hit player enemy"), "tap 600 250");
		Assert.Equal (3, Application.loadedLevel);
	}
}
