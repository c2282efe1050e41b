// Stand-in for the Unity engine's scripting API (UnityEngine), the host that is not rebuilt here:
// only the members that the scripts and the example call, doing their plain work.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// Only the name, tag, position and rotation are carried over. Unlike Unity, which
			// clones the whole object with its components and children, this copy gets no
			// components and no children.
			var copy = new GameObject(original.name + "(Clone)");
			copy.tag = original.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// The object leaves the scene at the end of the frame.
		public static void Destroy(GameObject target)
		{
			Engine.Destroyed.Add(target);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awake;
		internal bool started;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.Invokes.Add((this, methodName, Engine.Now + time));
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		// As in the engine, a RectTransform among the types takes the place of the plain Transform.
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = (Transform)Attach(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
			foreach (var type in types.Where(t => t != typeof(RectTransform)))
			{
				AddComponent(type);
			}
			Engine.Objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name)
		{
			// Matches the whole name only, unlike Unity, which also accepts a hierarchy path such
			// as "Parent/Child".
			return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public void SetActive(bool value)
		{
			var was = activeInHierarchy;
			activeSelf = value;
			if (!Engine.Loading && was != activeInHierarchy)
			{
				Engine.Activate(this, value);
			}
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			return Attach((Component)Activator.CreateInstance(type));
		}

		private Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Transform : Component
	{
		private readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform root
		{
			get { return parent == null ? this : parent.root; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class RectTransform : Transform
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component
	{
	}

	// What the physics engine hands to OnCollisionEnter: the struck object's Rigidbody holder and the
	// collider that was touched.
	public class Collision
	{
		public Transform transform;
		public Collider collider;
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}
	}

	public struct Quaternion
	{
	}

	public struct Color
	{
		public float a;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	// Kept in a plain text file, one key=value a line, at $PLAYERPREFS_FILE, else PlayerPrefs.txt.
	public static class PlayerPrefs
	{
		private static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; }
		}

		private static Dictionary<string, int> Read()
		{
			if (!File.Exists(FilePath))
			{
				return new Dictionary<string, int>();
			}
			return File.ReadAllLines(FilePath).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}

		public static int GetInt(string key)
		{
			return Read().TryGetValue(key, out var value) ? value : 0;
		}

		public static bool HasKey(string key)
		{
			return Read().ContainsKey(key);
		}

		public static void SetInt(string key, int value)
		{
			var all = Read();
			all[key] = value;
			File.WriteAllLines(FilePath, all.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			// Writes to standard output with an "Error: " prefix, where Unity sends the message to
			// its log as an error.
			Console.WriteLine("Error: " + message);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			// No sound is played, unlike Unity: the clip's name is written to the console,
			// whatever AudioListener.volume is.
			Console.WriteLine("Playing " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Application
	{
		// Set by Quit; the host ends when it sees it.
		public static bool quitRequested;

		public static void Quit()
		{
			quitRequested = true;
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The scene loads at the end of the frame.
		public static void LoadScene(int sceneBuildIndex)
		{
			Engine.Requested = sceneBuildIndex;
		}
	}
}
