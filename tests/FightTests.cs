/*
 * Plays scene 1's fight through the host's command lines and checks what the fight scripts leave
 * behind: positions, animations, health bars, time scale, prefs and ad counts. Each run starts
 * with "call MainMenu levelOpen 1", which opens the fight from the main menu. Touch coordinates
 * are GUI pixels from the top-left of the 800 by 480 screen, because Engine.Touch flips y and GUI
 * flips it back.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// 001's fight (scene 1): player, enemy, OnGui, Health and open.
/// </summary>
public class FightTests
{
	/// <summary>
	/// Throws a NullReferenceException when no active object has the name, since GameObject.Find
	/// skips inactive ones.
	/// </summary>
	static Transform Of (string name)
	{
		return GameObject.Find (name).transform;
	}

	static string Playing (string name)
	{
		return GameObject.Find (name).GetComponent<Animation> ().playing;
	}

	[Fact]
	public void EnemyClosesInAndTheButtonsMoveThePlayer ()
	{
		// Thirty frames holding the button at GUI (160, 370) walk the player from z 0 to between
		// 0.5 and 0.6, at 0.02 s a frame.
		Play.Commands ("call MainMenu levelOpen 1", "hold 160 370 30");
		Assert.InRange (Of ("player").position.z, 0.5f, 0.6f);
		Assert.Equal ("walk", Playing ("player"));

		// After 150 idle frames the enemy has closed in to about 1 and attacks, and holding the
		// same button then leaves the player at 0.
		Play.Commands ("call MainMenu levelOpen 1", "frames 150", "hold 160 370 10");
		Assert.Equal (0, Of ("player").position.z);
		Assert.InRange (Of ("enemy").position.z, 1f, 1.1f);
		Assert.Equal ("attack", Playing ("enemy"));

		// The button at (60, 370) moves the player back to -0.2, and one frame on (700, 350)
		// starts its attack.
		Play.Commands ("call MainMenu levelOpen 1", "hold 60 370 11", "hold 700 350 1");
		Assert.Equal (-0.2f, Of ("player").position.z, 3);
		Assert.Equal ("attack", Playing ("player"));
	}

	[Fact]
	public void EnemyCountdownRestartsPastLevelSix ()
	{
		// Each countdown step prints a "delay N" line. After the first "delay 1" the next line
		// must be "delay 5", and a later "delay 1" shows the countdown ran down again.
		string[] delays = Play.Commands ("call MainMenu levelOpen 7", "frames 140").Split ('\n').Where (l => l.StartsWith ("delay ")).ToArray ();
		int attack = Array.IndexOf (delays, "delay 1");
		Assert.Equal ("delay 5", delays[attack + 1]);
		Assert.Contains ("delay 1", delays.Skip (attack + 1));
	}

	[Fact]
	public void BeatingTheEnemyFreezesTheRoundUnlocksAndShowsOneAd ()
	{
		var ads = AdsManager.SharedObject ();
		int interstitials = ads.interstitialsShown;
		// "frames 1" lets the loaded fight's scripts wake and start before ten hits are sent to
		// the player's scripts with the enemy's collider.
		string output = Play.Commands ("call MainMenu levelOpen 1", "frames 1", Play.Times (10, "hit player enemy"), "frames 3");
		Assert.Contains ("enemy healt 18\n", output);
		Assert.Equal (0, Of ("enemyBar").localScale.x);
		Assert.Equal (1, Of ("playerBar").localScale.x);
		Assert.Equal (0, Time.timeScale);
		Assert.True (AudioListener.pause);
		// The win stores 2 under LockedLevel2, shows one interstitial and leaves exactly one "One
		// shot audio" object.
		Assert.Equal (2, PlayerPrefs.GetInt ("LockedLevel2"));
		Assert.Equal (interstitials + 1, ads.interstitialsShown);
		Assert.Single (Engine.Objects, o => o.name == "One shot audio");

		// After the win, a tap at (200, 250) goes back to scene 0.
		Play.Commands ("call MainMenu levelOpen 1", "frames 1", Play.Times (10, "hit player enemy"), "tap 200 250");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void PauseResumeAndLossShareOneAdPerScene ()
	{
		var ads = AdsManager.SharedObject ();
		int interstitials = ads.interstitialsShown;
		// A tap at (380, 20) pauses: time stops, audio pauses and one interstitial is shown.
		Play.Commands ("call MainMenu levelOpen 1", "frames 1", "tap 380 20", "frames 2");
		Assert.Equal (0, Time.timeScale);
		Assert.True (AudioListener.pause);
		Assert.Equal (interstitials + 1, ads.interstitialsShown);

		// A second tap, at (200, 250) on the pause screen, resumes at timeScale 1.
		Play.Commands ("call MainMenu levelOpen 1", "frames 1", "tap 380 20", "tap 200 250", "frames 2");
		Assert.Equal (1, Time.timeScale);
		Assert.False (AudioListener.pause);

		interstitials = ads.interstitialsShown;
		// After a resume, ten hits on the enemy with the player's collider empty the player's bar.
		// The loss stops time and shows one more interstitial.
		string output = Play.Commands ("call MainMenu levelOpen 1", "frames 1", "tap 380 20", "tap 200 250", Play.Times (10, "hit enemy player"), "frames 2");
		Assert.Contains ("player healt 0\n", output);
		Assert.Equal (0, Of ("playerBar").localScale.x);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (interstitials + 1, ads.interstitialsShown);

		// Worked count: the loss above is +1, the loss here makes +2, and after a tap at (540,
		// 250) reloads scene 1, pausing in that new scene makes +3.
		Play.Commands ("call MainMenu levelOpen 1", "frames 1", Play.Times (10, "hit enemy player"), "tap 540 250", "frames 1", "tap 380 20", "frames 1");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (interstitials + 3, ads.interstitialsShown);

		// From the pause screen, (600, 250) returns to scene 0.
		Play.Commands ("call MainMenu levelOpen 1", "frames 1", "tap 380 20", "tap 600 250");
		Assert.Equal (0, Application.loadedLevel);

		// When both fighters fall in the same frame, time still stops.
		Play.BothFallInOneFrame ("call MainMenu levelOpen 1");
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void HealthDrainsTwoEachSecondFromOneSecondAfterStart ()
	{
		// At 0.02 s a frame, 50 frames are about one second and 101 about two. The bar is still
		// full after the first run and at 0.96 after the second.
		Play.Commands ("call MainMenu levelOpen 1", "frames 50");
		Assert.Equal (1, Of ("bar").localScale.x);

		Play.Commands ("call MainMenu levelOpen 1", "frames 101");
		Assert.Equal (0.96f, Of ("bar").localScale.x, 3);
	}

	[Fact]
	public void EnvironmentIsActiveOnceTheFightLoads ()
	{
		// Find returns only active objects, so finding "environment" shows the open script
		// activated it within one frame.
		Play.Commands ("call MainMenu levelOpen 1", "frames 1");
		Assert.NotNull (GameObject.Find ("environment"));
	}
}
