// Stand-in for the Unity 4 engine: Animator (a store of parameters, no playback) and NavMeshAgent (straight-line moves).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, int> ints = new Dictionary<string, int>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetFloat(string name, float value) { floats[name] = value; }
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { int v; ints.TryGetValue(name, out v); return v; }
		// a trigger stays set: no state machine consumes it here
		public void SetTrigger(string name) { bools[name] = true; }
	}

	public class NavMeshAgent : Behaviour
	{
		Vector3 target;
		internal bool moving;

		public float speed { get; set; } = 3.5f;
		public Vector3 destination { set { target = value; moving = true; } }

		// disabling drops the path, as Unity does
		internal override void Changed() { moving = false; }

		internal void Step()
		{
			if (!moving) return;
			transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
			moving = transform.position != target;
		}
	}
}
