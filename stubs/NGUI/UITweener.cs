// Stand-in for the NGUI plug-in: UITweener, the base of tweens, stepping a 0..1 factor over duration.
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public enum Style {
		Once,
		Loop,
	}

	public Style style = Style.Once;
	public float duration = 1f;

	float mFactor;

	// Once ends the tween (disabled) at 1; Loop starts again from 0.
	void Update() {
		mFactor += Time.deltaTime / duration;
		if (mFactor >= 1f) {
			if (style == Style.Loop) {
				mFactor -= 1f;
			} else {
				mFactor = 1f;
				enabled = false;
			}
		}
		OnUpdate(mFactor);
	}

	public void ResetToBeginning() {
		mFactor = 0f;
		OnUpdate(mFactor);
	}

	protected abstract void OnUpdate(float factor);
}
