/*
 * xUnit tests drive Host through taps and frames and check MainMenu's layout, its saved settings
 * and what gets printed. Each test's constructor clears PlayerPrefs in memory and captures Console
 * output in a StringWriter, so Count can tally lines printed by the AdMob, GameThrive, AudioSource
 * and Application calls. A test seeds PlayerPrefs before building a Host, and later Hosts in the
 * same test see what earlier taps saved.
 */
using System.IO;
using UnityEngine;
using Xunit;

// One class, as the engine's state is static.
public class MenuTests {

	StringWriter output = new StringWriter ();

	public MenuTests () {
		PlayerPrefs.DeleteAll ();
		System.Console.SetOut (output);
	}

	static Host Start () {
		return new Host (1080, 1920);
	}

	/// <summary>
	/// This counts matches of the text anywhere in the output, not whole lines, because splitting
	/// on it yields one more piece than there are matches.
	/// </summary>
	int Count (string line) {
		return output.ToString ().Split (line).Length - 1;
	}

	[Fact]
	public void StartLaysOutTheMenuRegistersForPushAndShowsTheBanner () {
		MainMenu menu = Start ().menu;
		Assert.Equal (91, menu.resumeText.fontSize);
		Assert.Equal (216, menu.play.pixelInset.height);
		Assert.Equal (1920, menu.background.pixelInset.height);
		Assert.Equal (1, Count ("GameThrive: registered"));
		Assert.Equal (1, Count ("AdMob: smartBanner at TopCenter"));
	}

	[Fact]
	public void ShowsTheUnlockedLevelAndStepsWithinIt () {
		PlayerPrefs.SetInt ("level", 1);
		Host host = Start ();
		host.Tap ("forward");
		Assert.Equal ("1", host.menu.levelNumber.text);
		host.Tap ("back");
		host.Tap ("back");
		Assert.Equal ("0", host.menu.levelNumberShadow.text);
	}

	[Fact]
	public void PlayAndResumeSaveTheSelectionAndLoadSceneOne () {
		PlayerPrefs.SetInt ("level", 2);
		Host host = Start ();
		host.Tap ("back");
		host.Tap ("play");
		Assert.Equal (1, PlayerPrefs.GetInt ("selected", 0));
		Assert.Equal (1, Application.loadedLevel);
		Start ().Tap ("resume");
		Assert.Equal (-1, PlayerPrefs.GetInt ("selected", 0));
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void MusicButtonTogglesVolumeTextureAndSetting () {
		Host host = Start ();
		Assert.True (host.menu.musicPlayer.loop && host.menu.musicPlayer.isPlaying);
		host.Tap ("musicButton");
		Assert.Equal (0, host.menu.musicPlayer.volume);
		// A new Host starts from the music setting that the tap above left in PlayerPrefs.
		host = Start ();
		Assert.Same (host.menu.musicOff, host.menu.musicButton.texture);
		host.Tap ("musicButton");
		Assert.Equal (1, host.menu.musicPlayer.volume);
		Assert.Same (host.menu.musicOn, host.menu.musicButton.texture);
		Assert.Equal (0, Count ("PlayOneShot"));
		PlayerPrefs.SetInt ("music", 2);
		Start ().Tap ("musicButton");
		Assert.Equal (2, PlayerPrefs.GetInt ("music", 1));
	}

	[Fact]
	public void StoreButtonsOpenTheirAddressesAndEveryOtherButtonClicksOnce () {
		Host host = Start ();
		host.Tap ("back");
		host.Tap ("moreGames");
		host.Tap ("rateButton");
		host.Tap ("resume");
		Assert.Equal (1, Count ("developer?id=Example+Studio"));
		Assert.Equal (1, Count ("details?id=com.examplestudio.BubbleShootFree"));
		Assert.Equal (4, Count ("PlayOneShot click"));
	}

	[Fact]
	public void TouchThatHasNotEndedFiresNothing () {
		Host host = Start ();
		// The touch is set directly rather than through Tap; Frame clears it after Update.
		Input.touches = new Touch[] { new Touch { position = new Vector2 (108, 876), phase = TouchPhase.Began } };
		host.Frame ();
		Assert.Equal (0, Count ("PlayOneShot"));
	}

	[Fact]
	public void SceneOnePlaysTracksAtTheSavedVolumeAndScrollsTheTexture () {
		PlayerPrefs.SetInt ("music", 0);
		Host host = Start ();
		host.Tap ("play");
		// 300 frames advance Time.time by 5 s, which is longer than any of the 2-to-4-second
		// tracks.
		for (int i = 0; i < 300; i++)
			host.Frame ();
		Assert.Equal (0, host.musicPlayer.musicPlayer.volume);
		Assert.True (host.musicPlayer.musicPlayer.isPlaying && Count ("Play track") > 1);
		Vector2 offset = host.textureMovement.renderer.material.GetTextureOffset ("_MainTex");
		// The values 0.6 and 3 match 300 × 0.002 and 300 × 0.01, the speeds Host sets, over the
		// 300 frames after the game scene loads.
		Assert.Equal (0.6f, offset.x, 0.001f);
		Assert.Equal (3, offset.y, 0.001f);
	}
}
