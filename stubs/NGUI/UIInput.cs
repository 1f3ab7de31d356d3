// Stand-in for the NGUI plug-in: UIInput, a text entry field.
using UnityEngine;

public class UIInput : MonoBehaviour {
	public string value = "";
}
