using UnityEngine;

public class AudioManager : MonoBehaviour {
	public static AudioManager instance;
	public AudioSource musicSource;
	public AudioSource soundSource;

	void Awake () {
		instance = this;
	}

	// Plays the clip once over the music.
	public void PlaySound (AudioClip clip) {
		soundSource.PlayOneShot(clip);
	}
}
