// Stand-in for Unity's objects and components that the scripts call (UnityEngine: Object,
// GameObject, Component, MonoBehaviour, Transform, Animation, AudioSource, ...). There is no
// renderer, audio or physics: the components keep the values the scripts give them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// The components of type T on the loaded scene's active objects.
		/// </summary>
		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return Engine.Components ().OfType<T> ().ToArray ();
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		/// <summary>
		/// The new object belongs to the scene being loaded.
		/// </summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T) AddComponent (typeof (T));
		}

		/// <summary>
		/// Each public GUIStyle field gets a fresh GUIStyle, as Unity's serializer gives one.
		/// </summary>
		public Component AddComponent (Type type)
		{
			var component = (Component) Activator.CreateInstance (type);
			component.gameObject = this;
			foreach (var field in type.GetFields ())
				if (field.FieldType == typeof (GUIStyle))
					field.SetValue (component, new GUIStyle ());
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return (T) (object) GetComponent (typeof (T));
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (type.IsInstanceOfType);
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		/// <summary>
		/// Calls the method on every script of this object, as a message.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (var script in GetComponents<MonoBehaviour> ())
				Engine.Send (script, methodName, value);
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.activeSelf && o.name == name);
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public Component GetComponent (Type type)
		{
			return gameObject.GetComponent (type);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print (object message)
		{
			Console.WriteLine (message);
		}

		/// <summary>
		/// Calls the named method after time seconds, then every repeatRate seconds, on scaled time.
		/// </summary>
		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			StartCoroutine (Engine.Repeat (this, methodName, time, repeatRate));
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Run (routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		/// <summary>
		/// No object is rotated, so local and world axes are the same.
		/// </summary>
		public void Translate (Vector3 translation)
		{
			position = position + translation;
		}
	}

	public class Collider : Component
	{
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float> ();

		public void SetFloat (string name, float value)
		{
			floats[name] = value;
		}

		public float GetFloat (string name)
		{
			floats.TryGetValue (name, out float value);
			return value;
		}
	}

	public class Animation : Behaviour
	{
		/// <summary>
		/// The clip playing now.
		/// </summary>
		public string playing;

		public void Play (string animation)
		{
			if (playing != animation)
				Console.WriteLine (gameObject.name + " plays " + animation);
			playing = animation;
		}

		public void Play (string animation, PlayMode mode)
		{
			Play (animation);
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		/// <summary>
		/// A "One shot audio" object plays the clip. With no audio here it never ends, as while the
		/// listener is paused.
		/// </summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			var oneShot = new GameObject ("One shot audio");
			oneShot.transform.position = position;
			oneShot.AddComponent<AudioSource> ().Play ();
		}
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Font : Object
	{
	}

	public class GUISkin : Object
	{
	}

	public class GUITexture : Behaviour
	{
	}
}
