// Stand-in for the NGUI plug-in: EventDelegate, the callback lists that widgets run.
using System.Collections.Generic;

public class EventDelegate {
	public delegate void Callback();

	Callback mCallback;

	public EventDelegate(Callback call) { mCallback = call; }

	// Adds the callback unless the list already holds it.
	public static EventDelegate Add(List<EventDelegate> list, Callback callback) {
		foreach (EventDelegate del in list) {
			if (del.mCallback == callback) return del;
		}
		EventDelegate ed = new EventDelegate(callback);
		list.Add(ed);
		return ed;
	}

	public static void Execute(List<EventDelegate> list) {
		for (int i = 0; i < list.Count; ++i) list[i].mCallback();
	}
}
