// Stand-in for the NGUI plug-in: UIGrid, which lays its active children out in rows of cells.
using UnityEngine;

public class UIGrid : MonoBehaviour {
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	// Left to right, then down a row after maxPerLine cells (0: one row).
	public void Reposition() {
		int x = 0;
		int y = 0;
		for (int i = 0; i < transform.childCount; ++i) {
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeSelf) continue;
			t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, 0f);
			if (++x >= maxPerLine && maxPerLine > 0) {
				x = 0;
				++y;
			}
		}
	}
}
