/*
 * Runs the in-game overlay, made of a pause button and success, failure and pause dialogs, all
 * driven by three static flags that other scripts can read or set. Update turns the two health
 * values into isCrashed or levelCompleted, and OnGUI draws at most one dialog based on those
 * flags. A dialog freezes time and audio. Resume restores both, while the other buttons load a
 * scene, where Awake and Start reset the flags, the time scale and audio.
 */
using UnityEngine;
[System.Serializable]
public class OnGui : MonoBehaviour
{
	/// <summary>
	/// These are static, so they survive scene loads, which is why Awake clears them for each new
	/// scene.
	/// </summary>
	public static bool levelCompleted;
	public static bool isCrashed;
	public static bool isPaused;
	public AudioClip winningSound;
	private Texture2D timer_bg;
	private Texture2D levelCompleted_texture;
	private Texture2D levelfailedtxture;
	private Texture2D LevelPausedTexture;
	public GUIStyle LevelsButtonStyle;
	public GUIStyle RestartButtonStyle;
	public GUIStyle NextButtonStyle;
	public GUIStyle ResumeButtonStyle;
	public GUIStyle PausedButtonStyle;
	public GameObject[] prefebsArray;

	public virtual void Awake()
	{
		OnGui.levelCompleted = false;
		OnGui.isPaused = false;
		OnGui.isCrashed = false;
		AudioListener.pause = false;
	}

	public virtual void Start()
	{
		// Time.timeScale is global and is still 0 after a dialog's button reloads the scene, so it
		// is set back to 1 here.
		Time.timeScale = 1f;
		this.timer_bg = Resources.Load("gameplay/time") as Texture2D;
		this.PausedButtonStyle.normal.background = Resources.Load("gameplay/pause-off") as Texture2D;
		this.PausedButtonStyle.hover.background = Resources.Load("gameplay/pause-off") as Texture2D;
		this.PausedButtonStyle.active.background = Resources.Load("gameplay/pause-off") as Texture2D;
		this.levelCompleted_texture = Resources.Load("gameplay/level-cmplted-frame") as Texture2D;
		this.levelfailedtxture = Resources.Load("gameplay/failed-frame") as Texture2D;
		this.LevelPausedTexture = Resources.Load("gameplay/pause-menu-frame") as Texture2D;
		this.LevelsButtonStyle.normal.background = Resources.Load("gameplay/main-menu-btn-on") as Texture2D;
		this.LevelsButtonStyle.hover.background = Resources.Load("gameplay/main-menu-btn-on") as Texture2D;
		this.LevelsButtonStyle.active.background = Resources.Load("gameplay/main-menu-btn-on") as Texture2D;
		this.RestartButtonStyle.normal.background = Resources.Load("gameplay/restart-btn-on") as Texture2D;
		this.RestartButtonStyle.hover.background = Resources.Load("gameplay/restart-btn-on") as Texture2D;
		this.RestartButtonStyle.active.background = Resources.Load("gameplay/restart-btn-on") as Texture2D;
		this.NextButtonStyle.normal.background = Resources.Load("gameplay/next-btn-on") as Texture2D;
		this.NextButtonStyle.hover.background = Resources.Load("gameplay/next-btn-on") as Texture2D;
		this.NextButtonStyle.active.background = Resources.Load("gameplay/next-btn-on") as Texture2D;
		this.ResumeButtonStyle.normal.background = Resources.Load("gameplay/resume-btn-on") as Texture2D;
		this.ResumeButtonStyle.hover.background = Resources.Load("gameplay/resume-btn-on") as Texture2D;
		this.ResumeButtonStyle.active.background = Resources.Load("gameplay/resume-btn-on") as Texture2D;
	}

	public virtual void Update()
	{
		// Player health, held in the enemy's static counter, below 1 ends the round as a loss.
		if (enemy.playercur_Health < 1f)
		{
			OnGui.isCrashed = true;
		}
		// The win counts once, and only if the round was not lost in the same frame.
		if (player.enemycur_Health < 1f && !OnGui.levelCompleted && !OnGui.isCrashed)
		{
			print("level finished");
			OnGui.levelCompleted = true;
			AudioSource.PlayClipAtPoint(this.winningSound, this.transform.position);
		}
	}

	/// <summary>
	/// Marks the level as won without the health check; the success dialog still needs isCrashed to
	/// be false.
	/// </summary>
	public virtual void levelcomplete()
	{
		OnGui.levelCompleted = true;
	}

	public virtual void OnGUI()
	{
		this.GameplayGui();
		this.DialogGUI();
	}

	public virtual void GameplayGui()
	{
		// Pause button at the top centre, 7 percent of the screen wide and high.
		if (GUI.Button(new Rect(0.44f * Screen.width, 0.01f * Screen.height, 0.07f * Screen.width, 0.07f * Screen.height), string.Empty, this.PausedButtonStyle))
		{
			OnGui.isPaused = true;
		}
	}

	public virtual void DialogGUI()
	{
		if (OnGui.levelCompleted && !OnGui.isCrashed)
		{
			Time.timeScale = 0f;
			AudioListener.pause = true;
			// This runs on every OnGUI pass while the win dialog shows, so the unlock is written
			// again each time. After level 3, LockedLevel4 is set to 4, a nonzero value that the
			// level menu reads as unlocked.
			PlayerPrefs.SetInt("LockedLevel" + (PlayerPrefs.GetInt("level") + 1), PlayerPrefs.GetInt("level") + 1);
			PlayerPrefs.Save();
			this.ShowDialog(eDialogs.Success);
		}
		// The loss dialog needs the level not to be won as well; if both flags are set, none of
		// the three dialogs is drawn.
		if (!OnGui.levelCompleted && OnGui.isCrashed)
		{
			Time.timeScale = 0f;
			AudioListener.pause = true;
			this.ShowDialog(eDialogs.Crashed);
		}
		if (OnGui.isPaused && !OnGui.levelCompleted && !OnGui.isCrashed)
		{
			Time.timeScale = 0f;
			AudioListener.pause = true;
			this.ShowDialog(eDialogs.Paused);
		}
	}

	/// <summary>
	/// Draws a full-screen frame and its buttons at fixed fractions of the screen size. Next loads
	/// the following build index and Restart reloads the current one.
	/// </summary>
	public virtual void ShowDialog(eDialogs dialog)
	{
		if (dialog == eDialogs.Success)
		{
			GUI.DrawTexture(new Rect(0f, 0f, (Screen.width * 1), (Screen.height * 1)), this.levelCompleted_texture);
			if (GUI.Button(new Rect(Screen.width * 0.15f, Screen.height * 0.43f, Screen.width * 0.2f, Screen.height * 0.18f), string.Empty, this.LevelsButtonStyle))
			{
				Application.LoadLevel("MainMenu");
			}
			if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.43f, Screen.width * 0.2f, Screen.height * 0.18f), string.Empty, this.RestartButtonStyle))
			{
				Application.LoadLevel(Application.loadedLevel);
			}
			if (GUI.Button(new Rect(Screen.width * 0.66f, Screen.height * 0.43f, Screen.width * 0.2f, Screen.height * 0.18f), string.Empty, this.NextButtonStyle))
			{
				Application.LoadLevel(Application.loadedLevel + 1);
			}
		}
		else if (dialog == eDialogs.Crashed)
		{
			GUI.DrawTexture(new Rect(0f, 0f, (Screen.width * 1), (Screen.height * 1)), this.levelfailedtxture);
			if (GUI.Button(new Rect(Screen.width * 0.58f, Screen.height * 0.43f, Screen.width * 0.2f, Screen.height * 0.18f), string.Empty, this.RestartButtonStyle))
			{
				Application.LoadLevel(Application.loadedLevel);
			}
			if (GUI.Button(new Rect(Screen.width * 0.23f, Screen.height * 0.43f, Screen.width * 0.2f, Screen.height * 0.18f), string.Empty, this.LevelsButtonStyle))
			{
				Application.LoadLevel("MainMenu");
			}
		}
		else if (dialog == eDialogs.Paused)
		{
			GUI.DrawTexture(new Rect(0f, 0f, (Screen.width * 1), (Screen.height * 1)), this.LevelPausedTexture);
			if (GUI.Button(new Rect(Screen.width * 0.15f, Screen.height * 0.43f, Screen.width * 0.2f, Screen.height * 0.18f), string.Empty, this.ResumeButtonStyle))
			{
				// Resume is the only button that unfreezes time and audio without loading a scene.
				OnGui.isPaused = false;
				Time.timeScale = 1f;
				AudioListener.pause = false;
			}
			if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.43f, Screen.width * 0.2f, Screen.height * 0.18f), string.Empty, this.RestartButtonStyle))
			{
				Application.LoadLevel(Application.loadedLevel);
			}
			if (GUI.Button(new Rect(Screen.width * 0.66f, Screen.height * 0.43f, Screen.width * 0.2f, Screen.height * 0.18f), string.Empty, this.LevelsButtonStyle))
			{
				Application.LoadLevel("MainMenu");
			}
		}
	}
}
