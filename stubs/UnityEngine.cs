// Stand-in for the Unity engine (namespace UnityEngine): a plain replacement with the members that the
// game's scripts call, so that they run outside Unity. It draws nothing and plays no sound. The host's
// hooks are EngineLoop (the frame loop, in fixed steps of game time) and SceneManager.Register.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		/// <summary>
		/// Unity makes a destroyed object compare equal to null, but no such == is defined here, so
		/// a reference to a destroyed object stays non-null and only this flag tells.
		/// </summary>
		internal bool destroyed;

		// Takes effect at the end of the frame step.
		public static void Destroy(Object obj)
		{
			EngineLoop.toDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((target as GameObject) ?? ((Component)target).gameObject).keptOnLoad = true;
		}

		// Active objects only; the array's element type is the type asked for.
		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = EngineLoop.objects.Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			Object[] result = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return result;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			EngineLoop.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
			EngineLoop.Awaken(this);
		}

		// Awake runs at once when the object is active, else when it is activated.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = Attach(new T());
			EngineLoop.Awaken(this);
			return component;
		}

		T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			component.createdFrame = Time.frameCount;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			// The name is matched whole here, while Unity's GameObject.Find reads a name
			// containing / as a path down the hierarchy.
			return EngineLoop.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return EngineLoop.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}

		public void SendMessage(string methodName)
		{
			if (!activeInHierarchy)
				return;
			// A method that no script has is skipped silently here, whereas Unity's SendMessage by
			// default logs an error when nothing receives it.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
				EngineLoop.Call(behaviour, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		internal int createdFrame;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Transform parent { get; private set; }
		readonly List<Transform> children = new List<Transform>();

		public Transform GetChild(int index)
		{
			return children[index];
		}

		// Direct children by name, inactive ones included.
		public Transform Find(string name)
		{
			// A name containing / is matched whole here, whereas Unity's Transform.Find follows it
			// as a path of children.
			return children.FirstOrDefault(child => child.gameObject.name == name);
		}

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}
	}

	/// <summary>
	/// Here it is a separate component beside the Transform, so anchoredPosition moves nothing; in
	/// Unity a RectTransform is the object's Transform.
	/// </summary>
	public class RectTransform : Component
	{
		public Vector2 anchoredPosition { get; set; }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time)
		{
			EngineLoop.Schedule(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineLoop.Schedule(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName)
		{
			EngineLoop.Cancel(this, methodName);
		}
	}

	public class Camera : Component
	{
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	// No sound device: the clips are only timed by the scripts themselves.
	public class AudioSource : Component
	{
		public float volume = 1f;
		public AudioClip clip;

		public void Play() { }

		public void Pause() { }

		public void PlayOneShot(AudioClip clip) { }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class TextAsset : Object
	{
		public string text { get; }

		public TextAsset(string text)
		{
			this.text = text;
		}
	}

	public class Sprite : Object { }

	public class HideInInspector : Attribute { }

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one => new Vector3(1f, 1f, 1f);
		public static Vector3 zero => new Vector3(0f, 0f, 0f);
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1f, 1f, 1f, 1f);
	}

	public static class Mathf
	{
		public static float Sqrt(float f)
		{
			return (float)Math.Sqrt(f);
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		// The upper bound is excluded.
		public static int Range(int minInclusive, int maxExclusive)
		{
			return generator.Next(minInclusive, maxExclusive);
		}

		public static float Range(float minInclusive, float maxInclusive)
		{
			// NextDouble never reaches 1, so the maximum is never returned here, whereas Unity's
			// float Range can return it.
			return minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		// The device's browser: the address is printed, nothing is opened.
		public static void OpenURL(string url)
		{
			Console.WriteLine("Open URL: " + url);
		}
	}

	// Kept in a file between runs, as Unity keeps them.
	public static class PlayerPrefs
	{
		const string file = "Library/PlayerPrefs.txt";

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Read().TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value.ToString();
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			// The file is written on every call here, whereas Unity keeps changes in memory until
			// PlayerPrefs.Save or the application quits.
			File.WriteAllLines(file, prefs.Select(pref => pref.Key + "=" + pref.Value));
		}

		static Dictionary<string, string> Read()
		{
			if (!File.Exists(file))
				return new Dictionary<string, string>();
			return File.ReadAllLines(file).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
		}
	}

	// A phone's screen.
	public static class Screen
	{
		/// <summary>
		/// These values are fixed here, where Unity reports the device's screen.
		/// </summary>
		public static int width => 1080;
		public static int height => 1920;
		public static float dpi => 420f;
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Time
	{
		public static int frameCount { get; internal set; }
		public static float time => (float)EngineLoop.now;
	}

	// The device's Java side, only as AdsManager.SetBannerSize reaches it: getMetrics fills the
	// display metrics from the screen's dpi.
	public class AndroidJavaObject
	{
		readonly Dictionary<string, object> fields = new Dictionary<string, object>();

		public AndroidJavaObject(string className, params object[] args) { }

		public T Get<T>(string fieldName)
		{
			return (T)fields[fieldName];
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return (T)(object)new AndroidJavaObject(methodName);
		}

		public void Call(string methodName, params object[] args)
		{
			if (methodName == "getMetrics")
			{
				AndroidJavaObject metrics = (AndroidJavaObject)args[0];
				metrics.fields["xdpi"] = Screen.dpi;
				metrics.fields["ydpi"] = Screen.dpi;
			}
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject(fieldName);
		}
	}

	/// <summary>
	/// The host's side of the engine: the frame loop, run in fixed steps of game time. Each step runs
	/// Start for components added on an earlier step, then Update, then the Invokes that are due, then
	/// the Destroys asked for during the step.
	/// </summary>
	public static class EngineLoop
	{
		public const float deltaTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static double now;

		class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float repeatRate;
			public int frame;
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--)
				Step();
		}

		public static void Step()
		{
			Time.frameCount++;
			now += deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.started && behaviour.createdFrame < Time.frameCount && Alive(behaviour))
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.started && Alive(behaviour))
					Call(behaviour, "Update");
			}
			foreach (Invocation invocation in invocations.ToArray())
			{
				while (invocations.Contains(invocation) && !invocation.target.destroyed
					&& invocation.frame < Time.frameCount && invocation.due <= now + 1e-6)
				{
					if (invocation.repeatRate > 0f)
						invocation.due += invocation.repeatRate;
					else
						invocations.Remove(invocation);
					Call(invocation.target, invocation.method);
				}
			}
			foreach (Object obj in toDestroy.ToArray())
				Remove(obj);
			toDestroy.Clear();
			invocations.RemoveAll(invocation => invocation.target.destroyed);
		}

		// Ends every object, Invoke and destroy, as a fresh start of the player.
		public static void Reset()
		{
			foreach (GameObject gameObject in objects.ToArray())
				Remove(gameObject);
			invocations.Clear();
			toDestroy.Clear();
		}

		static MonoBehaviour[] Behaviours()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
		}

		static bool Alive(MonoBehaviour behaviour)
		{
			return !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
		}

		internal static void Awaken(GameObject gameObject)
		{
			if (!gameObject.activeInHierarchy)
				return;
			foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToArray())
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
			foreach (GameObject child in objects.Where(g => g.transform.parent == gameObject.transform).ToArray())
				Awaken(child);
		}

		internal static void Call(MonoBehaviour target, string method)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, method), out MethodInfo info))
				methods[(type, method)] = info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			info?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		// Never at once, even with a delay of 0: the earliest is the next step.
		internal static void Schedule(MonoBehaviour target, string method, float delay, float repeatRate)
		{
			invocations.Add(new Invocation { target = target, method = method, due = now + delay, repeatRate = repeatRate, frame = Time.frameCount });
		}

		internal static void Cancel(MonoBehaviour target, string method)
		{
			invocations.RemoveAll(invocation => invocation.target == target && invocation.method == method);
		}

		internal static void Remove(Object obj)
		{
			if (obj is GameObject gameObject)
			{
				foreach (GameObject each in objects.Where(g => IsUnder(g, gameObject)).ToArray())
				{
					each.destroyed = true;
					each.components.ForEach(component => component.destroyed = true);
					objects.Remove(each);
				}
				gameObject.transform.SetParent(null);
			}
			else if (obj is Component component)
			{
				component.destroyed = true;
				component.gameObject.components.Remove(component);
			}
		}

		static bool IsUnder(GameObject gameObject, GameObject root)
		{
			for (Transform t = gameObject.transform; t != null; t = t.parent)
				if (t.gameObject == root)
					return true;
			return false;
		}
	}
}
