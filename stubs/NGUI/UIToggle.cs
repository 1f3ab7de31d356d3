// Stand-in for the NGUI plug-in: UIToggle, a check box or, with a group number, a radio button.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour {
	static List<UIToggle> list = new List<UIToggle>();

	// The toggle whose onChange is running.
	public static UIToggle current;

	public int group;
	public bool startsActive;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool mIsActive = true;
	bool mStarted;

	// Before Start the value is only remembered; in a group a toggle is turned off by turning another on.
	public bool value {
		get { return mStarted ? mIsActive : startsActive; }
		set {
			if (!mStarted) startsActive = value;
			else if (group == 0 || value) Set(value);
		}
	}

	void OnEnable() { list.Add(this); }

	void OnDisable() { list.Remove(this); }

	void Start() {
		mStarted = true;
		mIsActive = !startsActive;
		Set(startsActive);
	}

	void OnClick() {
		if (enabled) value = !value;
	}

	void Set(bool state) {
		if (mIsActive == state) return;
		if (group != 0 && state) {
			foreach (UIToggle tog in list.ToArray()) {
				if (tog != this && tog.group == group) tog.Set(false);
			}
		}
		mIsActive = state;
		// Changes made by an onChange handler do not run further handlers.
		if (current == null) {
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}
}
