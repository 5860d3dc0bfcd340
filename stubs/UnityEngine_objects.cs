// Stand-in for the Unity engine (not rebuilt): objects, components, transforms and the frame
// loop that the game's scripts run in. Only what the scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int next_id;
		internal readonly int id = next_id++;
		internal bool destroyed;
		string object_name = "";

		public virtual string name { get { return object_name; } set { object_name = value; } }

		/// <summary>
		/// Only this conversion treats a destroyed object as false. == and != are not overloaded
		/// here, so a destroyed object still compares unequal to null, unlike Unity, where it
		/// equals null.
		/// </summary>
		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		public static GameObject Instantiate (GameObject original)
		{
			return Host.copy (original);
		}

		/// <summary>Gone at the end of the frame, with its children.</summary>
		public static void Destroy (Object o)
		{
			// Destroying a component here removes its whole GameObject, unlike Unity, where
			// Destroy on a component removes only that component.
			Host.to_destroy.Add (o as GameObject ?? ((Component)o).gameObject);
		}

		/// <summary>The enabled components of type T on active objects of the loaded scene.</summary>
		public static T[] FindObjectsOfType<T> () where T : Component
		{
			return Host.components.OfType<T> ().Where (c => c.gameObject.activeInHierarchy && (!(c is Behaviour) || (c as Behaviour).enabled)).ToArray ();
		}

		internal Object clone ()
		{
			return (Object)MemberwiseClone ();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active_self = true;
		internal bool asset;
		internal readonly List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			add (transform);
			Host.objects.Add (this);
		}

		public bool activeSelf { get { return active_self; } }

		public bool activeInHierarchy {
			get { return active_self && !destroyed && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active_self = value;
			// No OnEnable or OnDisable is ever sent in this stub, unlike Unity, which sends them
			// when an object is activated or deactivated; only a first Awake happens here.
			if (!was && activeInHierarchy)
				Host.awake_active ();
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component c in components)
				if (c is T)
					return c as T;
			return null;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			add (c);
			if (activeInHierarchy && !Host.building)
				Host.awake_active ();
			return c;
		}

		internal void add (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			Host.components.Add (c);
		}

		public static GameObject Find (string name)
		{
			return Host.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Host.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}

		/// <summary>Calls the method on every component of this object and its active children.</summary>
		public void BroadcastMessage (string method)
		{
			if (!activeInHierarchy)
				return;
			foreach (Component c in components.ToArray ())
				Host.send (c, method);
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.BroadcastMessage (method);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}

		/// <summary>Gives a copy made by Instantiate its own copies of what it must not share.</summary>
		internal virtual void copied () { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke (string method, float time)
		{
			Host.invokes.Add (new Host.Call { target = this, method = method, due = Time.time + time });
		}

		public void CancelInvoke (string method)
		{
			Host.invokes.RemoveAll (c => c.target == this && c.method == method);
		}

		public static void print (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class Transform : Component
	{
		Transform parent_transform;
		internal readonly List<Transform> children = new List<Transform> ();
		Vector3 local_euler;
		public Vector3 localPosition;

		public Transform parent {
			get { return parent_transform; }
			// Setting parent here keeps localPosition and the local angles, so the world position
			// changes, unlike Unity, where assigning parent keeps the world position.
			set {
				if (parent_transform != null)
					parent_transform.children.Remove (this);
				parent_transform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		/// <summary>Finds a descendant by a path of child names, such as "a/b/c".</summary>
		public Transform FindChild (string path)
		{
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				t = t.children.FirstOrDefault (c => c.name == part);
				if (t == null)
					return null;
			}
			return t;
		}

		public Vector3 localEulerAngles {
			get { return local_euler; }
			set { local_euler = Quaternion.wrap (value); }
		}

		internal Quaternion rotation {
			get { return parent == null ? Quaternion.Euler (local_euler) : parent.rotation * Quaternion.Euler (local_euler); }
		}

		public Vector3 eulerAngles {
			get { return rotation.euler (); }
			set { localEulerAngles = parent == null ? value : (parent.rotation.inverse () * Quaternion.Euler (value)).euler (); }
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : parent.rotation.inverse () * (value - parent.position); }
		}

		public void Rotate (float x, float y, float z)
		{
			localEulerAngles = (Quaternion.Euler (local_euler) * Quaternion.Euler (new Vector3 (x, y, z))).euler ();
		}

		public void LookAt (Transform target)
		{
			LookAt (target.position);
		}

		public void LookAt (Vector3 point)
		{
			Vector3 d = point - position;
			float flat = (float)Math.Sqrt (d.x * d.x + d.z * d.z);
			if (d.magnitude > 0)
				eulerAngles = new Vector3 ((float)(-Math.Atan2 (d.y, flat) * 180 / Math.PI), (float)(Math.Atan2 (d.x, d.z) * 180 / Math.PI), 0);
		}
	}

	/// <summary>
	/// The host's side of the engine: scenes, the frame loop, messages by name, Invoke, triggers,
	/// Instantiate and Destroy. The example and the tests drive it.
	/// </summary>
	public static class Host
	{
		internal class Call
		{
			public MonoBehaviour target;
			public string method;
			public float due;
		}

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Component> components = new List<Component> ();
		internal static List<Call> invokes = new List<Call> ();
		internal static List<GameObject> to_destroy = new List<GameObject> ();
		internal static bool building;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly HashSet<(int, int)> touching = new HashSet<(int, int)> ();
		static readonly Dictionary<(Type, string), System.Reflection.MethodInfo> methods = new Dictionary<(Type, string), System.Reflection.MethodInfo> ();
		internal static string scene_to_load;
		internal static HashSet<KeyCode> keys_down = new HashSet<KeyCode> ();

		public static string scene { get; private set; }
		public static bool quit;

		public static void add_scene (string name, Action build)
		{
			scenes [name] = build;
		}

		public static bool has_scene (string name)
		{
			return scenes.ContainsKey (name);
		}

		/// <summary>Marks an object built in a scene as a prefab: kept out of the scene until instantiated.</summary>
		public static GameObject prefab (GameObject o)
		{
			o.asset = true;
			return o;
		}

		/// <summary>The back key or another key, down for the next frame.</summary>
		public static void key_down (KeyCode key)
		{
			keys_down.Add (key);
		}

		/// <summary>Unloads the scene, runs the named scene's builder, then wakes its active components.</summary>
		public static void load (string name)
		{
			foreach (Object o in objects.Concat<Object> (components))
				o.destroyed = true;
			objects.Clear ();
			components.Clear ();
			invokes.Clear ();
			touching.Clear ();
			to_destroy.Clear ();
			scene = name;
			building = true;
			scenes [name] ();
			building = false;
			awake_active ();
		}

		public static void wait (float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f && !quit; t += 1 / 60f)
				frame ();
		}

		/// <summary>One frame of 1/60 s of real time.</summary>
		public static void frame ()
		{
			// Every frame here lasts exactly 1/60 s, unlike Unity, where deltaTime follows the
			// measured frame time.
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += 1 / 60f;
			List<Behaviour> live = components.OfType<Behaviour> ().Where (runs).ToList ();
			foreach (MonoBehaviour m in live.OfType<MonoBehaviour> ())
				if (!m.started && runs (m)) {
					m.started = true;
					send (m, "Start");
				}
			triggers ();
			foreach (Behaviour b in live)
				if (runs (b))
					send (b, "Update");
			foreach (Call c in invokes.Where (c => c.due <= Time.time).OrderBy (c => c.due).ToList ()) {
				invokes.Remove (c);
				if (c.target)
					send (c.target, c.method);
			}
			foreach (Behaviour b in live)
				if (runs (b))
					send (b, "LateUpdate");
			keys_down.Clear ();
			Input.touches = new Touch[0];
			foreach (GameObject o in to_destroy)
				destroy (o);
			to_destroy.Clear ();
			if (scene_to_load != null) {
				string name = scene_to_load;
				scene_to_load = null;
				load (name);
			}
		}

		static bool runs (Behaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		static void destroy (GameObject o)
		{
			foreach (Transform child in o.transform.children.ToArray ())
				destroy (child.gameObject);
			o.destroyed = true;
			o.transform.parent = null;
			objects.Remove (o);
			foreach (Component c in o.components) {
				c.destroyed = true;
				components.Remove (c);
			}
		}

		internal static void awake_active ()
		{
			if (building)
				return;
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour> ().ToList ())
				if (!m.awoken && m.gameObject.activeInHierarchy) {
					m.awoken = true;
					send (m, "Awake");
				}
		}

		/// <summary>Calls a method by name, private ones and those of base classes too; an exception is printed.</summary>
		internal static void send (Component c, string method, object arg = null)
		{
			System.Reflection.MethodInfo m;
			(Type, string) key = (c.GetType (), method);
			if (!methods.TryGetValue (key, out m)) {
				for (Type t = c.GetType (); m == null && t != null; t = t.BaseType)
					m = t.GetMethods (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly)
						.FirstOrDefault (x => x.Name == method && x.GetParameters ().Length == (arg == null ? 0 : 1));
				methods [key] = m;
			}
			if (m == null)
				return;
			try {
				m.Invoke (c, arg == null ? null : new [] { arg });
			} catch (System.Reflection.TargetInvocationException e) {
				Console.WriteLine ("error in " + c.GetType ().Name + "." + method + ": " + e.InnerException);
			}
		}

		/// <summary>OnTriggerEnter to both objects when two boxes, one a trigger, begin to overlap.</summary>
		static void triggers ()
		{
			// Unlike Unity, no Rigidbody is needed here, and only OnTriggerEnter is sent; Unity
			// also sends OnTriggerStay and OnTriggerExit.
			List<BoxCollider> boxes = components.OfType<BoxCollider> ().Where (b => b.gameObject.activeInHierarchy).ToList ();
			var now = new HashSet<(int, int)> ();
			foreach (BoxCollider a in boxes.Where (b => b.isTrigger))
				foreach (BoxCollider b in boxes)
					if (a != b && a.overlaps (b)) {
						var key = (Math.Min (a.id, b.id), Math.Max (a.id, b.id));
						if (now.Add (key) && !touching.Contains (key)) {
							foreach (Component c in a.gameObject.components.ToArray ())
								send (c, "OnTriggerEnter", b);
							foreach (Component c in b.gameObject.components.ToArray ())
								send (c, "OnTriggerEnter", a);
						}
					}
			touching.Clear ();
			touching.UnionWith (now);
		}

		/// <summary>Instantiate: copies the tree, pointing references inside it at the copies.</summary>
		internal static GameObject copy (GameObject original)
		{
			var map = new Dictionary<Object, Object> ();
			GameObject root = copy_tree (original, null, map);
			root.name = original.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component> ().ToList ())
				for (Type t = c.GetType (); t != null; t = t.BaseType)
					foreach (var f in t.GetFields (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly)) {
						Object o = f.GetValue (c) as Object;
						if (o != null && map.ContainsKey (o))
							f.SetValue (c, map [o]);
						else if (f.GetValue (c) is Object[] array && array.Any (e => e != null && map.ContainsKey (e))) {
							var a = (Object[])array.Clone ();
							for (int i = 0; i < a.Length; i++)
								if (a [i] != null && map.ContainsKey (a [i]))
									a [i] = map [a [i]];
							f.SetValue (c, a);
						}
					}
			awake_active ();
			return root;
		}

		static GameObject copy_tree (GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var o = new GameObject (original.name) { tag = original.tag, active_self = original.active_self };
			map [original] = o;
			map [original.transform] = o.transform;
			o.transform.parent = parent;
			o.transform.localPosition = original.transform.localPosition;
			o.transform.localEulerAngles = original.transform.localEulerAngles;
			foreach (Component c in original.components.Skip (1)) {
				var copy = (Component)c.clone ();
				if (copy is MonoBehaviour)
					((MonoBehaviour)copy).awoken = ((MonoBehaviour)copy).started = false;
				copy.copied ();
				o.add (copy);
				map [c] = copy;
			}
			foreach (Transform child in original.transform.children)
				copy_tree (child.gameObject, o.transform, map);
			return o;
		}
	}
}
