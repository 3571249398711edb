// Unity engine stand-in: GameObject, Component and Transform (hierarchy, active state, tags, finding, components).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal Transform tr;
		internal bool activeSelfField = true, inWorld, dontDestroy;
		internal string tagField = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inWorld)
		{
			objName = name;
			tr = new Transform();
			tr.go = this;
			comps.Add(tr);
			this.inWorld = inWorld;
			if (inWorld) Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return tr; } }
		/// <summary>
		/// Any string is accepted, unlike Unity, which throws for a tag not defined in the project.
		/// </summary>
		public string tag { get { return tagField; } set { tagField = value; } }
		public bool activeSelf { get { return activeSelfField; } }
		internal bool activeInHierarchy { get { return inWorld && !destroyed && activeSelfField && (tr.par == null || tr.par.go.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (value != activeSelfField) Host.ChangeActive(this, delegate { activeSelfField = value; });
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>Adds what [RequireComponent] asks first; a behaviour on an active object gets Awake and OnEnable at once.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.type) == null) AddComponent(req.type);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			comps.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				Host.behaviours.Add(mb);
				if (activeInHierarchy) Host.Wake(mb);
			}
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in comps) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		/// <summary>By the component's class name.</summary>
		public Component GetComponent(string type)
		{
			foreach (Component c in comps) if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}

		/// <summary>This object's components and those of its active children, as Unity does by default.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in GetComponentsInChildren(typeof(T))) found.Add((T)c);
			return found.ToArray();
		}
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			Collect(this, type, found);
			return found.ToArray();
		}
		static void Collect(GameObject go, Type type, List<Component> found)
		{
			foreach (Component c in go.comps) if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
			foreach (Transform child in go.tr.kids) if (child.go.activeSelfField && !child.destroyed) Collect(child.go, type, found);
		}

		public void SendMessage(string methodName) { Host.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { Host.Send(this, methodName, null, false, options); }
		public void SendMessage(string methodName, object value) { Host.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Host.Send(this, methodName, value, true, options); }

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		/// <summary>An object with a renderer and a unit BoxCollider.</summary>
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject go = new GameObject(type.ToString());
			go.AddComponent<MeshRenderer>();
			// Every primitive gets a BoxCollider and no MeshFilter, where Unity gives a sphere a
			// SphereCollider, a capsule or cylinder a CapsuleCollider, a plane or quad a
			// MeshCollider, and each one its mesh.
			go.AddComponent<BoxCollider>();
			return go;
		}

		/// <summary>An active object by name, or by path "a/b" (a leading "/" asks for a root).</summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Host.objects)
			{
				if (!go.activeInHierarchy || go.objName != parts[parts.Length - 1]) continue;
				Transform t = go.tr;
				int i = parts.Length - 2;
				for (; i >= 0 && t.par != null && t.par.go.objName == parts[i]; i--) t = t.par;
				if (i < 0 && (!name.StartsWith("/") || t.par == null)) return go;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag) { GameObject[] all = FindGameObjectsWithTag(tag); return all.Length > 0 ? all[0] : null; }
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Host.objects) if (go.activeInHierarchy && go.tagField == tag) found.Add(go);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go == null ? null : go.tr; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public Animation animation { get { return go.GetComponent<Animation>(); } }
		public AudioSource audio { get { return go.GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return go.GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return go.GetComponent<Renderer>(); } }
	}

	/// <summary>Local position, rotation and scale under a parent; world values are derived through the parents.</summary>
	public sealed class Transform : Component, IEnumerable
	{
		internal Vector3 lp, ls = Vector3.one;
		internal Quaternion lr = Quaternion.Identity;
		internal Transform par;
		internal readonly List<Transform> kids = new List<Transform>();

		internal Transform() { }

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }

		public Vector3 position
		{
			get { return par == null ? lp : par.ToWorld(lp); }
			set { lp = par == null ? value : par.ToLocal(value); }
		}
		public Quaternion rotation
		{
			get { return par == null ? lr : par.rotation * lr; }
			set { lr = par == null ? value : par.rotation.Inverse * value; }
		}
		public Vector3 lossyScale { get { return par == null ? ls : Vector3.Mul(par.lossyScale, ls); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		internal Vector3 ToWorld(Vector3 p)
		{
			Vector3 v = lp + lr * Vector3.Mul(ls, p);
			return par == null ? v : par.ToWorld(v);
		}
		internal Vector3 ToLocal(Vector3 p)
		{
			Vector3 v = lr.Inverse * ((par == null ? p : par.ToLocal(p)) - lp);
			return new Vector3(ls.x == 0 ? 0 : v.x / ls.x, ls.y == 0 ? 0 : v.y / ls.y, ls.z == 0 ? 0 : v.z / ls.z);
		}

		/// <summary>Setting it keeps the world position, rotation and scale, as Unity does.</summary>
		public Transform parent
		{
			get { return par; }
			set
			{
				if (value == par) return;
				Host.ChangeActive(go, delegate
				{
					Vector3 p = position, s = lossyScale;
					Quaternion r = rotation;
					if (par != null) par.kids.Remove(this);
					par = value;
					if (value != null) value.kids.Add(this);
					position = p;
					rotation = r;
					Vector3 ps = par == null ? Vector3.one : par.lossyScale;
					ls = new Vector3(ps.x == 0 ? s.x : s.x / ps.x, ps.y == 0 ? s.y : s.y / ps.y, ps.z == 0 ? s.z : s.z / ps.z);
				});
			}
		}

		public int childCount { get { return kids.Count; } }
		public Transform GetChild(int index) { return kids[index]; }

		/// <summary>A direct child by name, or a path "a/b" of children.</summary>
		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform k in t.kids) if (k.go.objName == part && !k.destroyed) { next = k; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public void Rotate(Vector3 axis, float angle) { lr = lr * Quaternion.AngleAxis(angle, axis); }
		public void Rotate(float x, float y, float z) { lr = lr * Quaternion.Euler(x, y, z); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public IEnumerator GetEnumerator() { return kids.ToArray().GetEnumerator(); }
	}
}
