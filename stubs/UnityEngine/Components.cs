// Stand-in for the Unity engine: assets as blank placeholders, sound, animation, rendering and
// physics components. Players record what they were asked to play; physics tests collider bounds.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 1;
		public int height = 1;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>A 1x1 white PNG: what a blank placeholder image is.</summary>
		internal static byte[] BlankPng()
		{
			return Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, name = "sprite" };
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return Create(texture, rect, pivot);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		/// <summary>What this source was asked to play, in order.</summary>
		public readonly List<string> played = new List<string>();

		/// <summary>
		/// isPlaying turns true here and stays true, since nothing ends a clip, unlike Unity, where
		/// it turns false once the clip finishes.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
			played.Add(clip ? clip.name : "");
		}

		public void PlayOneShot(AudioClip c, float volumeScale)
		{
			played.Add(c ? c.name : "");
		}

		/// <summary>
		/// Does nothing here, unlike Unity, which plays the clip from a temporary object at the
		/// given position.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip c, Vector3 position)
		{
		}
	}

	public class Animator : Behaviour
	{
		/// <summary>What this animator was asked to play, in order.</summary>
		public readonly List<string> played = new List<string>();

		public void Play(string state) { played.Add(state); }
		public void PlayInFixedTime(string state, int layer, float fixedTime) { played.Add(state); }
	}

	public class AnimationState
	{
		public float speed = 1f;
		public int layer;
		public WrapMode wrapMode;
	}

	public enum WrapMode
	{
		Once,
		Loop,
		ClampForever
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		/// <summary>What this animation was asked to play, in order.</summary>
		public readonly List<string> played = new List<string>();
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public bool isPlaying { get; private set; }

		public AnimationState this[string n]
		{
			get
			{
				if (!states.ContainsKey(n))
					states[n] = new AnimationState();
				return states[n];
			}
		}

		public bool Play(string n) { isPlaying = true; played.Add(n); return true; }
		public void CrossFade(string n) { Play(n); }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// Stops every clip whatever name is given, unlike Unity, which stops only the named
		/// animation.
		/// </summary>
		public void Stop(string n) { isPlaying = false; }
		public bool IsPlaying(string n) { return isPlaying && played.LastOrDefault() == n; }
		/// <summary>
		/// Any name gives a new clip of length 1 here, unlike Unity, which returns null when the
		/// component has no clip of that name.
		/// </summary>
		public AnimationClip GetClip(string n) { return new AnimationClip { name = n }; }
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];

		public void SetPosition(int index, Vector3 p)
		{
			if (index >= positions.Length)
				Array.Resize(ref positions, index + 1);
			positions[index] = p;
		}
	}

	public class ParticleSystem : Component
	{
	}

	/// <summary>The legacy screen overlay image; only its settings are kept.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.white;
		public Rect pixelInset;
	}

	public class Light : Behaviour
	{
		public float range = 10f;
	}

	public class Camera : Behaviour
	{
		public float aspect = 16f / 9f;
		/// <summary>The vertical field of view, in degrees.</summary>
		public float fieldOfView = 60f;

		/// <summary>
		/// With no object tagged MainCamera this falls back to any Camera, unlike Unity, which
		/// returns null then.
		/// </summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go != null ? go.GetComponent<Camera>() : Object.FindObjectOfType<Camera>();
			}
		}

		/// <summary>
		/// A plain perspective projection: the ray from the camera through the screen point, the
		/// field of view spanning Screen's height and the screen's centre on the camera's forward line.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			float h = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float x = (2f * p.x / Screen.width - 1f) * h * Screen.width / Screen.height;
			float y = (2f * p.y / Screen.height - 1f) * h;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
		}
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }

		/// <summary>Distance along the ray to the box, or -1 when the ray misses it.</summary>
		internal float Intersect(Vector3 origin, Vector3 dir)
		{
			float tmin = 0f, tmax = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float o = origin[i], d = dir[i], lo = min[i], hi = max[i];
				if (Math.Abs(d) < 1e-8f)
				{
					if (o < lo || o > hi)
						return -1f;
					continue;
				}
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
				if (tmin > tmax)
					return -1f;
			}
			return tmin;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;

		public virtual Bounds bounds
		{
			get { return new Bounds(transform.position, Vector3.Scale(transform.lossyScale, Vector3.one)); }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;

		public override Bounds bounds
		{
			get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, size)); }
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center;

		public override Bounds bounds
		{
			get { return new Bounds(transform.TransformPoint(center), Vector3.one * radius * 2f); }
		}
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		public Vector3 center;

		public override Bounds bounds
		{
			get { return new Bounds(transform.TransformPoint(center), new Vector3(radius * 2f, height, radius * 2f)); }
		}
	}

	public class CharacterController : Collider
	{
		public float height = 2f;
		public float radius = 0.5f;
		public Vector3 center;
		public bool isGrounded = true;

		public bool SimpleMove(Vector3 speed)
		{
			transform.position += new Vector3(speed.x, 0f, speed.z) * Time.deltaTime;
			return isGrounded;
		}

		public override Bounds bounds
		{
			get { return new Bounds(transform.TransformPoint(center), new Vector3(radius * 2f, height, radius * 2f)); }
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;

		public Transform transform
		{
			get { return collider != null ? collider.transform : null; }
		}
	}

	/// <summary>Rays and lines tested against the bounds of the enabled colliders of active objects.</summary>
	public static class Physics
	{
		public static void IgnoreLayerCollision(int a, int b)
		{
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = default(RaycastHit);
			Vector3 dir = direction.normalized;
			float best = float.MaxValue;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				float t = c.bounds.Intersect(origin, dir);
				if (t >= 0f && t <= maxDistance && t < best)
				{
					best = t;
					// The normal is the reversed ray direction rather than the surface normal
					// Unity gives, and a ray starting inside a box hits it at distance 0, where
					// Unity ignores that collider.
					hit = new RaycastHit { collider = c, distance = t, point = origin + dir * t, normal = -dir };
				}
			}
			return hit.collider != null;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			return Raycast(ray.origin, ray.direction, out hit, float.MaxValue, ~0);
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int layerMask)
		{
			return Raycast(start, end - start, out hit, (end - start).magnitude, layerMask);
		}
	}
}
