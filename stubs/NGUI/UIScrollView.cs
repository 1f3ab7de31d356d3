// Stand-in for the NGUI plug-in: UIScrollView, which moves its content under a fixed view.
using UnityEngine;

public class UIScrollView : MonoBehaviour {
	Vector3 startPosition;
	Vector2 dragAmount;

	void Awake() {
		startPosition = transform.localPosition;
	}

	// 0 shows the start of the content, 1 its end.
	public void SetDragAmount(float x, float y, bool updateScrollbars) {
		dragAmount = new Vector2(x, y);
	}

	// Moves the content by the drag amount of its span (the children's farthest offsets).
	public void UpdatePosition() {
		float spanX = 0f;
		float spanY = 0f;
		for (int i = 0; i < transform.childCount; ++i) {
			Vector3 p = transform.GetChild(i).localPosition;
			spanX = Mathf.Max(spanX, Mathf.Abs(p.x));
			spanY = Mathf.Max(spanY, Mathf.Abs(p.y));
		}
		transform.localPosition = startPosition + new Vector3(-dragAmount.x * spanX, dragAmount.y * spanY, 0f);
	}
}
