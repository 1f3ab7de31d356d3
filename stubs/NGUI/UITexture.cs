// Stand-in for the NGUI plug-in: UITexture, a widget showing a texture.
public class UITexture : UIWidget {
}
