/*
 * Runs the in-level overlay: a pause button during play, and full-screen dialogs for a win, a loss
 * or a pause. Update turns the shared health statics of enemy and player into the static flags
 * levelCompleted and isCrashed, and the pause button sets isPaused; player reads these same flags
 * to hide its own controls. OnGUI first draws the pause button, then DialogGUI picks a dialog from
 * the flags, stops time and audio, and ShowDialog draws it with buttons that resume, reload or
 * switch scenes. Start loads every button texture from Resources into the styles.
 */
using UnityEngine;

public class OnGui : MonoBehaviour
{
	/// <summary>
	/// Static so player can read it without a reference; only Update and levelcomplete here set it
	/// to true.
	/// </summary>
	public static bool levelCompleted;
	public static bool isCrashed;
	public static bool isPaused;
	public AudioClip winningSound;
	Texture2D timer_bg;
	Texture2D levelCompleted_texture;
	Texture2D levelfailedtxture;
	Texture2D LevelPausedTexture;
	public GUIStyle LevelsButtonStyle;
	public GUIStyle RestartButtonStyle;
	public GUIStyle NextButtonStyle;
	public GUIStyle ResumeButtonStyle;
	public GUIStyle PausedButtonStyle;
	public GameObject[]prefebsArray;
	/// <summary>
	/// Lets only one interstitial ad show per scene load, whichever dialog appears first.
	/// </summary>
	private bool adsonce = true;
	enum eDialogs
	{
		Success,
		Crashed,
		TimeOver,
		Paused}
	;
	
	/// <summary>
	/// Static fields keep their values across scene loads, so a reload from a dialog would
	/// otherwise start already finished, crashed or paused; audio is unpaused for the same reason.
	/// </summary>
	void Awake ()
	{

		levelCompleted = false;
		isPaused = false;
		isCrashed = false;
		AudioListener.pause = false;

	}

	void Start ()
	{print ("banner at Play");
		AdsManager.SharedObject().ShowBanner ();//to show banner call ShowBanner
		// Every dialog leaves timeScale at 0, so a freshly loaded scene needs it back at 1.
		Time.timeScale = 1;
		timer_bg = Resources.Load ("gameplay/time")as Texture2D;
		PausedButtonStyle.normal.background = Resources.Load ("gameplay/pause-off") as Texture2D;
		PausedButtonStyle.hover.background = Resources.Load ("gameplay/pause-off") as Texture2D;
		PausedButtonStyle.active.background = Resources.Load ("gameplay/pause-off") as Texture2D;
		levelCompleted_texture = Resources.Load ("gameplay/level-cmplted-frame")as Texture2D;
		levelfailedtxture =  Resources.Load ("gameplay/failed-frame")as Texture2D;
		LevelPausedTexture =  Resources.Load ("gameplay/pause-menu-frame")as Texture2D;
		
		LevelsButtonStyle.normal.background = Resources.Load ("gameplay/main-menu-btn-on") as Texture2D;
		LevelsButtonStyle.hover.background = Resources.Load ("gameplay/main-menu-btn-on") as Texture2D;
		LevelsButtonStyle.active.background = Resources.Load ("gameplay/main-menu-btn-on") as Texture2D;
		RestartButtonStyle.normal.background = Resources.Load ("gameplay/restart-btn-on") as Texture2D;
		RestartButtonStyle.hover.background = Resources.Load ("gameplay/restart-btn-on") as Texture2D;
		RestartButtonStyle.active.background = Resources.Load ("gameplay/restart-btn-on") as Texture2D;
		NextButtonStyle.normal.background = Resources.Load ("gameplay/next-btn-on") as Texture2D;
		NextButtonStyle.hover.background = Resources.Load ("gameplay/next-btn-on") as Texture2D;
		NextButtonStyle.active.background = Resources.Load ("gameplay/next-btn-on") as Texture2D;
		ResumeButtonStyle.normal.background = Resources.Load ("gameplay/resume-btn-on") as Texture2D;
		ResumeButtonStyle.hover.background = Resources.Load ("gameplay/resume-btn-on") as Texture2D;
		ResumeButtonStyle.active.background = Resources.Load ("gameplay/resume-btn-on") as Texture2D;

	}
	
	void Update ()
	{
	
		// enemy.playercur_Health starts at enemy.max_Health and drops by 2 per hit, so with 20 it
		// falls below 1 on the tenth hit.
		if (enemy.playercur_Health < 1) {
			isCrashed = true;
		}
		// The win counts once, and only if the round was not lost in the same frame, so the clip
		// plays once.
		if (player.enemycur_Health < 1 && !levelCompleted && !isCrashed) {
			print ("level finished");
			levelCompleted = true;
			AudioSource.PlayClipAtPoint (winningSound, transform.position);
		}

	}

	void levelcomplete ()
	{
		levelCompleted = true;
	}

	void OnGUI ()
	{
		GameplayGui ();
		DialogGUI ();
	}

	void GameplayGui ()
	{		
		// Rects are fractions of the screen, so they scale with resolution; at 1280x720 this
		// button is about 90 by 50 pixels at x 563, y 7.
		if (GUI.Button (new Rect (0.44f * Screen.width, 0.01f * Screen.height, 0.07f * Screen.width, 0.07f * Screen.height), string.Empty, PausedButtonStyle)) {
			isPaused = true;
		}
	}

	void DialogGUI ()
	{ 
		// OnGUI runs several times a frame, so this block repeats every call while the dialog is
		// open.
		if (levelCompleted && !isCrashed) {
			Time.timeScale = 0;
			AudioListener.pause = true;
			
			// Unlocks the next level: with level 3 stored, key LockedLevel4 gets the value 4. The
			// write is repeated on each call while the dialog shows.
			PlayerPrefs.SetInt ("LockedLevel" + (PlayerPrefs.GetInt ("level") + 1), PlayerPrefs.GetInt ("level") + 1);
			PlayerPrefs.Save ();
			
			ShowDialog (eDialogs.Success);
			// adsonce is shared by all three dialogs, so once the pause dialog has shown the ad, a
			// later win or crash shows none.
			if (adsonce) {
				print ("admob at level Complete");
			AdsManager.SharedObject ().ShowAdmobInterstitial ();
			
			adsonce=false;
			}
		}
		if (!levelCompleted && isCrashed) {
			Time.timeScale = 0;
			AudioListener.pause = true;
			ShowDialog (eDialogs.Crashed);
			if (adsonce) {
				print ("admob at Crashed");
			AdsManager.SharedObject ().ShowAdmobInterstitial ();
			
			adsonce=false;
			}
		}
		// Pause draws only while neither outcome flag is set.
		if (isPaused && !levelCompleted && !isCrashed) {
			Time.timeScale = 0;
			AudioListener.pause = true;
			ShowDialog (eDialogs.Paused);
			if (adsonce) {
				print ("admob at Paused");
			AdsManager.SharedObject ().ShowAdmobInterstitial ();
			
			adsonce=false;
			}
		}
				

	}
	
	/// <summary>
	/// Draws the frame texture over the whole screen, then buttons at fixed screen fractions; each
	/// button resumes, reloads the current scene, returns to MainMenu or opens levelselection.
	/// </summary>
	void ShowDialog (eDialogs dialog)
	{
		if (dialog == eDialogs.Success) {	
			GUI.DrawTexture (new Rect (0, 0, (Screen.width * 1), (Screen.height * 1)), levelCompleted_texture);
			if (GUI.Button (new Rect (Screen.width * .15f, Screen.height * 0.43f, Screen.width * .2f, Screen.height * .18f), string.Empty, LevelsButtonStyle)) {
				Application.LoadLevel ("MainMenu");
			}
			if (GUI.Button (new Rect (Screen.width * .4f, Screen.height * 0.43f, Screen.width * .2f, Screen.height * .18f), string.Empty, RestartButtonStyle)) {
				Application.LoadLevel (Application.loadedLevel);
			}
			if (GUI.Button (new Rect (Screen.width * .66f, Screen.height * 0.43f, Screen.width * .2f, Screen.height * .18f), string.Empty, NextButtonStyle)) {
				// Next opens the level selection scene rather than loading a level directly.
				Application.LoadLevel ("levelselection");
			}			
		} else if (dialog == eDialogs.Crashed) {
			GUI.DrawTexture (new Rect (0, 0, (Screen.width * 1), (Screen.height * 1)), levelfailedtxture);	
			if (GUI.Button (new Rect (Screen.width * .58f, Screen.height * 0.43f, Screen.width * .2f, Screen.height * .18f), string.Empty, RestartButtonStyle)) {
				Application.LoadLevel (Application.loadedLevel);
			}	
			if (GUI.Button (new Rect (Screen.width * .23f, Screen.height * 0.43f, Screen.width * .2f, Screen.height * .18f), string.Empty, LevelsButtonStyle)) {
				Application.LoadLevel ("MainMenu");
			}
		
		} else if (dialog == eDialogs.Paused) {
			GUI.DrawTexture (new Rect (0, 0, (Screen.width * 1), (Screen.height * 1)), LevelPausedTexture);	
			
			
			if (GUI.Button (new Rect (Screen.width * .15f, Screen.height * 0.43f, Screen.width * .2f, Screen.height * .18f), string.Empty, ResumeButtonStyle)) {
				// Only Resume returns to play in place; it undoes exactly what the pause branch of
				// DialogGUI set.
				isPaused = false;
				Time.timeScale = 1;
				AudioListener.pause = false;
			}
			if (GUI.Button (new Rect (Screen.width * .4f, Screen.height * 0.43f, Screen.width * .2f, Screen.height * .18f), string.Empty, RestartButtonStyle)) {
				Application.LoadLevel (Application.loadedLevel);
			}
			if (GUI.Button (new Rect (Screen.width * .66f, Screen.height * 0.43f, Screen.width * .2f, Screen.height * .18f), string.Empty, LevelsButtonStyle)) {
				Application.LoadLevel ("MainMenu");
			}
			
			
		} 
	}




}
