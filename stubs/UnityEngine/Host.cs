// Stand-in for the Unity 4 engine: the player loop and scene that Unity runs (not Unity API; only example/ and tests call Host).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		public static Action<string> sceneBuilder;
		public static bool quit;
		public static bool payPaid;
		public static List<string> javaCalls = new List<string>();

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
		}

		internal class JavaMessage
		{
			public int frame;
			public string method, value;
		}

		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<MonoBehaviour> starts = new List<MonoBehaviour>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static List<JavaMessage> javaMessages = new List<JavaMessage>();
		static bool inFrame;
		static Action pendingLevel;

		// per frame: time; pending Start; SDK answers; Update; agents; falling rigidbodies; coroutines; due Invokes (one made earlier in the same frame too, as Unity runs its delayed calls after the Updates); LateUpdate; due Destroys; level load
		public static void Run(int frames)
		{
			for (int f = 0; f < frames; f++)
			{
				inFrame = true;
				Time.Advance();
				Input.BeginFrame();
				RunStarts();
				foreach (JavaMessage m in javaMessages.Where(m => m.frame < Time.frameCount).ToList())
				{
					javaMessages.Remove(m);
					GameObject g = FindNamed(roots, "RaldabexPayObserver");
					if (g != null) g.SendMessage(m.method, m.value);
				}
				// This loop sends no FixedUpdate or OnGUI, unlike Unity, which calls FixedUpdate
				// on its fixed physics steps and OnGUI for GUI events.
				foreach (MonoBehaviour mb in Active<MonoBehaviour>())
					if (mb.live && mb.started) mb.Send("Update", null);
				foreach (NavMeshAgent agent in Active<NavMeshAgent>())
					if (agent.enabled) agent.Step();
				// Rigidbodies move by one Fall call per frame, not on Unity's fixed physics
				// timestep.
				foreach (Rigidbody body in Active<Rigidbody>())
					if (!body.isKinematic) body.Fall();
				foreach (Coroutine c in coroutines.ToList())
				{
					if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
					else if (c.Ready() && !c.Step()) coroutines.Remove(c);
				}
				foreach (Invocation i in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
				{
					if (!invokes.Remove(i) || i.owner.destroyed) continue;
					if (!i.owner.Send(i.method, null)) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				}
				foreach (MonoBehaviour mb in Active<MonoBehaviour>())
					if (mb.live && mb.started) mb.Send("LateUpdate", null);
				foreach (KeyValuePair<Object, float> d in destroys.Where(d => d.Value <= Time.time).ToList())
				{
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
				Input.EndFrame();
				inFrame = false;
				if (pendingLevel != null)
				{
					Action load = pendingLevel;
					pendingLevel = null;
					load();
				}
			}
		}

		// Start runs once for each enabled script before its first Update (scripts made by a Start get theirs too)
		static void RunStarts()
		{
			for (MonoBehaviour mb; (object)(mb = starts.Find(s => s.live || s.destroyed)) != null; )
			{
				starts.Remove(mb);
				if (mb.destroyed) continue;
				mb.started = true;
				mb.Send("Start", null);
			}
		}

		// components of type T on active scene objects, parents first
		internal static List<T> Active<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject g in roots.ToList()) Collect(g, list);
			return list;
		}

		static void Collect<T>(GameObject g, List<T> list) where T : Component
		{
			if (!g.active || g.destroyed) return;
			foreach (Component c in g.components)
				if (c is T) list.Add((T)c);
			foreach (Transform t in g.transform.children.ToList())
				Collect(t.gameObject, list);
		}

		static GameObject FindNamed(IEnumerable<GameObject> objects, string name)
		{
			foreach (GameObject g in objects)
			{
				if (!g.active) continue;
				if (g.name == name) return g;
				GameObject c = FindNamed(g.transform.children.Select(t => t.gameObject), name);
				if (c != null) return c;
			}
			return null;
		}

		internal static void EnterScene(GameObject g)
		{
			g.inScene = true;
			foreach (Transform t in g.transform.children) EnterScene(t.gameObject);
		}

		// after an active flag, parent or enabled flag changed: Awake/OnEnable/OnDisable down the tree
		internal static void RefreshTree(GameObject g)
		{
			foreach (Component c in g.components.ToList())
				if (c is MonoBehaviour) ((MonoBehaviour)c).Refresh();
			foreach (Transform t in g.transform.children.ToList())
				RefreshTree(t.gameObject);
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			if (g != null)
			{
				foreach (Transform t in g.transform.children.ToList()) DestroyNow(t.gameObject);
				foreach (Component c in g.components.ToList()) DestroyComponent(c);
				g.destroyed = true;
				if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
				else roots.Remove(g);
			}
			else if (o is Component)
			{
				// A Transform is skipped with no message, where Unity logs an error that a
				// Transform can't be destroyed.
				if (o is Transform) return;
				DestroyComponent((Component)o);
				((Component)o).go.components.Remove((Component)o);
			}
			else o.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.live)
			{
				mb.live = false;
				mb.Send("OnDisable", null);
			}
			if (mb != null && mb.awoken) mb.Send("OnDestroy", null);
			c.destroyed = true;
		}

		// Application.LoadLevel: at the end of the current frame, or at once between frames
		internal static void LoadLevel(string name)
		{
			Action load = () =>
			{
				foreach (GameObject g in roots.ToList())
					if (!g.keep) DestroyNow(g);
				Application.loadedLevelName = name;
				if (sceneBuilder != null) sceneBuilder(name);
			};
			if (inFrame) pendingLevel = load;
			else load();
		}

		// the billing SDK's answers arrive as messages to the object named RaldabexPayObserver
		internal static void Billing(string method)
		{
			if (method == "pay")
				javaMessages.Add(new JavaMessage { frame = Time.frameCount, method = "OnPayFinish", value = payPaid ? "0" : "1" });
			else if (method == "redeem")
				javaMessages.Add(new JavaMessage { frame = Time.frameCount, method = "OnRedeemFinish", value = "" });
			else if (method == "exit")
			{
				GameObject g = FindNamed(roots, "RaldabexPayObserver");
				if (g != null) g.SendMessage("OnAppExit");
			}
		}

		public static void Hold(KeyCode key)
		{
			Input.held.Add(key);
			Input.nextDown.Add(key);
		}

		public static void Release(KeyCode key)
		{
			Input.held.Remove(key);
			Input.nextUp.Add(key);
		}

		public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }

		public static void Touch(int fingerId, Vector2 position, TouchPhase phase)
		{
			int i = Input.touchList.FindIndex(t => t.fingerId == fingerId);
			Touch touch = new Touch { fingerId = fingerId, position = position, phase = phase };
			if (i < 0) Input.touchList.Add(touch);
			else Input.touchList[i] = touch;
		}

		public static void EndTouch(int fingerId)
		{
			int i = Input.touchList.FindIndex(t => t.fingerId == fingerId);
			if (i < 0) return;
			Touch touch = Input.touchList[i];
			touch.phase = TouchPhase.Ended;
			Input.touchList[i] = touch;
		}

		// "Root/Child/Child" from the scene roots; null when absent
		public static GameObject Find(string path)
		{
			int cut = path.IndexOf('/');
			GameObject root = roots.Find(g => g.name == (cut < 0 ? path : path.Substring(0, cut)));
			if (root == null || cut < 0) return root;
			Transform t = root.transform.Lookup(path.Substring(cut + 1), false);
			return t == null ? null : t.gameObject;
		}

		public static List<GameObject> Roots() { return roots.ToList(); }

		// as NGUI's UICamera delivers a click or press to the object under the finger (active objects only)
		public static void Click(string path) { Deliver(path, "OnClick", null); }
		public static void Press(string path) { Deliver(path, "OnPress", true); }
		public static void Unpress(string path) { Deliver(path, "OnPress", false); }

		static void Deliver(string path, string message, object value)
		{
			GameObject g = Find(path);
			if (g.activeInHierarchy) g.SendMessage(message, value);
		}

		// for tests: every object ends, pending work is dropped, time starts again at 0
		public static void Reset()
		{
			foreach (GameObject g in roots.ToList()) DestroyNow(g);
			roots.Clear();
			starts.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
			javaMessages.Clear();
			javaCalls.Clear();
			pendingLevel = null;
			sceneBuilder = null;
			quit = payPaid = false;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
			Time.timeScale = 1;
			Time.frameCount = 0;
			Input.held.Clear();
			Input.nextDown.Clear();
			Input.nextUp.Clear();
			Input.axes.Clear();
			Input.touchList.Clear();
			Application.loadedLevelName = "";
			Resources.cache.Clear();
			PlayerPrefs.store = null;
		}
	}
}
