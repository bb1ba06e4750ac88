/*
 * Handles the main menu buttons: play, quit confirmation, level choice and stopping audio. The
 * chosen level goes to PlayerPrefs key level, which enemy and OnGui read when a level starts.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour 
{
	public static int lvlSelected = 10;
	public GameObject levelDailog, MainMenuDailog, quitDailog;
	AudioSource[] AllAudioSources;
	bool quitShow=false;
	public GameObject[] unlockLevels;
	public GameObject[] lockLevels;
	public GameObject[] levelScreens;
	int lvlScrCounter=0;
	public AudioClip btnPressSound;
	public static bool playClicked;
	private void Start()
	{
		
		// When the static playClicked has been set, the menu skips straight to level selection as
		// soon as it loads.
		if (playClicked) {
			play();
		}
		
		}

	void Update()
	{ 
		// Escape toggles the quit dialog: the first press opens it, the next closes it through no.
		if (Input.GetKeyDown (KeyCode.Escape)) {
						if (!quitShow) {
								quit ();
						} else {
            			   no();
            				}
				}

		

	}
	public void play()
	{	
		AudioSource.PlayClipAtPoint (btnPressSound,transform.position);
		MainMenuDailog.SetActive (false);
		Application.LoadLevel("levelselection");

	}
	public void quit()
	{
		AudioSource.PlayClipAtPoint (btnPressSound,transform.position);
	quitDailog.SetActive(true);
		MainMenuDailog.SetActive (false);
		levelDailog.SetActive(false);
		quitShow = true;
	}
	public void yes()
	{
		AudioSource.PlayClipAtPoint (btnPressSound,transform.position);
		Application.Quit();
	}
	public void no()
	{
		AudioSource.PlayClipAtPoint (btnPressSound,transform.position);
	MainMenuDailog.SetActive(true);
	quitDailog.SetActive(false);
		quitShow=false;
	}
	
	public void More()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
	
	public void sharebuttonclick()
	{SocialNetworks.ShareURL("Farm Rooster Deadly Fight", "https://play.google.com/store/apps/details?id=com.example.roostersimulator");
	}
	public void close()
	{
		AudioSource.PlayClipAtPoint (btnPressSound,transform.position);
	levelDailog.SetActive(false);
	MainMenuDailog.SetActive(true);
	}
	
	
	
	/// <summary>
	/// Called from a button with its level number; after storing it, scene build index 1 is loaded.
	/// </summary>
	public void levelOpen(int levelNumber)
	{
		AudioSource.PlayClipAtPoint (btnPressSound,transform.position);
     lvlSelected = levelNumber;
	PlayerPrefs.SetInt("level", levelNumber);
	Application.LoadLevel(1);
	}

	public void StopAllAudio()
	{
		// Every audio source of the loaded scene.
		AllAudioSources = FindObjectsOfType<AudioSource> ();
		foreach (var src in AllAudioSources) {
			src.Stop ();
			src.enabled = false;
				}

	}


}
