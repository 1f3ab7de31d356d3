// Stand-in for the NGUI plug-in: UILabel, a text widget.
public class UILabel : UIWidget {
	public string text = "";
}
