// Stand-in for the NGUI plug-in: UIButton, which runs its onClick list when clicked.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour {
	public List<EventDelegate> onClick = new List<EventDelegate>();

	// A button whose collider is switched off takes no clicks.
	public bool isEnabled {
		get { return enabled && (collider == null || collider.enabled); }
		set {
			if (collider != null) collider.enabled = value;
			else enabled = value;
		}
	}

	void OnClick() {
		if (isEnabled) EventDelegate.Execute(onClick);
	}
}
