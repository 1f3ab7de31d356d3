// Stand-in for Thinksquirrel CameraShake: shakes the camera it sits on for a moment, then puts it back.
using UnityEngine;

namespace ThinksquirrelSoftware.Utilities
{
	public class CameraShake : MonoBehaviour
	{
		static CameraShake instance;

		public float shakeAmount = 0.2f;
		public float shakeTime = 0.5f;

		float timeLeft;
		Vector3 offset;

		void OnEnable()
		{
			instance = this;
		}

		// Shakes the shaker in the scene, if there is one.
		public static void Shake()
		{
			if (instance != null) instance.timeLeft = instance.shakeTime;
		}

		// Each frame the last offset comes off and a smaller random one goes on, until time is up.
		void LateUpdate()
		{
			if (timeLeft <= 0 && offset == Vector3.zero) return;
			transform.localPosition -= offset;
			offset = Vector3.zero;
			timeLeft -= Time.deltaTime;
			if (timeLeft > 0)
			{
				float size = shakeAmount * timeLeft / shakeTime;
				offset = new Vector3(Random.Range(-size, size), Random.Range(-size, size), 0f);
				transform.localPosition += offset;
			}
		}
	}
}
