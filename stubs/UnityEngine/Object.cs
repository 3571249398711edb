// Unity engine stand-in: UnityEngine.Object (the null rule, names, Instantiate as a deep clone, Destroy, finding) and the attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		internal string objName = "";

		public string name
		{
			get { Component c = this as Component; return c != null && c.go != null ? c.go.objName : objName; }
			set { Component c = this as Component; if (c != null && c.go != null) c.go.objName = value; else objName = value; }
		}

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// Unity's null rule: a destroyed object equals null and tests false.
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (!IsNull(obj)) Host.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		/// <summary>
		/// Marks the owning object whether it is a root or a child; Unity applies DontDestroyOnLoad
		/// only to root objects (or components on them) and warns for a child, so nested objects
		/// behave differently here.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj is Component ? ((Component)obj).go : null);
			if (go != null) go.dontDestroy = true;
		}

		/// <summary>Active objects only, in creation order.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Host.objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.comps)
					if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
			}
			// As Unity, an array of the asked type (so "as MapButton[]" works).
			Object[] typed = typeof(Object).IsAssignableFrom(type) ? (Object[])Array.CreateInstance(type, found.Count) : new Object[found.Count];
			found.CopyTo(typed);
			return typed;
		}
		public static Object FindObjectOfType(Type type) { Object[] all = FindObjectsOfType(type); return all.Length > 0 ? all[0] : null; }
		public static Object[] FindSceneObjectsOfType(Type type) { return FindObjectsOfType(type); }

		public static Object Instantiate(Object original) { return Clone(original, false, Vector3.zero, Quaternion.Identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, true, position, rotation); }

		// A deep clone of the whole tree: objects, transforms, components and their fields; references
		// into the original tree (also inside lists, arrays and serializable classes) point at the clones.
		static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original is Component ? ((Component)original).go : null);
			if (src == null)
			{
				Object copy = (Object)original.MemberwiseClone();
				copy.objName = original.objName + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CloneTree(src, null, map, pairs);
			foreach (KeyValuePair<Component, Component> p in pairs)
			{
				CopyFields(p.Key, p.Value, map);
				if (p.Value is Behaviour) ((Behaviour)p.Value).enabledField = ((Behaviour)p.Key).enabledField;
				Renderer r = p.Value as Renderer;
				if (r != null && r.mat != null) r.mat = (Material)Instantiate(r.mat);
			}
			root.objName = src.objName + "(Clone)";
			if (place) { root.tr.lp = position; root.tr.lr = rotation; }
			Host.WakeTree(root);
			return original is GameObject ? root : (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject go = new GameObject(src.objName, true);
			go.activeSelfField = src.activeSelfField;
			go.tagField = src.tagField;
			map[src] = go;
			map[src.tr] = go.tr;
			go.tr.lp = src.tr.lp; go.tr.lr = src.tr.lr; go.tr.ls = src.tr.ls;
			if (parent != null) { go.tr.par = parent; parent.kids.Add(go.tr); }
			foreach (Component c in src.comps.ToArray())
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.go = go;
				go.comps.Add(copy);
				if (copy is MonoBehaviour) Host.behaviours.Add((MonoBehaviour)copy);
				map[c] = copy;
				pairs.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			foreach (Transform child in src.tr.kids.ToArray())
				if (!child.go.destroyed) CloneTree(child.go, go.tr, map, pairs);
			return go;
		}

		/// <summary>
		/// Copies every instance field of script classes, including private fields without
		/// SerializeField and dictionaries; Unity's Instantiate copies only the fields its
		/// serializer keeps, so in Unity the others start from their initializers, while here they
		/// carry the source's values.
		/// </summary>
		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(object) && t.Namespace != "UnityEngine" || IsEngineComponent(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		// Engine components other than the bases keep their own state (a camera's size, a source's clip).
		static bool IsEngineComponent(Type t)
		{
			return t != null && t.Namespace == "UnityEngine" && typeof(Component).IsAssignableFrom(t) && t != typeof(Component)
				&& t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Transform);
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v is Object && !map.ContainsKey(v)) return v;
			Type t = v.GetType();
			if (t.IsValueType) return v;
			object done;
			if (map.TryGetValue(v, out done)) return done;
			Array a = v as Array;
			if (a != null)
			{
				Array copy = (Array)a.Clone();
				map[v] = copy;
				if (!t.GetElementType().IsValueType)
					for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(t);
				map[v] = list;
				foreach (object e in (IList)v) list.Add(CopyValue(e, map));
				return list;
			}
			IDictionary dict = v as IDictionary;
			if (dict != null && t.GetConstructor(Type.EmptyTypes) != null)
			{
				IDictionary copy = (IDictionary)Activator.CreateInstance(t);
				map[v] = copy;
				foreach (DictionaryEntry e in dict) copy.Add(e.Key, CopyValue(e.Value, map));
				return copy;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && !(v is Delegate) && t.Assembly != typeof(object).Assembly)
			{
				object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
				map[v] = copy;
				CopyFields(v, copy, map);
				return copy;
			}
			return v;
		}
	}

	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}
