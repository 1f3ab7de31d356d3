// Stand-in for the NGUI plug-in (this game's customised copy): UIEventTrigger, press/release/click lists and a long press.
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour {
	const float LONG_PRESS_TIME = 0.5f;

	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();
	public List<EventDelegate> onClick = new List<EventDelegate>();
	// Runs every frame while a press is held past LONG_PRESS_TIME seconds of real time, until release.
	public List<EventDelegate> onLongPress = new List<EventDelegate>();

	bool isPressed;
	float pressTime;

	void OnPress(bool pressed) {
		isPressed = pressed;
		if (pressed) {
			pressTime = Time.realtimeSinceStartup;
			EventDelegate.Execute(onPress);
		} else {
			EventDelegate.Execute(onRelease);
		}
	}

	void OnClick() {
		EventDelegate.Execute(onClick);
	}

	void Update() {
		if (isPressed && Time.realtimeSinceStartup - pressTime >= LONG_PRESS_TIME) {
			EventDelegate.Execute(onLongPress);
		}
	}
}
