// Stand-in for Unity's static services that the scripts call (UnityEngine: Time, Screen, Input, GUI,
// Application, PlayerPrefs, Resources, Handheld, ...). The host feeds the input through Engine;
// nothing is drawn and no asset exists.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>
		/// Engine.Step times timeScale, set at the start of each frame.
		/// </summary>
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get { return 800; } }

		public static int height { get { return 480; } }

		public static ScreenOrientation orientation;
	}

	public struct Touch
	{
		/// <summary>
		/// Pixels from the bottom-left of the screen.
		/// </summary>
		public Vector2 position;
	}

	public static class Input
	{
		internal static Touch[] current = new Touch[0];
		internal static bool released;
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode> (), down = new HashSet<KeyCode> ();

		public static Touch[] touches { get { return current; } }

		public static int touchCount { get { return current.Length; } }

		public static Touch GetTouch (int index)
		{
			return current[index];
		}

		public static bool GetKey (KeyCode key)
		{
			return held.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return down.Contains (key);
		}

		/// <summary>
		/// "Horizontal" is 1 with the right arrow held and -1 with the left arrow held.
		/// </summary>
		public static float GetAxis (string axisName)
		{
			if (axisName != "Horizontal")
				return 0;
			return (GetKey (KeyCode.RightArrow) ? 1 : 0) - (GetKey (KeyCode.LeftArrow) ? 1 : 0);
		}

		internal static void Clear ()
		{
			current = new Touch[0];
			released = false;
			held.Clear ();
			down.Clear ();
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState (), hover = new GUIStyleState (), active = new GUIStyleState ();
		public int fontSize;
		public TextAnchor alignment;
		public Font font;
	}

	/// <summary>
	/// Nothing is drawn. A button answers to the touches of the frame, in GUI coordinates from the
	/// top-left.
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin;

		/// <summary>
		/// True in the frame a touch is released inside position.
		/// </summary>
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			return Input.released && Touched (position);
		}

		/// <summary>
		/// True while a touch is inside position.
		/// </summary>
		public static bool RepeatButton (Rect position, string text, GUIStyle style)
		{
			return Touched (position);
		}

		public static void DrawTexture (Rect position, Texture image)
		{
		}

		static bool Touched (Rect position)
		{
			return Input.touches.Any (t => position.Contains (new Vector2 (t.position.x, Screen.height - t.position.y)));
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel (string name)
		{
			Engine.Request (Engine.Find (name), name);
		}

		public static void LoadLevel (int index)
		{
			Engine.Request (index, index);
		}

		public static AsyncOperation LoadLevelAsync (int index)
		{
			return Engine.RequestAsync (index);
		}

		public static void Quit ()
		{
			Engine.quit = true;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL " + url);
		}
	}

	public class AsyncOperation
	{
		internal int level;

		public bool isDone { get; internal set; }

		public float progress { get; internal set; }
	}

	/// <summary>
	/// An in-memory store: it lasts as long as the program runs.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			values.TryGetValue (key, out int value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			values[key] = value;
		}

		public static void Save ()
		{
		}
	}

	/// <summary>
	/// The game's art is not here, so every path is a missing asset.
	/// </summary>
	public static class Resources
	{
		public static Object Load (string path)
		{
			return null;
		}
	}

	public static class Handheld
	{
		public static AndroidActivityIndicatorStyle activityIndicatorStyle;
		public static bool activityIndicator;

		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style)
		{
			activityIndicatorStyle = style;
		}

		public static void StartActivityIndicator ()
		{
			activityIndicator = true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
