// Stand-in for the Unity engine (not rebuilt): input, PlayerPrefs, Application, sound, animation,
// rendering, colliders, UI and the Java bridge, as the game's scripts use them. Nothing is drawn;
// what a player would hear or see from the host is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Keys and touches that the host feeds for one frame.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];

		public static Touch GetTouch (int index)
		{
			return touches [index];
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return Host.keys_down.Contains (key);
		}
	}

	/// <summary>Kept in memory; once file is set, loaded from and saved to that file.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int> ();
		static string path;

		public static string file {
			get { return path; }
			set {
				path = value;
				values = File.Exists (value) ? File.ReadAllLines (value).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1])) : new Dictionary<string, int> ();
			}
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			int v;
			return values.TryGetValue (key, out v) ? v : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
			if (path != null)
				File.WriteAllLines (path, values.Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}

		public static IEnumerable<KeyValuePair<string, int>> all { get { return values.OrderBy (p => p.Key); } }
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Host.scene; } }

		/// <summary>At the end of the frame; an unknown scene is refused.</summary>
		public static void LoadLevel (string name)
		{
			if (Host.has_scene (name))
				Host.scene_to_load = name;
			else
				Console.WriteLine ("error: scene '" + name + "' is not in the build");
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open: " + url);
		}

		public static void Quit ()
		{
			Host.quit = true;
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Texture : Object { }

	public class Sprite : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class Renderer : Component
	{
		public Material material = new Material ();

		internal override void copied ()
		{
			material = new Material { mainTexture = material.mainTexture };
		}
	}

	public class Light : Behaviour { }

	public class GUITexture : Behaviour
	{
		public Color color;
	}

	public class RectTransform : Component
	{
		public Vector2 anchoredPosition;
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);
		public bool isTrigger;

		/// <summary>Whether the world boxes (rotated, then boxed on the axes) overlap.</summary>
		internal bool overlaps (BoxCollider other)
		{
			Vector3 a = transform.position + transform.rotation * center, ea = extent ();
			Vector3 b = other.transform.position + other.transform.rotation * other.center, eb = other.extent ();
			return Math.Abs (a.x - b.x) < ea.x + eb.x && Math.Abs (a.y - b.y) < ea.y + eb.y && Math.Abs (a.z - b.z) < ea.z + eb.z;
		}

		Vector3 extent ()
		{
			Quaternion r = transform.rotation;
			Vector3 x = r * new Vector3 (size.x / 2, 0, 0), y = r * new Vector3 (0, size.y / 2, 0), z = r * new Vector3 (0, 0, size.z / 2);
			return new Vector3 (Math.Abs (x.x) + Math.Abs (y.x) + Math.Abs (z.x), Math.Abs (x.y) + Math.Abs (y.y) + Math.Abs (z.y), Math.Abs (x.z) + Math.Abs (y.z) + Math.Abs (z.z));
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>The first camera on an active object tagged "MainCamera".</summary>
		public static Camera main { get { return FindObjectsOfType<Camera> ().FirstOrDefault (c => c.tag == "MainCamera"); } }

		/// <summary>The point in the camera's own axes; there is no screen.</summary>
		public Vector3 WorldToScreenPoint (Vector3 point)
		{
			return transform.rotation.inverse () * (point - transform.position);
		}
	}

	/// <summary>Plays clips for their length; Play prints the clip's name while the listener is not muted.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		float started_at;
		bool playing;

		public bool isPlaying { get { return playing && clip != null && Time.realtimeSinceStartup < started_at + clip.length; } }

		public void Play ()
		{
			if (!enabled || clip == null)
				return;
			playing = true;
			started_at = Time.realtimeSinceStartup;
			if (AudioListener.volume > 0)
				Console.WriteLine ("sound: " + clip.name);
		}

		public void Stop ()
		{
			playing = false;
		}
	}

	public class AnimationState
	{
		public string name;
		public float length;
		public float speed = 1;
		public float time;
		internal bool enabled;

		public float normalizedTime { get { return time / length; } set { time = value * length; } }
	}

	/// <summary>Clips with the lengths the scene gives, in the order added; one plays at a time.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState> ();

		public AnimationState this [string name] { get { return states.First (s => s.name == name); } }

		public void AddClip (string name, float length)
		{
			states.Add (new AnimationState { name = name, length = length });
		}

		public bool Play (string name)
		{
			foreach (AnimationState s in states)
				s.enabled = s.name == name;
			return true;
		}

		public bool IsPlaying (string name)
		{
			return states.Any (s => s.enabled && s.name == name);
		}

		public IEnumerator GetEnumerator ()
		{
			return states.GetEnumerator ();
		}

		void Update ()
		{
			foreach (AnimationState s in states.Where (s => s.enabled)) {
				s.time += s.speed * Time.deltaTime;
				if (s.time > s.length || s.time < 0) {
					s.enabled = false;
					s.time = 0;
				}
			}
		}

		internal override void copied ()
		{
			states = states.Select (s => new AnimationState { name = s.name, length = s.length, speed = s.speed }).ToList ();
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}

	/// <summary>Forwards calls by method name to the stand-in class named like the Java class.</summary>
	public class AndroidJavaObject
	{
		readonly object target;

		public AndroidJavaObject (string className)
		{
			target = Activator.CreateInstance (typeof (AndroidJavaObject).Assembly.GetType (className, true));
		}

		public void Call (string method, params object[] args)
		{
			Call<object> (method, args);
		}

		public T Call<T> (string method, params object[] args)
		{
			return (T)target.GetType ().GetMethod (method).Invoke (target, args);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public enum Type { Simple, Filled }

		public Type type;
		public float fillAmount = 1;
		public Sprite sprite;
		public Color color = new Color (1, 1, 1);
	}

	/// <summary>onClick is what the scene wires to the button; the host presses it.</summary>
	public class Button : Behaviour
	{
		public Action onClick;
	}
}
