// Stand-in for the Unity 4 engine: MonoBehaviour (messages by reflection, Invoke, coroutines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, live, started;

		// Awake on first activation; OnEnable/OnDisable as the object and the script turn on and off; Start is queued.
		internal void Refresh()
		{
			if (destroyed || !go.inScene) return;
			if (go.activeInHierarchy && !awoken)
			{
				awoken = true;
				Send("Awake", null);
			}
			bool on = go.activeInHierarchy && enabled && !destroyed;
			if (on && !live)
			{
				live = true;
				if (!started && !Host.starts.Contains(this)) Host.starts.Add(this);
				Send("OnEnable", null);
			}
			else if (!on && live)
			{
				live = false;
				Send("OnDisable", null);
			}
		}

		internal override void Changed() { Refresh(); }

		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo i in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (i.Name == name && i.GetParameters().Length <= 1) { m = i; break; }
			methods[key] = m;
			return m;
		}

		// Calls a message method (private or inherited) if the script has one; errors are logged, as Unity does.
		internal bool Send(string name, object value)
		{
			MethodInfo m = FindMethod(GetType(), name);
			if (m == null) return false;
			try
			{
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			return true;
		}

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, due = Time.time + time });
		}

		public void CancelInvoke() { Host.invokes.RemoveAll(i => i.owner == this); }
		public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
		public bool IsInvoking(string methodName) { return Host.invokes.Exists(i => i.owner == this && i.method == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			// The object's active state is not checked here, unlike Unity, which logs an error and
			// starts nothing on an inactive object.
			if (c.Step()) Host.coroutines.Add(c);
			return c;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal bool done;

		internal bool Step()
		{
			frame = Time.frameCount;
			try
			{
				done = !routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				done = true;
			}
			return !done;
		}

		// resumes on a later frame, once what it waits for is done
		internal bool Ready()
		{
			object y = routine.Current;
			// Only WWW and Coroutine are waited on, and any other yielded value resumes on the
			// next frame, unlike Unity, which times WaitForSeconds, WaitForEndOfFrame and
			// WaitForFixedUpdate.
			return frame < Time.frameCount && !(y is WWW && !((WWW)y).isDone) && !(y is Coroutine && !((Coroutine)y).done);
		}
	}
}
