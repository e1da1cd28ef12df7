// Stand-in for Unity (UnityEngine): camera, 2D physics, and the components that would render or play.
// Nothing is drawn or heard here: these keep what they are given. Sprite, AudioClip and Material are
// blank placeholders. Written from the scripts' calls; not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Material : Object { }

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class HideInInspector : Attribute { }

	public class Camera : Behaviour
	{
		// World units to screen pixels in WorldToScreenPoint.
		internal const float PixelsPerUnit = 72;

		public float fieldOfView = 60;
		public int cullingMask = -1;

		// The camera on the active object tagged "MainCamera".
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => !(c is null));

		// A plain projection: the camera's position is the middle of the screen.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			// Unlike Unity, which projects through the camera's field of view and rotation, this
			// maps a fixed 72 pixels per world unit and ignores both.
			return new Vector3(Screen.width / 2f + (position.x - eye.x) * PixelsPerUnit, Screen.height / 2f + (position.y - eye.y) * PixelsPerUnit, position.z - eye.z);
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		internal readonly List<string> triggers = new List<string>();

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
		public void SetTrigger(string name) => triggers.Add(name);
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, isPlaying;

		public void Play() => isPlaying = true;
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
		public Sprite sprite;
		public string sortingLayerName = "Default";
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class LineRenderer : Component
	{
		public Color startColor, endColor;

		public void SetColors(Color start, Color end)
		{
			startColor = start;
			endColor = end;
		}
	}

	public class Canvas : Behaviour
	{
		public int sortingOrder;
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1;
	}

	// A circle of the radius the host sets, centred on the object.
	public class Collider2D : Behaviour
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit2D
	{
		public Vector2 point;
		public Collider2D collider;
		public Transform transform;
	}

	public static class Physics2D
	{
		internal static Collider2D[] Active() => Host.objects.Where(o => o.inScene && o.activeInHierarchy)
			.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToArray();

		// Every collider the ray meets within distance, nearest first.
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
		{
			Vector2 d = direction.normalized;
			var hits = new List<(float, RaycastHit2D)>();
			foreach (var c in Active())
			{
				Vector2 f = origin - (Vector2)c.transform.position;
				float b = f.x * d.x + f.y * d.y, cc = f.x * f.x + f.y * f.y - c.radius * c.radius, t = 0;
				if (cc > 0)
				{
					float disc = b * b - cc;
					if (disc < 0)
						continue;
					t = -b - (float)Math.Sqrt(disc);
					if (t < 0 || t > distance)
						continue;
				}
				hits.Add((t, new RaycastHit2D { point = origin + d * t, collider = c, transform = c.transform }));
			}
			return hits.OrderBy(h => h.Item1).Select(h => h.Item2).ToArray();
		}

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) =>
			Active().Where(c => Vector2.Distance(point, c.transform.position) <= radius + c.radius).ToArray();
	}
}
