// Replacement for the iTween tween library: own small tween component written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInQuint, easeOutQuint, easeInSine, easeInOutSine, easeInExpo, easeInBack, easeOutBack, easeInOutBack, easeOutBounce, easeInOutBounce, easeOutElastic, easeStep, linear }
	/// <summary>
	/// Only loop exists here, while iTween also has none and pingPong; a "looptype" of "pingPong"
	/// given as a string plays once in this stub instead of going back and forth.
	/// </summary>
	public enum LoopType { loop }

	static readonly List<iTween> all = new List<iTween>();

	Hashtable args;
	string method, kind, ease, tweenName;
	bool isFrom, local, real, loop, started, paused, dead;
	float time, wait, elapsed, lastReal;
	Vector3 a, b, m;
	Vector3[] path;
	Color ca, cb;
	object va, vb, val;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		// With an odd count, this stub drops the last argument and still returns a table, unlike
		// iTween, which logs an error and returns null.
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "MoveTo"); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, "MoveFrom"); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, "MoveBy"); }
	public static void MoveBy(GameObject target, Vector3 amount, float time) { Launch(target, Hash("amount", amount, "time", time), "MoveBy"); }
	public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, args, "MoveAdd"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "ScaleTo"); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { Launch(target, Hash("scale", scale, "time", time), "ScaleTo"); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, "ScaleFrom"); }
	public static void ScaleBy(GameObject target, Hashtable args) { Launch(target, args, "ScaleBy"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "RotateTo"); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, "RotateBy"); }
	public static void ShakeRotation(GameObject target, Vector3 amount, float time) { Launch(target, Hash("amount", amount, "time", time, "easetype", "linear"), "ShakeRotation"); }
	public static void ColorTo(GameObject target, Color color, float time) { Launch(target, Hash("color", color, "time", time), "ColorTo"); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "ValueTo"); }

	public static void Stop(GameObject target) { foreach (iTween t in Live()) if (t.gameObject == target) t.Kill(); }
	public static void StopByName(GameObject target, string name) { foreach (iTween t in Live()) if (t.gameObject == target && t.tweenName == name) t.Kill(); }
	public static void StopByName(string name) { foreach (iTween t in Live()) if (t.tweenName == name) t.Kill(); }
	public static void Pause(GameObject target) { foreach (iTween t in Live()) if (t.gameObject == target) t.paused = true; }
	public static void Resume(GameObject target) { foreach (iTween t in Live()) if (t.gameObject == target) t.paused = false; }

	static iTween[] Live()
	{
		all.RemoveAll(t => t == null || t.dead);
		return all.ToArray();
	}

	static void Launch(GameObject go, Hashtable h, string method)
	{
		if (go == null) return;
		iTween t = go.AddComponent<iTween>();
		if (!all.Contains(t)) all.Add(t);
		// Keys match whatever their case ("easetype", "EaseType", "easeType"); a vector key is read as x, y, z.
		Hashtable g = new Hashtable(h, StringComparer.OrdinalIgnoreCase);
		foreach (string k in new string[] { "position", "scale", "rotation", "amount" })
			if (g[k] is Vector3) { Vector3 v = (Vector3)g[k]; g["x"] = v.x; g["y"] = v.y; g["z"] = v.z; }
		t.args = g;
		t.method = method;
		t.kind = method.StartsWith("Move") ? "move" : method.StartsWith("Scale") ? "scale" : method.StartsWith("Rotate") ? "rotate"
			: method.StartsWith("Shake") ? "shake" : method.StartsWith("Color") ? "color" : "value";
		t.time = g.Contains("time") ? F(g["time"]) : 1;
		t.wait = F(g["delay"]);
		t.ease = g["easetype"] != null ? g["easetype"].ToString() : "easeOutExpo";
		t.loop = g["looptype"] != null && g["looptype"].ToString() == "loop";
		t.local = g["islocal"] is bool && (bool)g["islocal"];
		t.real = g["ignoretimescale"] is bool && (bool)g["ignoretimescale"];
		t.tweenName = g["name"] as string;
		t.lastReal = Time.realtimeSinceStartup;
		if (method.EndsWith("From"))
		{
			// The object jumps to the given values at once and tweens back to where it was.
			t.isFrom = true;
			t.Prepare();
			Vector3 s = t.a; t.a = t.b; t.b = s;
			t.Apply(0);
		}
	}

	void Awake() { if (!all.Contains(this)) all.Add(this); }

	void OnDestroy() { all.Remove(this); }

	void Update()
	{
		float now = Time.realtimeSinceStartup, dt = real ? now - lastReal : Time.deltaTime;
		lastReal = now;
		if (dead || paused) return;
		if (!started)
		{
			wait -= dt;
			if (wait > 0) return;
			dt = -wait;
			Begin();
			if (dead) return;
		}
		elapsed += dt;
		if (loop && time > 0) elapsed %= time;
		float p = time > 0 ? elapsed / time : 1;
		bool end = p >= 1;
		Apply(end ? 1 : Ease(ease, p));
		Send("onupdate", kind == "value" ? val : args["onupdateparams"]);
		if (!end || dead) return;
		Kill();
		Send("oncomplete", args["oncompleteparams"]);
	}

	void Begin()
	{
		started = true;
		if (!isFrom) Prepare();
		// A starting tween replaces the running ones of its kind on this object that drive the same axes.
		foreach (iTween o in Live())
			if (o != this && o.started && o.kind == kind && o.gameObject == gameObject && o.m.x * m.x + o.m.y * m.y + o.m.z * m.z > 0) o.Kill();
		Send("onstart", args["onstartparams"]);
	}

	void Kill()
	{
		dead = true;
		all.Remove(this);
		Destroy(this);
	}

	void Send(string cb, object arg)
	{
		string msg = args[cb] as string;
		if (msg == null) return;
		object o = args[cb + "target"];
		GameObject target = o == null ? gameObject : o as GameObject;
		if (target != null) target.SendMessage(msg, arg, SendMessageOptions.DontRequireReceiver);
	}

	// Start values a, end values b and the driven axes m.
	void Prepare()
	{
		Transform tr = transform;
		m = Vector3.one;
		if (kind == "color")
		{
			if (renderer != null) ca = renderer.material.color;
			cb = args["color"] is Color ? (Color)args["color"] : ca;
		}
		else if (kind == "value")
		{
			va = args["from"];
			vb = args["to"];
		}
		else if (kind == "move" && args["path"] is Vector3[] && ((Vector3[])args["path"]).Length > 0)
		{
			Vector3[] p = (Vector3[])args["path"];
			a = local ? tr.localPosition : tr.position;
			List<Vector3> l = new List<Vector3>(p);
			if (Vector3.Distance(a, p[0]) > 0.001f) l.Insert(0, a);
			path = l.ToArray();
			b = path[path.Length - 1];
		}
		else
		{
			Vector3 c = kind == "move" ? (local ? tr.localPosition : tr.position) : kind == "scale" ? tr.localScale : Euler();
			// 0 sets the value, 1 adds to it, 2 multiplies it; RotateBy counts full turns.
			int op = method.EndsWith("To") || method.EndsWith("From") ? 0 : kind == "scale" ? 2 : 1;
			float k = method == "RotateBy" ? 360 : 1;
			a = c;
			m = new Vector3(args.Contains("x") ? 1 : 0, args.Contains("y") ? 1 : 0, args.Contains("z") ? 1 : 0);
			b = new Vector3(Op(c.x, "x", op, k), Op(c.y, "y", op, k), Op(c.z, "z", op, k));
			if (method == "RotateTo") b = a + new Vector3(Wrap(b.x - a.x), Wrap(b.y - a.y), Wrap(b.z - a.z));
		}
		if (!args.Contains("time") && args["speed"] != null)
		{
			float d = 0;
			if (path != null) for (int i = 1; i < path.Length; i++) d += Vector3.Distance(path[i - 1], path[i]);
			else d = kind == "value" ? Mathf.Abs(F(vb) - F(va)) : Vector3.Distance(a, b);
			time = d / F(args["speed"]);
		}
	}

	float Op(float c, string key, int op, float k)
	{
		if (!args.Contains(key)) return c;
		float f = F(args[key]) * k;
		return op == 0 ? f : op == 1 ? c + f : c * f;
	}

	void Apply(float e)
	{
		Transform tr = transform;
		if (kind == "move")
		{
			Vector3 v = path != null ? SplineInterpolator.Point(path, e) : Mix(local ? tr.localPosition : tr.position, e);
			if (local) tr.localPosition = v; else tr.position = v;
		}
		else if (kind == "scale") tr.localScale = Mix(tr.localScale, e);
		else if (kind == "rotate" || kind == "shake")
		{
			// A shake swings around the start by up to the amount, dying out, and ends at the start.
			Vector3 r = kind == "shake" ? a + (b - a) * ((1 - e) * Mathf.Sin(elapsed * 40)) : Mix(Euler(), e);
			if (local) tr.localRotation = Quaternion.Euler(r); else tr.rotation = Quaternion.Euler(r);
		}
		else if (kind == "color") { if (renderer != null) renderer.material.color = e == 1 ? cb : Color.Lerp(ca, cb, e); }
		else if (va is Vector3) val = e == 1 ? vb : (object)((Vector3)va + ((Vector3)vb - (Vector3)va) * e);
		else if (va is Color) val = e == 1 ? vb : (object)Color.Lerp((Color)va, (Color)vb, e);
		else val = L(F(va), F(vb), e);
	}

	Vector3 Euler() { return local ? transform.localRotation.eulerAngles : transform.eulerAngles; }

	Vector3 Mix(Vector3 c, float e)
	{
		return new Vector3(m.x > 0 ? L(a.x, b.x, e) : c.x, m.y > 0 ? L(a.y, b.y, e) : c.y, m.z > 0 ? L(a.z, b.z, e) : c.z);
	}

	static float L(float x, float y, float e) { return e == 1 ? y : x + (y - x) * e; }

	static float F(object o) { return o == null ? 0 : Convert.ToSingle(o); }

	static float Wrap(float d) { return ((d % 360) + 540) % 360 - 180; }

	// Eased progress from a curve name: "easeIn"/"easeOut"/"easeInOut" + Quad, Cubic, Quint, Sine, Expo, Back, Bounce, Elastic.
	static float Ease(string n, float t)
	{
		if (n == "easeStep") return t < 0.5f ? 0 : 1;
		if (n.StartsWith("easeInOut")) { string k = n.Substring(9); return t < 0.5f ? In(k, 2 * t) / 2 : 1 - In(k, 2 - 2 * t) / 2; }
		if (n.StartsWith("easeIn")) return In(n.Substring(6), t);
		if (n.StartsWith("easeOut")) return 1 - In(n.Substring(7), 1 - t);
		return t;
	}

	static float In(string k, float t)
	{
		switch (k)
		{
			case "Quad": return t * t;
			case "Cubic": return t * t * t;
			case "Quint": return t * t * t * t * t;
			case "Sine": return 1 - Mathf.Cos(t * Mathf.PI / 2);
			case "Expo": return t <= 0 ? 0 : Mathf.Pow(2, 10 * (t - 1));
			case "Back": return t * t * (2.70158f * t - 1.70158f);
			case "Elastic": return t <= 0 || t >= 1 ? t : -Mathf.Pow(2, 10 * (t - 1)) * Mathf.Sin((t - 1.075f) * 2 * Mathf.PI / 0.3f);
			case "Bounce":
				float u = 1 - t, s;
				if (u < 1 / 2.75f) s = 7.5625f * u * u;
				else if (u < 2 / 2.75f) { u -= 1.5f / 2.75f; s = 7.5625f * u * u + 0.75f; }
				else if (u < 2.5f / 2.75f) { u -= 2.25f / 2.75f; s = 7.5625f * u * u + 0.9375f; }
				else { u -= 2.625f / 2.75f; s = 7.5625f * u * u + 0.984375f; }
				return 1 - s;
		}
		return t;
	}
}
