/*
 * Runs a touch-driven main menu. At start it sizes the GUI elements in proportion to the screen,
 * reads the highest saved level and the music setting from PlayerPrefs, and starts looping menu
 * music. Each frame it checks the first touch against every button, acting only when that touch
 * ends over one. Back and forward move a local level counter. Play stores that counter under
 * "selected", resume stores -1 there, and both then load scene 1. The music button flips the
 * "music" preference, which MusicPlayer also reads.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenu : MonoBehaviour {

	public GUIText resumeText, levelNumber, levelNumberShadow, title, titleShadow, moreGamesText, rateText;
	public GUITexture resume, back, forward, play, playSelected, moreGames, rateButton, background, musicButton;
	public Texture musicOn, musicOff;
	public AudioClip music;
	public AudioSource musicPlayer;

	/// <summary>
	/// Level currently shown; starts at the saved highest level and stays between 0 and that value.
	/// </summary>
	int level;

	// Use this for initialization
	void Start () {

		GameThrive.Init ("YOUR_GAMETHRIVE_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification, true);

		AdMobAndroid.init ("YOUR_ADMOB_AD_UNIT_ID");
		AdMobAndroid.createBanner (AdMobAndroidAd.smartBanner, AdMobAdPlacement.TopCenter);



		// Stretches the background to cover the whole screen in pixels.
		background.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

		// Font sizes follow screen width; for example, 720 px wide gives 720 / 11.85 ≈ 60.76,
		// rounded to 61.
		resumeText.fontSize = Mathf.RoundToInt (Screen.width / 11.85f);
		levelNumber.fontSize = Mathf.RoundToInt (Screen.width / 12.3f);
		levelNumberShadow.fontSize = Mathf.RoundToInt (Screen.width / 12.3f);
		title.fontSize = Mathf.RoundToInt (Screen.width / 12.8f);
		titleShadow.fontSize = Mathf.RoundToInt (Screen.width / 12.8f);
		moreGamesText.fontSize = Mathf.RoundToInt (Screen.width / 21.3f);
		rateText.fontSize = Mathf.RoundToInt (Screen.width / 21.3f);
		
		resume.pixelInset = new Rect (0, 0, Screen.width / 1.56f, Screen.height / 6f);
		// Both sides come from the width, so these buttons stay square on any aspect ratio.
		back.pixelInset = new Rect (0, 0, Screen.width / 5f, Screen.width / 5f);
		forward.pixelInset = new Rect (0, 0, Screen.width / 5f, Screen.width / 5f);
		play.pixelInset = new Rect (0, 0, Screen.width / 5f, Screen.width / 5f);
		playSelected.pixelInset = new Rect (0, 0, Screen.width / 1.45f, Screen.height / 5.026f);
		moreGames.pixelInset = new Rect(0,0,Screen.width / 2.5f, Screen.height / 7.5f);
		rateButton.pixelInset = new Rect (0,0,Screen.width / 2.5f, Screen.height / 7.5f);

		// Defaults to 0 when no level has been saved yet.
		level = PlayerPrefs.GetInt ("level", 0);
		levelNumber.text = "" + level;
		levelNumberShadow.text = "" + level;

		musicButton.pixelInset = new Rect(0, 0, Screen.width / 8.101f, Screen.height / 6.575f);

		// A separate AudioSource carries the music, leaving the component's own audio free for
		// click sounds.
		musicPlayer = gameObject.AddComponent<AudioSource>();
		musicPlayer.clip = music;
		musicPlayer.loop = true;
		// Music always plays, and volume alone mutes it, so toggling never has to restart the
		// clip.
		musicPlayer.Play ();
		if (PlayerPrefs.GetInt ("music", 1) == 1) {
			musicButton.texture = musicOn;
			musicPlayer.volume = 1.0f;
		} else {
			musicButton.texture = musicOff;
			musicPlayer.volume = 0.0f;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.touchCount > 0)
		{
			// Only touch 0 is checked, and each button is tested independently.
			if(resume.HitTest(Input.GetTouch(0).position))
			{
				// Acting on Ended makes one tap fire once instead of on every frame the finger is
				// down.
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					audio.PlayOneShot(audio.clip);
					// Play can never store -1 here, because level never drops below 0.
					PlayerPrefs.SetInt ("selected", -1);
					PlayerPrefs.Save ();
					Application.LoadLevel (1);
				}
			}
			
			if(back.HitTest(Input.GetTouch(0).position))
			{
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					audio.PlayOneShot(audio.clip);
					// Stops at 0.
					if (level != 0)
						level -= 1;

					levelNumber.text = "" + level;
					levelNumberShadow.text = "" + level;
					Debug.Log("back");
				}
			}

			if(forward.HitTest(Input.GetTouch(0).position))
			{
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					audio.PlayOneShot(audio.clip);
					// The upper bound is the saved highest level, reread on each tap; with 3 saved
					// and level at 3, nothing changes.
					if (level != PlayerPrefs.GetInt("level", 0))
						level += 1;

					levelNumber.text = "" + level;
					levelNumberShadow.text = "" + level;
					Debug.Log("forward");
				}
			}

			if(play.HitTest(Input.GetTouch(0).position))
			{
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					audio.PlayOneShot(audio.clip);
					// Saved before LoadLevel so the choice is stored before the scene changes.
					PlayerPrefs.SetInt ("selected", level);
					PlayerPrefs.Save ();
					Application.LoadLevel (1);
				}
			}

			if(moreGames.HitTest(Input.GetTouch(0).position))
			{
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					audio.PlayOneShot(audio.clip);
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
				}
			}

			if(rateButton.HitTest(Input.GetTouch(0).position))
			{
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					audio.PlayOneShot(audio.clip);
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.BubbleShootFree");
				}
			}

			if(musicButton.HitTest(Input.GetTouch(0).position))
			{
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					// The stored setting decides the direction. A stored value other than 0 or 1
					// matches neither branch and changes nothing.
					if (PlayerPrefs.GetInt("music", 1) == 1) {
						musicButton.texture = musicOff;
						musicPlayer.volume = 0.0f;
						PlayerPrefs.SetInt ("music", 0);
						PlayerPrefs.Save();
					} else if (PlayerPrefs.GetInt("music", 1) == 0) {
						musicButton.texture = musicOn;
						musicPlayer.volume = 1.0f;
						PlayerPrefs.SetInt ("music", 1);
						PlayerPrefs.Save();
					}
				}
			}
		}
	}
	static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive) {
	} 
}
