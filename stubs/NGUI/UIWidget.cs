// Stand-in for the NGUI plug-in: UIWidget, the base of labels, sprites and textures.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	public void SetDimensions(int w, int h) {
		width = w;
		height = h;
	}
}
