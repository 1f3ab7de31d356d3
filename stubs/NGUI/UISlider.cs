// Stand-in for the NGUI plug-in: UISlider, a 0..1 value shown by a foreground widget.
using UnityEngine;

public class UISlider : MonoBehaviour {
	UIWidget mFG;
	float mValue = 1f;

	public float value {
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}

	// The foreground is the slider's child widget named "Foreground".
	public UIWidget foregroundWidget {
		get {
			if (mFG == null) mFG = transform.FindChild("Foreground").GetComponent<UIWidget>();
			return mFG;
		}
	}
}
