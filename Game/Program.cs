// The start: a short host program that does Unity's part for the game's two script assemblies. It
// fills the build list with the objects each scene holds, set up in code with the inspector links
// the scripts use, loads scene 0 and runs frames from the commands typed on standard input.
extern alias CSharpPart;
extern alias ScriptPart;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	const string Usage = "usage: tap X Y | hold X Y N | key NAME [N] | frames N | hit A B | call OBJECT METHOD [INT] | scene";

	public static void Main ()
	{
		Run (Console.In);
	}

	/// <summary>
	/// Runs the game on the commands until their end or Application.Quit.
	/// </summary>
	public static void Run (TextReader input)
	{
		Engine.Reset ();
		Engine.AddScene ("MainMenu", MainMenu);
		Engine.AddScene ("Gameplay", CSharpFight);
		Engine.AddScene ("Gameplay2", () => Fight (typeof (ScriptPart::player), typeof (ScriptPart::enemy), typeof (ScriptPart::OnGui)));
		Engine.AddScene ("levelselection", LevelSelection);
		Engine.Load (0);
		Engine.Frame ();
		string line;
		while (!Engine.quit && (line = input.ReadLine ()) != null) {
			try {
				if (!Command (line.Split (' ', StringSplitOptions.RemoveEmptyEntries)))
					Console.WriteLine (Usage);
			} catch (FormatException) {
				Console.WriteLine (Usage);
			}
		}
	}

	static void MainMenu ()
	{
		var menu = new GameObject ("MainMenu");
		var script = menu.AddComponent<CSharpPart::mainmenu> ();
		menu.AddComponent<CSharpPart::PluginTest> ();
		script.MainMenuDailog = new GameObject ("MainMenuDailog");
		script.levelDailog = Inactive ("levelDailog");
		script.quitDailog = Inactive ("quitDailog");
		new GameObject ("Music").AddComponent<AudioSource> ().Play ();
	}

	static void CSharpFight ()
	{
		Fight (typeof (CSharpPart::player), typeof (CSharpPart::enemy), typeof (CSharpPart::OnGui));
		new GameObject ("open").AddComponent<CSharpPart::open> ().envornment = Inactive ("environment");
		var bar = new GameObject ("bar");
		bar.AddComponent<CSharpPart::Health> ().healthBar = bar;
		bar.AddComponent<CSharpPart::Bar> ();
	}

	/// <summary>
	/// Player and enemy stand 3 apart on the z axis, each linked to the other and to the other's
	/// health bar.
	/// </summary>
	static void Fight (Type playerScript, Type enemyScript, Type onGui)
	{
		var playerBar = new GameObject ("playerBar");
		var enemyBar = new GameObject ("enemyBar");
		var player = Fighter ("player", "PgetHit", 0);
		var enemy = Fighter ("enemy", "EgetHit", 3);
		dynamic script = player.AddComponent (playerScript);
		script.TargetPos = enemy;
		script.healthBar = enemyBar;
		script = enemy.AddComponent (enemyScript);
		script.TargetPos = player;
		script.healthBar = playerBar;
		new GameObject ("OnGui").AddComponent (onGui);
	}

	static GameObject Fighter (string name, string tag, float z)
	{
		var fighter = new GameObject (name) { tag = tag };
		fighter.transform.position = new Vector3 (0, 0, z);
		fighter.AddComponent<Animation> ();
		fighter.AddComponent<Collider> ();
		return fighter;
	}

	static void LevelSelection ()
	{
		new GameObject ("LevelsMenu").AddComponent<ScriptPart::LevelsMenuScript> ();
		new GameObject ("ProgressBar").AddComponent<Renderer> ();
	}

	static GameObject Inactive (string name)
	{
		var inactive = new GameObject (name);
		inactive.SetActive (false);
		return inactive;
	}

	static bool Command (string[] words)
	{
		switch (words.FirstOrDefault ()) {
		case "tap" when words.Length == 3:
			Engine.Touch (int.Parse (words[1]), int.Parse (words[2]), true);
			Engine.Frame ();
			return true;
		case "hold" when words.Length == 4:
			for (int n = int.Parse (words[3]); n > 0; n--) {
				Engine.Touch (int.Parse (words[1]), int.Parse (words[2]), false);
				Engine.Frame ();
			}
			return true;
		case "key" when words.Length <= 3 && Enum.TryParse (words[1], out KeyCode key) && Enum.IsDefined (key):
			for (int n = 0; n < (words.Length == 3 ? int.Parse (words[2]) : 1); n++) {
				Engine.Key (key, n == 0);
				Engine.Frame ();
			}
			return true;
		case "frames" when words.Length == 2:
			for (int n = int.Parse (words[1]); n > 0; n--)
				Engine.Frame ();
			return true;
		case "hit" when words.Length == 3:
			var collider = GameObject.Find (words[2])?.GetComponent<Collider> ();
			var struck = GameObject.Find (words[1]);
			if (collider == null || struck == null)
				return false;
			struck.SendMessage ("OnTriggerEnter", collider);
			Engine.Frame ();
			return true;
		case "call" when words.Length == 3 || words.Length == 4:
			return Call (words);
		case "scene" when words.Length == 1:
			Console.WriteLine ("scene " + Application.loadedLevel + " " + Engine.SceneName + ", timeScale " + Time.timeScale);
			foreach (var o in Engine.Objects)
				Console.WriteLine (("  " + o.name + (o.activeSelf ? " active " : " inactive ") + o.transform.position + " scale " + o.transform.localScale + " " + o.GetComponent<Animation> ()?.playing).TrimEnd ());
			return true;
		}
		return false;
	}

	/// <summary>
	/// A UI button's onClick: calls the public method of a script on the object; an IEnumerator
	/// that it returns starts as a coroutine.
	/// </summary>
	static bool Call (string[] words)
	{
		var script = GameObject.Find (words[1])?.GetComponents<MonoBehaviour> ().FirstOrDefault (s => s.GetType ().GetMethod (words[2]) != null);
		if (script == null)
			return false;
		var args = words.Skip (3).Select (w => (object) int.Parse (w)).ToArray ();
		if (Engine.Send (script, words[2], args) is IEnumerator routine)
			script.StartCoroutine (routine);
		Engine.Frame ();
		return true;
	}
}
