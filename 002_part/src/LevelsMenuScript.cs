/*
 * Shows the level-selection screen with immediate-mode GUI and starts the chosen level. Start
 * loads the textures and styles from Resources and sizes the full-screen rects. OnGUI then paints
 * the backgrounds and, once a level is picked, a loading image, and calls MapMenu to lay out the
 * current page, one createLevelItem call per level. Positions are written in an 800x480 design
 * space and scaled to the real screen by GetWidth and GetHeight. Unlock state and scores come from
 * the PlayerPrefs keys LockedLevelN and levelN, and the picked level is stored under "level".
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class LevelsMenuScript : MonoBehaviour
{
	public GUISkin newSkin;
	public Texture2D MenuBackgroundTexture;
	/// <summary>
	/// Inspector values are replaced in Start by a rect covering the whole screen.
	/// </summary>
	public Rect levelFramePos;
	public Rect menuPos;
	public Texture2D levelFrame;
	public GUITexture gui_Texture;
	/// <summary>
	/// Start sets backgrounds only for levels 1 to 10, and MapMenu passes only levels 1 to 8.
	/// </summary>
	public GUIStyle level1Texture;
	public GUIStyle level2Texture;
	public GUIStyle level3Texture;
	public GUIStyle level4Texture;
	public GUIStyle level5Texture;
	public GUIStyle level6Texture;
	public GUIStyle level7Texture;
	public GUIStyle level8Texture;
	public GUIStyle level9Texture;
	public GUIStyle level10Texture;
	public GUIStyle level11Texture;
	public GUIStyle level12Texture;
	public GUIStyle level13Texture;
	public GUIStyle level14Texture;
	public GUIStyle level15Texture;
	public GUIStyle level16Texture;
	public GUIStyle level17Texture;
	public GUIStyle level18Texture;
	public GUIStyle level19Texture;
	public GUIStyle level20Texture;
	private float w;
	private float h;
	public Rect backgroundScreenPos1;
	public GUIStyle buttonStyle;
	public GUIStyle backButtonStyle;
	public GUIStyle backgroundTexture;
	public Texture StarTexture;
	public Texture StarActiveTexture;
	public Texture LevelLockedTexture;
	public Texture LoadingLevelTexture;
	public Texture2D backgroundScreen1;
	private AsyncOperation asyncOperation;
	/// <summary>
	/// Set when a level button is clicked, which makes OnGUI draw the loading image; nothing in
	/// this class sets it back to false.
	/// </summary>
	private bool isLoadingLevel;
	/// <summary>
	/// Only values 1 and 2 make MapMenu draw level buttons.
	/// </summary>
	public int Page;
	public GUIStyle NextStyle;
	public GUIStyle BackStyle;
	public GUIStyle labels;

	public LevelsMenuScript()
	{
		this.w = (float) Screen.width;
		this.h = (float) Screen.height;
		this.Page = 1;
	}

	public virtual void Start()
	{
		print("banner at level selection");
		AdsManager.SharedObject().ShowBanner();
		this.backgroundScreen1 = (Texture2D) Resources.Load("LevelsMenu/LevelScreen");
		this.NextStyle.normal.background = (Texture2D) Resources.Load("LevelsMenu/back arrow");
		this.NextStyle.hover.background = (Texture2D) Resources.Load("LevelsMenu/back arrow");
		this.NextStyle.active.background = (Texture2D) Resources.Load("LevelsMenu/fback arrow");
		this.BackStyle.normal.background = (Texture2D) Resources.Load("LevelsMenu/forword arrow");
		this.BackStyle.hover.background = (Texture2D) Resources.Load("LevelsMenu/forword arrow");
		this.BackStyle.active.background = (Texture2D) Resources.Load("LevelsMenu/forword arrow");
		this.backButtonStyle.normal.background = (Texture2D) Resources.Load("LevelsMenu/back");
		this.backButtonStyle.hover.background = (Texture2D) Resources.Load("LevelsMenu/back");
		this.backButtonStyle.active.background = (Texture2D) Resources.Load("LevelsMenu/back");
		// Textures go into the style states so each button shows only its image, with an empty
		// label.
		this.level1Texture.normal.background = (Texture2D) Resources.Load("LevelsMenu/level1");
		this.level1Texture.hover.background = (Texture2D) Resources.Load("LevelsMenu/level1");
		this.level1Texture.active.background = (Texture2D) Resources.Load("LevelsMenu/level1");
		this.level2Texture.normal.background = (Texture2D) Resources.Load("LevelsMenu/level2");
		this.level2Texture.hover.background = (Texture2D) Resources.Load("LevelsMenu/level2");
		this.level2Texture.active.background = (Texture2D) Resources.Load("LevelsMenu/level2");
		this.level3Texture.normal.background = (Texture2D) Resources.Load("LevelsMenu/level3");
		this.level3Texture.hover.background = (Texture2D) Resources.Load("LevelsMenu/level3");
		this.level3Texture.active.background = (Texture2D) Resources.Load("LevelsMenu/level3");
		this.level4Texture.normal.background = (Texture2D) Resources.Load("LevelsMenu/level4");
		// Levels 4, 5, 7 and 8 switch to an -ON image on hover and press, while the other levels
		// use one image for all three states.
		this.level4Texture.hover.background = (Texture2D) Resources.Load("LevelsMenu/level4-ON");
		this.level4Texture.active.background = (Texture2D) Resources.Load("LevelsMenu/level4-ON");
		this.level5Texture.normal.background = (Texture2D) Resources.Load("LevelsMenu/level5");
		this.level5Texture.hover.background = (Texture2D) Resources.Load("LevelsMenu/level5-ON");
		this.level5Texture.active.background = (Texture2D) Resources.Load("LevelsMenu/level5-ON");
		this.level6Texture.normal.background = (Texture2D) Resources.Load("LevelsMenu/level6");
		this.level6Texture.hover.background = (Texture2D) Resources.Load("LevelsMenu/level6");
		this.level6Texture.active.background = (Texture2D) Resources.Load("LevelsMenu/level6");
		this.level7Texture.normal.background = (Texture2D) Resources.Load("LevelsMenu/level7");
		this.level7Texture.hover.background = (Texture2D) Resources.Load("LevelsMenu/level7-ON");
		this.level7Texture.active.background = (Texture2D) Resources.Load("LevelsMenu/level7-ON");
		this.level8Texture.normal.background = (Texture2D) Resources.Load("LevelsMenu/level8");
		this.level8Texture.hover.background = (Texture2D) Resources.Load("LevelsMenu/level8-ON");
		this.level8Texture.active.background = (Texture2D) Resources.Load("LevelsMenu/level8-ON");
		this.level9Texture.normal.background = (Texture2D) Resources.Load("LevelsMenu/level9");
		this.level9Texture.hover.background = (Texture2D) Resources.Load("LevelsMenu/level9");
		this.level9Texture.active.background = (Texture2D) Resources.Load("LevelsMenu/level9");
		this.level10Texture.normal.background = (Texture2D) Resources.Load("LevelsMenu/level10");
		this.level10Texture.hover.background = (Texture2D) Resources.Load("LevelsMenu/level10");
		this.level10Texture.active.background = (Texture2D) Resources.Load("LevelsMenu/level10");
		this.LoadingLevelTexture = (Texture) Resources.Load("loading");
		this.LevelLockedTexture = (Texture) Resources.Load("LevelsMenu/locked");
		this.levelFrame = (Texture2D) Resources.Load("bg-frame");
		this.StarTexture = (Texture) Resources.Load("off-stars");
		this.StarActiveTexture = (Texture) Resources.Load("on-stars");
		// The label font follows the shorter screen side: on a 1280x720 screen GetFontSize(15)
		// gives 720 / 15 = 48.
		this.labels.normal.textColor = Color.yellow;
		this.labels.fontSize = this.GetFontSize(15f);
		this.labels.alignment = TextAnchor.MiddleCenter;
		this.labels.font = (Font) Resources.Load("28 Days Later_0");
		// Design size 800x480 maps to exactly the screen size, because both scale functions reach
		// 100 percent.
		this.menuPos = new Rect(0f, 0f, (float) this.GetWidth(800f), (float) this.GetHeight(480));
		this.levelFramePos = new Rect(0f, 0f, (float) this.GetWidth(800f), (float) this.GetHeight(480));
		this.backgroundScreenPos1 = new Rect(0f, 0f, (float) this.GetWidth(800f), (float) this.GetHeight(480));
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		this.w = (float) Screen.width;
		this.h = (float) Screen.height;
		// Level 1 is written as unlocked on every visit, because createLevelItem treats a missing
		// LockedLevel key, which reads as 0, as locked.
		PlayerPrefs.SetInt("LockedLevel1", 1);
		PlayerPrefs.Save();
	}

	public virtual void Update()
	{
		// Escape is also the Android back key, so back returns to the main menu.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
	}

	/// <summary>
	/// Page 1 is a 3x2 grid of levels 1 to 6 at 90x110 design units, and page 2 is a 2x2 grid of
	/// levels 5 to 8 at 220x120. The back button is drawn on every page.
	/// </summary>
	public virtual void MapMenu()
	{
		if (this.Page == 1)
		{
			this.createLevelItem(1, (float) this.GetWidth(190f), (float) this.GetHeight(150), (float) this.GetWidth(90f), (float) this.GetHeight(110), this.level1Texture);
			this.createLevelItem(2, (float) this.GetWidth(350f), (float) this.GetHeight(150), (float) this.GetWidth(90f), (float) this.GetHeight(110), this.level2Texture);
			this.createLevelItem(3, (float) this.GetWidth(520f), (float) this.GetHeight(150), (float) this.GetWidth(90f), (float) this.GetHeight(110), this.level3Texture);
			this.createLevelItem(4, (float) this.GetWidth(190f), (float) this.GetHeight(290), (float) this.GetWidth(90f), (float) this.GetHeight(110), this.level4Texture);
			this.createLevelItem(5, (float) this.GetWidth(350f), (float) this.GetHeight(290), (float) this.GetWidth(90f), (float) this.GetHeight(110), this.level5Texture);
			this.createLevelItem(6, (float) this.GetWidth(520f), (float) this.GetHeight(290), (float) this.GetWidth(90f), (float) this.GetHeight(110), this.level6Texture);
		}
		if (this.Page == 2)
		{
			this.createLevelItem(5, (float) this.GetWidth(130f), (float) this.GetHeight(130), (float) this.GetWidth(220f), (float) this.GetHeight(120), this.level5Texture);
			this.createLevelItem(6, (float) this.GetWidth(430f), (float) this.GetHeight(130), (float) this.GetWidth(220f), (float) this.GetHeight(120), this.level6Texture);
			this.createLevelItem(7, (float) this.GetWidth(130f), (float) this.GetHeight(300), (float) this.GetWidth(220f), (float) this.GetHeight(120), this.level7Texture);
			this.createLevelItem(8, (float) this.GetWidth(430f), (float) this.GetHeight(300), (float) this.GetWidth(220f), (float) this.GetHeight(120), this.level8Texture);
		}
		if (GUI.Button(new Rect((float) this.GetWidth(70f), (float) this.GetHeight(385), (float) this.GetWidth(110f), (float) this.GetHeight(70)), string.Empty, this.backButtonStyle))
		{
			Application.LoadLevel("MainMenu");
		}
	}

	/// <summary>
	/// Draws one level button, its star row and, for a locked level, an overlay. A level is locked
	/// when LockedLevelN is 0; any nonzero value unlocks it, including the N+1 that OnGui writes
	/// after a win.
	/// </summary>
	public virtual void createLevelItem(int level, float x, float y, float w, float h, GUIStyle lvltextur)
	{
		int score = PlayerPrefs.GetInt("level" + level);
		bool isLocked;
		if (PlayerPrefs.GetInt("LockedLevel" + level) == 0)
		{
			isLocked = true;
		}
		else
		{
			isLocked = false;
		}
		Rect position = new Rect(x, y, w, h);
		// GUI.Button is evaluated first, so a locked button is still drawn and still takes the
		// click; only the load is skipped.
		if (GUI.Button(position, string.Empty, lvltextur) && !isLocked)
		{
			// Scene build index 2 is loaded for every level, and the level number reaches it
			// through the "level" key, which OnGui reads to unlock the next level. The write still
			// runs because LoadLevel returns before the scene switches.
			this.isLoadingLevel = true;
			StartCoroutine(Load());
			Application.LoadLevel(2);
			PlayerPrefs.SetInt("level", level);
		}
		// Three stars sit 150 design units below the button top and 30 units apart. A score of 50
		// or more lights all three, 30 to 49 lights two, 10 to 29 lights one and below 10 lights
		// none, so a score of 35 draws lit, lit, unlit.
		if (!isLocked)
		{
			if (score >= 50)
			{
				GUI.DrawTexture(new Rect(x + (float) this.GetWidth(3f), y + (float) this.GetHeight(150), (float) this.GetWidth(30f), (float) this.GetHeight(30)), this.StarActiveTexture);
				GUI.DrawTexture(new Rect(x + (float) this.GetWidth(33f), y + (float) this.GetHeight(150), (float) this.GetWidth(30f), (float) this.GetHeight(30)), this.StarActiveTexture);
				GUI.DrawTexture(new Rect(x + (float) this.GetWidth(63f), y + (float) this.GetHeight(150), (float) this.GetWidth(30f), (float) this.GetHeight(30)), this.StarActiveTexture);
			}
			if (score >= 30 && score < 50)
			{
				GUI.DrawTexture(new Rect(x + (float) this.GetWidth(3f), y + (float) this.GetHeight(150), (float) this.GetWidth(30f), (float) this.GetHeight(30)), this.StarActiveTexture);
				GUI.DrawTexture(new Rect(x + (float) this.GetWidth(33f), y + (float) this.GetHeight(150), (float) this.GetWidth(30f), (float) this.GetHeight(30)), this.StarActiveTexture);
				GUI.DrawTexture(new Rect(x + (float) this.GetWidth(63f), y + (float) this.GetHeight(150), (float) this.GetWidth(30f), (float) this.GetHeight(30)), this.StarTexture);
			}
			if (score >= 10 && score < 30)
			{
				GUI.DrawTexture(new Rect(x + (float) this.GetWidth(3f), y + (float) this.GetHeight(150), (float) this.GetWidth(30f), (float) this.GetHeight(30)), this.StarActiveTexture);
				GUI.DrawTexture(new Rect(x + (float) this.GetWidth(33f), y + (float) this.GetHeight(150), (float) this.GetWidth(30f), (float) this.GetHeight(30)), this.StarTexture);
				GUI.DrawTexture(new Rect(x + (float) this.GetWidth(63f), y + (float) this.GetHeight(150), (float) this.GetWidth(30f), (float) this.GetHeight(30)), this.StarTexture);
			}
			if (score < 10)
			{
				GUI.DrawTexture(new Rect(x + (float) this.GetWidth(3f), y + (float) this.GetHeight(150), (float) this.GetWidth(30f), (float) this.GetHeight(30)), this.StarTexture);
				GUI.DrawTexture(new Rect(x + (float) this.GetWidth(33f), y + (float) this.GetHeight(150), (float) this.GetWidth(30f), (float) this.GetHeight(30)), this.StarTexture);
				GUI.DrawTexture(new Rect(x + (float) this.GetWidth(63f), y + (float) this.GetHeight(150), (float) this.GetWidth(30f), (float) this.GetHeight(30)), this.StarTexture);
			}
		}
		if (isLocked)
		{
			// The overlay is always 90x110 design units at the button's origin, whatever the
			// button's size, and clicking it does nothing.
			this.buttonStyle.normal.background = (Texture2D) this.LevelLockedTexture;
			if (GUI.Button(new Rect(x + (float) this.GetWidth(0f), y + (float) this.GetHeight(0), (float) this.GetWidth(90f), (float) this.GetHeight(110)), string.Empty, this.buttonStyle))
			{
			}
		}
	}

	/// <summary>
	/// Loads a scene by build index in the background and, until it is done, copies the load
	/// progress into the _Progress float of the material on the object named ProgressBar.
	/// </summary>
	public virtual IEnumerator startLevel(int level)
	{
		this.asyncOperation = Application.LoadLevelAsync(level);
		while (!this.asyncOperation.isDone)
		{
			// The yield comes before the lookup, so the first update lands one frame after the
			// load starts, and GameObject.Find runs again on every frame.
			yield return null;
			GameObject progressBar = GameObject.Find("ProgressBar");
			progressBar.GetComponent<Renderer>().material.SetFloat("_Progress", this.asyncOperation.progress);
		}
		yield break;
	}

	/// <summary>
	/// Runs for every GUI event, and draw order is paint order: the frame, then the background over
	/// the same rect, then the loading image and buttons on top.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.DrawTexture(this.levelFramePos, this.levelFrame);
		GUI.DrawTexture(this.backgroundScreenPos1, this.backgroundScreen1);
		GUI.skin = this.newSkin;
		if (this.isLoadingLevel)
		{
			GUI.DrawTexture(new Rect((float) this.GetWidth(600f), (float) this.GetHeight(410), (float) this.GetWidth(150f), (float) this.GetHeight(33)), this.LoadingLevelTexture);
		}
		this.MapMenu();
	}

	public virtual int GetFontSize(float Ratio)
	{
		return (int) (Mathf.Min((float) Screen.width, (float) Screen.height) / Ratio);
	}

	/// <summary>
	/// Integer math truncates the percentage first: GetHeight(150) gives 15000 / 480 = 31, and on a
	/// 720-pixel screen 720 * 31 / 100 = 223, just under the exact 225.
	/// </summary>
	public virtual int GetHeight(int value)
	{
		int percent = value * 100 / 480;
		return UnityScript.Lang.UnityBuiltins.parseInt(Screen.height * percent / 100);
	}

	/// <summary>
	/// Float math keeps the fraction here: GetWidth(190) gives 23.75 percent, which is 304 pixels
	/// on a 1280-wide screen.
	/// </summary>
	public virtual int GetWidth(float value)
	{
		float percent = value * 100f / 800f;
		return UnityScript.Lang.UnityBuiltins.parseInt(Screen.width * percent / 100f);
	}

	/// <summary>
	/// Starts the device spinner in the large Android style and ends after a zero-length wait;
	/// nothing in this class stops the spinner.
	/// </summary>
	public virtual IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0f);
		yield break;
	}
}
