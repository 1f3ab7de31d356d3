// Stand-in for the Unity 4 engine: audio (AudioClip, AudioSource keeping its play state; nothing is heard).
namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float pitch { get; set; } = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
	}
}
