// Stand-in for Unity (UnityEngine): objects, components, messages and the Transform hierarchy.
// Written from the scripts' calls; it is not Unity's code and renders nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		/// <summary>
		/// A destroyed object does not Equals null here, unlike Unity, where only == and != differ
		/// from Equals in this respect nowhere.
		/// </summary>
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Only a GameObject can be copied here: a component throws an InvalidCastException, unlike
		/// Unity, which copies the component's GameObject and returns the matching component.
		/// </summary>
		public static Object Instantiate(Object original) => Host.Clone((GameObject)original, null, Quaternion.identity);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Clone((GameObject)original, position, rotation);

		// Removed at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (!(obj is null))
				Host.destroyQueue.Add(obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; private set; }
		public override string name { get; set; }

		public GameObject(string name) : this(name, typeof(Transform)) { }

		// Pass typeof(RectTransform) for a UI object.
		public GameObject(string name, Type transformType)
		{
			this.name = name;
			transform = (Transform)Attach(transformType);
			Host.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		internal bool inScene => !destroyed && !transform.root.gameObject.prefab;

		/// <summary>
		/// No OnEnable or OnDisable message is sent, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value)
				Host.Wake(this);
		}

		public T AddComponent<T>() where T : Component => (T)Attach(typeof(T));

		internal Component Attach(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.owner = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
				Host.behaviours.Add(behaviour);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

		// Self first, then the children depth first; active objects only.
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject obj, List<T> found)
		{
			if (!obj.activeInHierarchy)
				return;
			found.AddRange(obj.components.OfType<T>());
			foreach (var child in obj.transform.children)
				Collect(child.gameObject, found);
		}

		public T GetComponentInParent<T>()
		{
			for (var t = transform; !(t is null); t = t.parent)
			{
				var c = t.gameObject.GetComponent<T>();
				if (c != null)
					return c;
			}
			return default(T);
		}

		public void SendMessage(string methodName) => Send(methodName, false, null);
		public void SendMessage(string methodName, object value) => Send(methodName, true, value);

		// Calls the method, private ones included, on each MonoBehaviour; only logs when nobody has it.
		void Send(string methodName, bool hasValue, object value)
		{
			bool received = false;
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
				received |= Host.Call(behaviour, methodName, hasValue, value);
			if (!received)
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		// Active scene objects only.
		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.inScene && o.activeInHierarchy && o.name == name);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.Where(o => o.inScene && o.activeInHierarchy && o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public override string name { get => owner.name; set => owner.name = value; }
		public string tag => owner.tag;

		public T GetComponent<T>() => owner.GetComponent<T>();
		public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();
		public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();
		public void SendMessage(string methodName) => owner.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => owner.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field, so switching it sends no OnEnable or OnDisable, unlike Unity's property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public static void print(object message) => Console.WriteLine(message);

		public void Invoke(string methodName, float time) => Host.invokes.Add(new Host.Timer { target = this, method = methodName, due = Time.time + time });

		public void CancelInvoke() => Host.invokes.RemoveAll(t => ReferenceEquals(t.target, this));
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get => parentTransform; set => SetParent(value, true); }
		internal Transform root => parentTransform is null ? this : parentTransform.root;
		public int childCount => children.Count;

		// Out of range throws, as in Unity.
		public Transform GetChild(int index) => children[index];

		internal Vector3 lossyScale => parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		// A parent's scale (a negative x mirrors) and rotation carry the children's positions.
		public Vector3 position
		{
			get => parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
			set => localPosition = parentTransform is null ? value : Vector3.Unscale(Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position), parentTransform.lossyScale);
		}

		public Quaternion rotation
		{
			get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 right => rotation * Vector3.right;

		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

		// Self space: moves along the object's own axes.
		public void Translate(Vector3 translation) => position = position + rotation * translation;

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 oldPosition = position, oldScale = lossyScale;
			Quaternion oldRotation = rotation;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays)
			{
				position = oldPosition;
				rotation = oldRotation;
				localScale = newParent is null ? oldScale : Vector3.Unscale(oldScale, newParent.lossyScale);
			}
		}

		public void SetAsLastSibling()
		{
			// A root object keeps its place, unlike Unity, which moves it to the end of the
			// scene's root objects.
			if (parentTransform is null)
				return;
			parentTransform.children.Remove(this);
			parentTransform.children.Add(this);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchorMin, anchorMax, sizeDelta;
	}
}
