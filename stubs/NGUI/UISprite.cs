// Stand-in for the NGUI plug-in: UISprite, a widget showing one sprite of an atlas by name.
public class UISprite : UIWidget {
	public string spriteName = "";
	// Part of the sprite shown, 0..1 (cool-down dials).
	public float fillAmount = 1f;
}
