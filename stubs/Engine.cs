// Stand-in for the Unity player that hosts the scripts: the build list of scenes, the loaded scene's
// objects, and the frame loop that calls each script's messages by name, as Unity does. The host
// program fills the build list and feeds each frame's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Seconds in one frame at timeScale 1.
		/// </summary>
		public const float Step = 0.02f;
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static float time;
		static int frame, pending;
		static AsyncOperation loading;

		class Routine
		{
			public IEnumerator steps;
			public float until;
			public int frame;
		}

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		public static string SceneName { get { return scenes[Application.loadedLevel].Key; } }

		/// <summary>
		/// Empties the build list, the scene and the stored prefs, as a new run of the program.
		/// </summary>
		public static void Reset ()
		{
			scenes.Clear ();
			objects.Clear ();
			routines.Clear ();
			PlayerPrefs.values.Clear ();
			Input.Clear ();
			quit = false;
			time = 0;
			pending = -1;
			loading = null;
			Time.timeScale = 1;
			AudioListener.pause = false;
		}

		/// <summary>
		/// Adds a scene to the build list; build creates its objects when it loads.
		/// </summary>
		public static void AddScene (string name, Action build)
		{
			scenes.Add (new KeyValuePair<string, Action> (name, build));
		}

		/// <summary>
		/// Drops the old scene's objects and coroutines and builds the new one.
		/// </summary>
		public static void Load (int level)
		{
			objects.Clear ();
			routines.Clear ();
			pending = -1;
			loading = null;
			Application.loadedLevel = level;
			scenes[level].Value ();
		}

		internal static int Find (string name)
		{
			return scenes.FindIndex (s => s.Key == name);
		}

		/// <summary>
		/// The scene loads at the end of the frame; an unknown one prints an error and nothing changes.
		/// </summary>
		internal static bool Request (int level, object name)
		{
			if (level < 0 || level >= scenes.Count) {
				Console.WriteLine ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return false;
			}
			pending = level;
			return true;
		}

		/// <summary>
		/// The scene loads over four frames, a quarter of the progress each, then at the end of the
		/// last one.
		/// </summary>
		internal static AsyncOperation RequestAsync (int level)
		{
			if (!Request (level, level))
				return null;
			pending = -1;
			return loading = new AsyncOperation { level = level };
		}

		public static void Touch (float x, float y, bool released)
		{
			Input.current = new[] { new Touch { position = new Vector2 (x, Screen.height - y) } };
			Input.released = released;
		}

		public static void Key (KeyCode key, bool down)
		{
			Input.held.Add (key);
			if (down)
				Input.down.Add (key);
		}

		/// <summary>
		/// One frame: Awake and Start where due, FixedUpdate (not while time is stopped), Update,
		/// coroutines, LateUpdate and OnGUI; then the input is cleared and a requested scene loads.
		/// </summary>
		public static void Frame ()
		{
			frame++;
			Time.deltaTime = Step * Time.timeScale;
			time += Time.deltaTime;
			foreach (var script in Scripts ().Where (s => !s.awoken)) {
				script.awoken = true;
				Send (script, "Awake");
			}
			foreach (var script in Scripts ().Where (s => s.awoken && !s.started && s.enabled)) {
				script.started = true;
				Send (script, "Start");
			}
			if (Time.timeScale > 0)
				Broadcast ("FixedUpdate");
			Broadcast ("Update");
			foreach (var routine in routines.ToList ())
				if (routine.frame < frame && time + 0.0001f >= routine.until)
					Next (routine);
			Broadcast ("LateUpdate");
			Broadcast ("OnGUI");
			Input.Clear ();
			if (loading != null && (loading.progress += 0.25f) >= 1) {
				loading.isDone = true;
				pending = loading.level;
			}
			if (pending >= 0)
				Load (pending);
		}

		internal static IEnumerable<Component> Components ()
		{
			return objects.Where (o => o.activeSelf).SelectMany (o => o.components).ToList ();
		}

		static IEnumerable<MonoBehaviour> Scripts ()
		{
			return Components ().OfType<MonoBehaviour> ().ToList ();
		}

		static void Broadcast (string message)
		{
			foreach (var script in Scripts ())
				if (script.started && script.enabled && script.gameObject.activeSelf)
					Send (script, message);
		}

		/// <summary>
		/// Calls the script's method of that name, whatever its access; an exception is printed, as
		/// Unity logs it, and the game goes on.
		/// </summary>
		public static object Send (MonoBehaviour script, string message, params object[] args)
		{
			var method = script.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault (m => m.Name == message && m.GetParameters ().Length == args.Length);
			if (method == null)
				return null;
			try {
				return method.Invoke (script, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
				return null;
			}
		}

		/// <summary>
		/// Runs the coroutine to its first yield, then once a frame: null waits a frame and
		/// WaitForSeconds waits scaled time.
		/// </summary>
		internal static void Run (IEnumerator steps)
		{
			var routine = new Routine { steps = steps, frame = frame };
			routines.Add (routine);
			Next (routine);
		}

		static void Next (Routine routine)
		{
			bool more;
			try {
				more = routine.steps.MoveNext ();
			} catch (Exception e) {
				Console.WriteLine (e.GetType ().Name + ": " + e.Message);
				more = false;
			}
			var wait = more ? routine.steps.Current as WaitForSeconds : null;
			routine.until = time + (wait == null ? 0 : wait.seconds);
			if (!more)
				routines.Remove (routine);
		}

		internal static IEnumerator Repeat (MonoBehaviour owner, string methodName, float delay, float repeatRate)
		{
			yield return new WaitForSeconds (delay);
			while (true) {
				Send (owner, methodName);
				yield return new WaitForSeconds (repeatRate);
			}
		}
	}
}
