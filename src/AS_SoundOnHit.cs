/*
 * Plays one random clip from Sounds on start and keeps the pitch tied to Time.timeScale, never
 * below 0.5, so slowed time lowers the pitch.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class AS_SoundOnHit : MonoBehaviour {
	AudioSource audiosource;
	public AudioClip[] Sounds;
	// Use this for initialization
	void Start () {
		if (audio != null && Sounds != null && Sounds.Length > 0)
		{
			// audiosource is set only when a clip was played, so Update does nothing otherwise.
			audiosource = audio;
			audiosource.pitch = Time.timeScale;
			// A timeScale of 0.2 gives pitch 0.5.
			if(audiosource.pitch < 0.5f)
			{
				audiosource.pitch = 0.5f;
			}
			audiosource.PlayOneShot (Sounds [Random.Range (0, Sounds.Length)]);
		}
	
	}
	
	void Update()
	{
		if(audiosource != null && Sounds != null && Sounds.Length > 0)
		{
			audiosource.pitch = Time.timeScale;
			if(audiosource.pitch < 0.5f)
			{
				audiosource.pitch = 0.5f;
			}
		}
	}
	
	
}
