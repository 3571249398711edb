// Unity engine stand-in: Behaviour and MonoBehaviour (Invoke, coroutines, print) and the coroutine yield types.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool enabledField = true;

		/// <summary>A script on an active object gets OnEnable / OnDisable when this changes.</summary>
		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (value == enabledField) return;
				enabledField = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && !destroyed && go != null && go.activeInHierarchy && mb.awoken)
				{
					if (value && !mb.enableCalled) { mb.enableCalled = true; Host.Call(mb, "OnEnable"); }
					else if (!value && mb.enableCalled) { mb.enableCalled = false; Host.Call(mb, "OnDisable"); }
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enableCalled;

		public void Invoke(string methodName, float time)
		{
			MethodInfo m = Host.FindMethod(GetType(), methodName, false);
			if (m == null) Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
			else Host.invokes.Add(new Host.Invocation { owner = this, method = m, due = Time.time + time });
		}

		public void CancelInvoke() { Host.invokes.RemoveAll(i => i.owner == (object)this); }

		/// <summary>Runs at once to the first yield; the rest follows the frame loop.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCo(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartByName(methodName, null, false); }
		public Coroutine StartCoroutine(string methodName, object value) { return StartByName(methodName, value, true); }

		Coroutine StartByName(string methodName, object value, bool hasValue)
		{
			MethodInfo m = Host.FindMethod(GetType(), methodName, hasValue);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine = Host.CallMethod(this, m, value) as IEnumerator;
			return routine == null ? null : Host.StartCo(this, routine, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Host.coroutines.ToArray())
				if (c.owner == (object)this && c.method == methodName) Host.EndCo(c);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>What StartCoroutine returns; yielding it waits until it ends.</summary>
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal bool done;
		internal object wait;
		internal int frame;
		internal float until;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame { }
}
