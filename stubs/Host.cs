// Stand-in for Unity (UnityEngine): the player loop, scenes, time, input and the platform.
// Host is the stand-in's own class: the program that plays the scripts registers scene builders,
// feeds input and steps frames through it. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Timer { public MonoBehaviour target; public string method; public float due; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Timer> invokes = new List<Timer>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		internal static string nextScene;
		internal static float levelLoadTime;
		static bool building;

		// Called with the scene's name whenever a scene opens.
		public static event Action<string> SceneOpened;

		public static void Register(string scene, Action build) => scenes[scene] = build;

		// Opens a scene now, as the player does with the first scene.
		public static void Load(string scene)
		{
			nextScene = scene;
			OpenNextScene();
		}

		// Makes the object (and what is put under it) a prefab: outside the scene, its scripts don't
		// run, Find doesn't see it, scene loads keep it.
		public static GameObject Prefab(GameObject obj)
		{
			obj.prefab = true;
			return obj;
		}

		public static void Mobile(bool phone)
		{
			Application.isMobilePlatform = phone;
			SystemInfo.deviceType = phone ? DeviceType.Handheld : DeviceType.Desktop;
		}

		public static void Key(string key, bool down)
		{
			if (down)
				Input.held.Add(key);
			else
				Input.held.Remove(key);
		}

		public static void Mouse(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);
		public static void Axis(string name, float value) => Input.axes[name] = value;
		public static void Tilt(float x) => Input.gyro.gravity = new Vector3(x, 0, 0);

		public static void Touch(int fingerId, float x, float y)
		{
			int i = Input.touchList.FindIndex(t => t.fingerId == fingerId);
			var touch = new Touch { fingerId = fingerId, position = new Vector2(x, y), phase = i < 0 ? TouchPhase.Began : TouchPhase.Moved };
			if (i < 0)
				Input.touchList.Add(touch);
			else
				Input.touchList[i] = touch;
		}

		public static void Lift(int fingerId) => Input.touchList.RemoveAll(t => t.fingerId == fingerId);

		// Forgets every object, timer and input, and sets the clock to 0; scene builders stay registered.
		public static void Reset()
		{
			foreach (var obj in objects.ToArray())
				Kill(obj);
			objects.Clear();
			behaviours.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			touching.Clear();
			Input.held.Clear();
			Input.before.Clear();
			Input.down.Clear();
			Input.axes.Clear();
			Input.touchList.Clear();
			Input.mousePosition = Vector3.zero;
			Time.time = 0;
			levelLoadTime = 0;
			nextScene = null;
			Application.loadedLevelName = "";
		}

		public static void Step(int frames = 1)
		{
			for (int frame = 0; frame < frames; frame++)
			{
				Time.time += Time.deltaTime;
				Input.down.Clear();
				Input.down.UnionWith(Input.held.Except(Input.before));

				foreach (var b in behaviours.ToArray())
					if (Runs(b) && !b.awoken)
						Wake(b.gameObject);
				foreach (var b in behaviours.ToArray())
					if (Runs(b) && !b.started)
					{
						b.started = true;
						Call(b, "Start", false, null);
					}
				foreach (var b in behaviours.ToArray())
					if (Runs(b) && b.started)
						Call(b, "Update", false, null);

				foreach (var timer in invokes.Where(t => t.due <= Time.time).ToArray())
				{
					invokes.Remove(timer);
					if (!timer.target.destroyed)
						Call(timer.target, timer.method, false, null);
				}
				Triggers();

				// Only GameObjects are removed here, so a destroyed component stays attached and
				// keeps running, unlike Unity, which removes the component at the end of the
				// frame.
				foreach (var obj in destroyQueue.ToArray())
					if (obj is GameObject gameObject)
						Kill(gameObject);
				destroyQueue.Clear();
				OpenNextScene();

				Input.before.Clear();
				Input.before.UnionWith(Input.held);
				for (int i = 0; i < Input.touchList.Count; i++)
				{
					var touch = Input.touchList[i];
					touch.phase = TouchPhase.Stationary;
					Input.touchList[i] = touch;
				}
			}
		}

		static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;

		// Awake, once, for the behaviours of an active scene object and its active children.
		internal static void Wake(GameObject obj)
		{
			if (building || !obj.inScene || !obj.activeInHierarchy)
				return;
			foreach (var b in obj.GetComponentsInChildren<MonoBehaviour>())
				if (!b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake", false, null);
				}
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Calls a method by name, private ones included; an exception is logged, as Unity does.
		internal static bool Call(MonoBehaviour target, string name, bool hasValue, object value)
		{
			if (!methods.TryGetValue((target.GetType(), name), out var method))
			{
				for (var type = target.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
					method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				methods[(target.GetType(), name)] = method;
			}
			if (method == null)
				return false;
			var parameters = method.GetParameters();
			try
			{
				method.Invoke(target, parameters.Length == 0 ? null : new[] { hasValue ? value : null });
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(target.GetType().Name + "." + name + ": " + e.InnerException);
			}
			return true;
		}

		// OnTriggerEnter2D when two active colliders start to overlap.
		static void Triggers()
		{
			// Overlap is a circle test on the radii alone, needs no Rigidbody2D and sends no exit
			// or stay messages, unlike Unity, which needs a Rigidbody2D on one of the pair.
			var colliders = Physics2D.Active();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					var pair = (colliders[i], colliders[j]);
					if (Vector2.Distance(colliders[i].transform.position, colliders[j].transform.position) > colliders[i].radius + colliders[j].radius)
						continue;
					now.Add(pair);
					if (touching.Contains(pair))
						continue;
					foreach (var b in colliders[i].gameObject.components.OfType<MonoBehaviour>().ToArray())
						Call(b, "OnTriggerEnter2D", true, colliders[j]);
					foreach (var b in colliders[j].gameObject.components.OfType<MonoBehaviour>().ToArray())
						Call(b, "OnTriggerEnter2D", true, colliders[i]);
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Kill(GameObject obj)
		{
			if (obj.destroyed)
				return;
			foreach (var child in obj.transform.children.ToArray())
				Kill(child.gameObject);
			obj.transform.SetParent(null, false);
			obj.destroyed = true;
			foreach (var c in obj.components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour b)
				{
					behaviours.Remove(b);
					invokes.RemoveAll(t => ReferenceEquals(t.target, b));
				}
			}
			objects.Remove(obj);
		}

		// At the end of the frame: the old scene's objects go, the registered builder makes the new ones.
		static void OpenNextScene()
		{
			if (nextScene == null)
				return;
			string scene = nextScene;
			nextScene = null;
			if (!scenes.TryGetValue(scene, out var build))
			{
				Console.Error.WriteLine("Level '" + scene + "' couldn't be loaded: no such scene.");
				return;
			}
			foreach (var obj in objects.Where(o => o.inScene && o.transform.parent is null).ToArray())
				Kill(obj);
			Application.loadedLevelName = scene;
			levelLoadTime = Time.time;
			building = true;
			try
			{
				build();
			}
			finally
			{
				building = false;
			}
			foreach (var obj in objects.Where(o => o.inScene && o.transform.parent is null).ToArray())
				Wake(obj);
			SceneOpened?.Invoke(scene);
		}

		// A copy of the object with its children and its components' public fields; references
		// into the copied tree point at the copies. The root is named "Name(Clone)".
		internal static GameObject Clone(GameObject original, Vector3? position, Quaternion rotation)
		{
			var copies = new Dictionary<Object, Object>();
			var copy = CopyTree(original, null, copies);
			foreach (var pair in copies)
				if (pair.Key is Component from && !(from is Transform))
					for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
						foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
						{
							object value = field.GetValue(from);
							if (value is Object reference && copies.TryGetValue(reference, out var mapped))
								value = mapped;
							field.SetValue(pair.Value, value);
						}
			copy.name = original.name + "(Clone)";
			if (position.HasValue)
			{
				copy.transform.position = position.Value;
				copy.transform.rotation = rotation;
			}
			Wake(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject from, Transform parent, Dictionary<Object, Object> copies)
		{
			var to = new GameObject(from.name, from.transform.GetType()) { tag = from.tag };
			to.activeSelf = from.activeSelf;
			copies[from] = to;
			copies[from.transform] = to.transform;
			to.transform.SetParent(parent, false);
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localRotation = from.transform.localRotation;
			to.transform.localScale = from.transform.localScale;
			if (from.transform is RectTransform rect)
			{
				var toRect = (RectTransform)to.transform;
				toRect.anchorMin = rect.anchorMin;
				toRect.anchorMax = rect.anchorMax;
				toRect.sizeDelta = rect.sizeDelta;
			}
			foreach (var c in from.components.Where(c => !(c is Transform)))
				copies[c] = to.Attach(c.GetType());
			foreach (var child in from.transform.children)
				CopyTree(child.gameObject, to.transform, copies);
			return to;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Fixed at one sixtieth of a second, unlike Unity, where it is the measured length of the
		/// last frame.
		/// </summary>
		public static float deltaTime => 1f / 60f;
		public static float timeSinceLevelLoad => time - Host.levelLoadTime;
	}

	/// <summary>
	/// Ended and Canceled are absent, unlike Unity, so Lift drops a touch with no final phase.
	/// </summary>
	public enum TouchPhase { Began, Moved, Stationary }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public class Gyroscope
	{
		public Vector3 gravity { get; internal set; }
	}

	public static class Input
	{
		internal static readonly HashSet<string> held = new HashSet<string>(), before = new HashSet<string>(), down = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly List<Touch> touchList = new List<Touch>();

		public static Vector3 mousePosition { get; internal set; }
		public static Gyroscope gyro { get; } = new Gyroscope();
		public static int touchCount => touchList.Count;
		public static Touch[] touches => touchList.ToArray();

		/// <summary>
		/// An unknown key name gives false here, unlike Unity, which throws an ArgumentException.
		/// </summary>
		public static bool GetKey(string name) => held.Contains(name);
		public static bool GetKeyDown(string name) => down.Contains(name);
		public static bool GetMouseButton(int button) => held.Contains("mouse " + button);
		/// <summary>
		/// An axis never set gives 0 and a set value comes back unsmoothed, unlike Unity, which
		/// throws for an axis not set up and smooths keyboard axes.
		/// </summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
		public static Touch GetTouch(int index) => touchList[index];
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static bool isMobilePlatform { get; internal set; }
		public static int targetFrameRate { get; set; }

		// SPACE_PREDATOR_DATA names the folder; unset, ~/.space-predator.
		public static string persistentDataPath
		{
			get
			{
				// Unlike Unity, which picks a per-platform folder from the company and product
				// names.
				string path = Environment.GetEnvironmentVariable("SPACE_PREDATOR_DATA");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".space-predator");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void LoadLevel(string name) => Host.nextScene = name;

		/// <summary>
		/// Only prints the address, unlike Unity, which opens it with the system's handler.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 by 720, unlike Unity, which reports the actual screen or window size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
		public static bool fullScreen { get; set; }
	}

	public enum DeviceType { Handheld, Desktop }

	public static class SystemInfo
	{
		public static DeviceType deviceType { get; internal set; } = DeviceType.Desktop;
	}

	public static class Debug
	{
		/// <summary>
		/// Draws nothing, unlike Unity, which shows the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	public static class LayerMask
	{
		/// <summary>
		/// Only Default is known, so built-in Unity layers such as UI give -1 here.
		/// </summary>
		public static int NameToLayer(string layerName) => layerName == "Default" ? 0 : -1;
	}
}
