// A plain stand-in for the Unity engine, with only the members that the scripts, the example and the tests
// call. It draws, moves and plays nothing; the host runs the frames with PlayerLoop.Step and builds each
// scene through SceneManager.builder, as there are no scene files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal static readonly HashSet<Object> kept = new HashSet<Object> ();

		public static void Destroy (Object obj, float t = 0)
		{
			// Unity destroys at the end of the frame; here a zero delay takes the object out of
			// the scene list at once, and passing a component removes nothing, where Unity would
			// destroy that component.
			if (t > 0)
				PlayerLoop.Add (null, t, 0, () => Destroy (obj));
			else
				scene.Remove (obj as GameObject);
		}

		public static void DontDestroyOnLoad (Object target) => kept.Add (target);

		// The copy's public fields that point at the original's own object or components point at the copy's.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject (original.name + "(Clone)") { tag = original.tag };
			var map = new Dictionary<object, object> { [original] = copy };
			foreach (var c in original.components)
				map[c] = c is Transform ? copy.transform : copy.AddComponent (c.GetType ());
			foreach (var c in original.components)
				foreach (var f in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
				{
					var v = f.GetValue (c);
					f.SetValue (map[c], v != null && map.TryGetValue (v, out var m) ? m : v);
				}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public void SetActive (bool value) => activeSelf = value;
		public T AddComponent<T> () where T : Component => (T) AddComponent (typeof (T));

		public Component AddComponent (Type componentType)
		{
			var c = (Component) Activator.CreateInstance (componentType);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () => (T) (object) GetComponent (typeof (T));
		public Component GetComponent (Type type) => components.FirstOrDefault (type.IsInstanceOfType);

		public void SendMessage (string methodName, params object[] args)
		{
			foreach (var c in components.ToList ())
				c.Call (methodName, args);
		}

		/// <summary>
		/// A tag that is not defined gives an empty array here, where Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) => scene.Where (g => g.activeSelf && g.tag == tag).ToArray ();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		// Calls a method of this component by name, private too, as the engine does; missing arguments are null.
		internal void Call (string methodName, params object[] args)
		{
			var m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			var a = new object[m.GetParameters ().Length];
			Array.Copy (args, a, Math.Min (a.Length, args.Length));
			m.Invoke (this, a);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public void Invoke (string methodName, float time) => PlayerLoop.Add (this, time, 0, () => Call (methodName));
		public void InvokeRepeating (string methodName, float time, float repeatRate) => PlayerLoop.Add (this, time, repeatRate, () => Call (methodName));

		// Runs the routine through at once.
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			// Unity resumes a coroutine over later frames; this stub runs every step of it before
			// returning.
			while (routine.MoveNext ())
			{ }
			return new Coroutine ();
		}
	}

	public class Coroutine { }

	public static class PlayerLoop
	{
		class Timer { public float due, repeat; public MonoBehaviour owner; public Action run; }
		static readonly List<Timer> timers = new List<Timer> ();

		internal static void Add (MonoBehaviour owner, float delay, float repeat, Action run) =>
			timers.Add (new Timer { due = Time.time + delay, repeat = repeat, owner = owner, run = run });

		// One frame: starts the behaviours of active objects, moves time on, then runs what has come due.
		public static void Step (float seconds)
		{
			// Unlike Unity, only Start is ever called, and only on objects whose own flag is
			// active; Awake, OnEnable and Update never run.
			foreach (var b in Object.scene.Where (g => g.activeSelf).SelectMany (g => g.components.OfType<MonoBehaviour> ()).Where (b => !b.started).ToList ())
			{
				b.started = true;
				b.Call ("Start");
			}
			Time.time += seconds * Time.timeScale;
			for (Timer t; (t = timers.Where (x => x.due <= Time.time).OrderBy (x => x.due).FirstOrDefault ()) != null;)
			{
				bool alive = t.owner == null || Object.scene.Contains (t.owner.gameObject);
				if (alive && t.repeat > 0)
					t.due += t.repeat;
				else
					timers.Remove (t);
				if (alive)
					t.run ();
			}
		}
	}

	public static class Time
	{
		public static float time;
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, int> ints;

		static Dictionary<string, int> Ints => ints ??= File.Exists (path)
			? File.ReadAllLines (path).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1]))
			: new Dictionary<string, int> ();

		public static int GetInt (string key) => Ints.TryGetValue (key, out var v) ? v : 0;
		public static void SetInt (string key, int value) => Ints[key] = value;
		public static void Save () => File.WriteAllLines (path, Ints.Select (p => p.Key + "=" + p.Value));
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public override string ToString () => $"({x}, {y})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator - (Vector3 v) => new Vector3 (-v.x, -v.y, -v.z);
		public override string ToString () => $"({x}, {y}, {z})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity => new Quaternion { w = 1 };
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) => bools[name] = value;
		public bool GetBool (string name) => bools.TryGetValue (name, out var v) && v;
	}

	public class NavMeshAgent : Component
	{
		public Vector3 destination;
		public bool SetDestination (Vector3 target) { destination = target; return true; }
	}

	public class AudioSource : Component { public bool mute; }
	public class AudioClip : Object { }
	public class Collider : Component { }
	public class MeshCollider : Collider { public Mesh sharedMesh; }
	public class MeshFilter : Component { public Mesh mesh; }

	public class Mesh : Object
	{
		public Vector3[] normals;
		readonly List<int[]> triangles = new List<int[]> ();
		public int subMeshCount => triangles.Count;
		public int[] GetTriangles (int submesh) => (int[]) triangles[submesh].Clone ();

		// Setting the sub-mesh just past the last one adds it.
		public void SetTriangles (int[] triangles, int submesh)
		{
			if (submesh == this.triangles.Count)
				this.triangles.Add (triangles);
			else
				this.triangles[submesh] = triangles;
		}
	}

	public class Shader : Object { }
	public class RenderTexture : Object { public Material material; }

	public class Material : Object
	{
		public Shader shader;
		public readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		public Material (Shader shader) { this.shader = shader; }
		public void SetFloat (string name, float value) => values[name] = value;
		public void SetVector (string name, Vector2 value) => values[name] = value;
	}

	public static class Graphics
	{
		// Draws nothing: the destination records the material that it went through.
		public static void Blit (RenderTexture source, RenderTexture dest, Material mat) => dest.material = mat;
	}

	public class RequireComponent : Attribute { public RequireComponent (Type requiredComponent) { } }
	public class ExecuteInEditMode : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static Action<int> builder;

		// Clears the scene, but for what DontDestroyOnLoad kept, and builds scene sceneBuildIndex.
		public static void LoadScene (int sceneBuildIndex)
		{
			// Unity finishes LoadScene on the next frame; here the old objects are dropped and the
			// new scene is built before the call returns.
			Object.scene.RemoveAll (g => !Object.kept.Contains (g));
			builder (sceneBuildIndex);
		}
	}
}
