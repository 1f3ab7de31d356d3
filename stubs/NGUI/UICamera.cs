// Stand-in for the NGUI plug-in: UICamera, the camera that delivers touches to the UI.
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class UICamera : MonoBehaviour {
	// The camera the UI's touches go through.
	public static Camera currentCamera;

	void Awake() {
		currentCamera = camera;
	}
}
