/*
 * Plays a random clip from the music array without looping, so playback stops at the clip's end.
 * Update then picks another random clip, chaining tracks. Volume is set once at start from the
 * "music" preference.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour {

	public AudioClip[] music;
	public AudioSource musicPlayer;
	
	// Use this for initialization
	void Start () {
		musicPlayer = gameObject.AddComponent<AudioSource>();
		musicPlayer.clip = music[Random.Range(0, music.Length)];
		musicPlayer.loop = false;
		if (PlayerPrefs.GetInt ("music", 1) == 1) {
			musicPlayer.volume = 1.0f;
		} else {
			musicPlayer.volume = 0.0f;
		}
		musicPlayer.Play ();
	}
	
	// Update is called once per frame
	void Update () {
		if (!musicPlayer.isPlaying) {
			musicPlayer.clip = music [Random.Range (0, music.Length)];
			musicPlayer.Play();
		}
	}
}
