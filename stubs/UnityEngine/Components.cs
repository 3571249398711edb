// Unity engine stand-in: the built-in components and assets (Camera, Physics with BoxColliders, renderers, textures, sound, animation, particles, rigidbody); state only, no output.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextureFormat { ARGB32, RGBA32 }
	public enum FilterMode { Point, Bilinear }
	public enum WrapMode { Loop }

	/// <summary>Orthographic; the screen maps onto the camera's x/y plane, orthographicSize world units above and below its centre.</summary>
	public sealed class Camera : Behaviour
	{
		/// <summary>Half the visible height in world units; by default one unit a pixel, as the game's scenes set it.</summary>
		public float orthographicSize = Host.ScreenHeight / 2f;
		public bool isOrthoGraphic = true;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.objects)
				{
					if (!go.activeInHierarchy || go.tagField != "MainCamera") continue;
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabledField) return c;
				}
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		/// <summary>
		/// isOrthoGraphic is never read, so screen points always map orthographically. Unity
		/// instead projects in perspective, using the point's z, when a camera is not orthographic.
		/// </summary>
		float Unit { get { return 2f * orthographicSize / Screen.height; } }

		/// <summary>z of the point is its distance in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 local = new Vector3((p.x - Screen.width / 2f) * Unit, (p.y - Screen.height / 2f) * Unit, p.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = transform.rotation.Inverse * (p - transform.position);
			return new Vector3(l.x / Unit + Screen.width / 2f, l.y / Unit + Screen.height / 2f, l.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.rotation * Vector3.forward);
		}
	}

	public struct RaycastHit
	{
		internal Transform hitTransform;
		public Transform transform { get { return hitTransform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		/// <summary>Against the BoxColliders of active objects (axis-aligned, scaled by lossyScale); the nearest hit in front of the origin.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (GameObject go in Host.objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.comps)
				{
					BoxCollider box = c as BoxCollider;
					if (box == null || box.destroyed) continue;
					// The box stays axis-aligned and ignores the object's rotation. Unity's box
					// colliders turn with their transform, and this raycast hits no other collider
					// type.
					Vector3 centre = go.tr.ToWorld(box.center), size = Vector3.Mul(box.size, go.tr.lossyScale);
					float t = Slabs(ray, centre, size);
					if (t < best) { best = t; hit.hitTransform = go.tr; }
				}
			}
			return best < float.MaxValue;
		}

		static float Slabs(Ray ray, Vector3 centre, Vector3 size)
		{
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] c = { centre.x, centre.y, centre.z }, h = { Math.Abs(size.x) / 2, Math.Abs(size.y) / 2, Math.Abs(size.z) / 2 };
			// Because tmin starts at 0, a ray that begins inside a box hits it at distance 0.
			// Unity does not detect colliders that contain the ray's origin.
			float tmin = 0, tmax = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float lo = c[i] - h[i], hi = c[i] + h[i];
				if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < lo || o[i] > hi) return float.MaxValue; continue; }
				float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
				if (tmin > tmax) return float.MaxValue;
			}
			return tmin;
		}
	}

	public class Collider : Component { }

	public sealed class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
	}

	public class Renderer : Component
	{
		internal Material mat;
		public bool enabled = true;
		/// <summary>This renderer's own material (copied when the object is cloned).</summary>
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
	}

	public sealed class MeshRenderer : Renderer { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new Shader here. Unity gives null for a shader it can't find.
		/// </summary>
		public static Shader Find(string name) { Shader s = new Shader(); s.name = name; return s; }
	}

	public class Texture : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
		public FilterMode filterMode = FilterMode.Bilinear;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
		public void Apply() { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
		public void SetPixels32(Color32[] colors) { }

		/// <summary>Takes the size from a PNG header; other data leaves the texture as it is.</summary>
		public bool LoadImage(byte[] data)
		{
			// Only a PNG header is accepted, so JPG data returns false here. Unity loads JPG as
			// well.
			if (data == null || data.Length < 24 || data[0] != 0x89 || data[1] != (byte)'P' || data[2] != (byte)'N' || data[3] != (byte)'G') return false;
			width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
			height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			return true;
		}
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// Always 0 in this stub. Unity gives the clip's real duration.
		/// </summary>
		public float length { get { return 0f; } }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake = true;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public sealed class AnimationState
	{
		internal AnimationState(string name, float length) { this.name = name; this.length = length; }
		public string name { get; private set; }
		public float length { get; private set; }
		public float speed = 1f, time;
	}

	/// <summary>Holds the clips added to it as states; playing is state only.</summary>
	public sealed class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		internal AnimationState playing;

		public void AddClip(AnimationClip clip, string newName) { states.RemoveAll(s => s.name == newName); states.Add(new AnimationState(newName, clip.length)); }
		public bool Play() { return states.Count > 0 && Play(states[0].name); }
		public bool Play(string name)
		{
			playing = states.Find(s => s.name == name);
			if (playing != null) playing.time = 0;
			return playing != null;
		}
		public void Rewind() { foreach (AnimationState s in states) s.time = 0; }
		public void Stop() { playing = null; }
		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }
	}

	public sealed class AnimationClip : Object
	{
		internal float length;
		public WrapMode wrapMode;
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			foreach (Keyframe k in curve.keys) length = Math.Max(length, k.time);
		}
	}

	public sealed class AnimationCurve
	{
		internal readonly List<Keyframe> keys = new List<Keyframe>();
		public int AddKey(Keyframe key) { keys.Add(key); return keys.Count - 1; }
	}

	public struct Keyframe
	{
		internal float time, value;
		public float inTangent;
		public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = 0; }
	}

	public sealed class ParticleSystem : Component
	{
		internal bool playing;
		public float startSize = 1f;
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		/// <summary>State only: the force goes into the velocity over one frame (mass 1).</summary>
		public void AddForce(Vector3 force) { velocity = velocity + force * Time.deltaTime; }
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
	}

	public sealed class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}
}
