// Stand-in for the NGUI plug-in: TweenAlpha, which fades the widget on its object from one alpha to another.
using UnityEngine;

public class TweenAlpha : UITweener {
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor) {
		UIWidget widget = GetComponent<UIWidget>();
		if (widget == null) return;
		Color c = widget.color;
		c.a = Mathf.Lerp(from, to, factor);
		widget.color = c;
	}
}
