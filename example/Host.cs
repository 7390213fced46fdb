// Plays the Unity player: builds the scenes, runs Start and Update frame by frame, turns lines into taps.
using System;
using System.Reflection;
using UnityEngine;

public class Host {

	/// <summary>
	/// Components of these objects get Start when loaded and Update on each Frame. LoadGame swaps
	/// the menu object out for the game objects, so the menu stops updating.
	/// </summary>
	GameObject[] scene;
	public MainMenu menu;
	public MusicPlayer musicPlayer;
	public TextureMovement textureMovement;

	/// <summary>
	/// Screen size and loadedLevel are static, so each new Host resets them, while PlayerPrefs
	/// carries over from earlier Hosts.
	/// </summary>
	public Host (int width, int height) {
		Screen.width = width;
		Screen.height = height;
		Application.loadedLevel = 0;
		GameObject menuObject = new GameObject ();
		menuObject.AddComponent<AudioSource> ().clip = new AudioClip { name = "click", length = 0.2f };
		menu = menuObject.AddComponent<MainMenu> ();
		// Each public GUIText field gets a new GUIText that is attached to no GameObject.
		foreach (FieldInfo field in typeof (MainMenu).GetFields ())
			if (field.FieldType == typeof (GUIText))
				field.SetValue (menu, new GUIText ());
		// Positions are screen fractions: on 1080×1920, musicButton's (0.85, 0.8) puts its
		// rectangle at (918, 1536) plus its pixelInset.
		menu.background = Place (0, 0);
		menu.playSelected = Place (0, 0);
		menu.resume = Place (0, 0.8f);
		menu.musicButton = Place (0.85f, 0.8f);
		menu.back = Place (0, 0.4f);
		menu.forward = Place (0.3f, 0.4f);
		menu.play = Place (0.6f, 0.4f);
		menu.moreGames = Place (0, 0.1f);
		menu.rateButton = Place (0.5f, 0.1f);
		menu.musicOn = new Texture ();
		menu.musicOff = new Texture ();
		menu.music = new AudioClip { name = "menu music", length = 30 };
		Load (menuObject);
	}

	static GUITexture Place (float x, float y) {
		GameObject element = new GameObject ();
		element.transform.position = new Vector2 (x, y);
		return element.AddComponent<GUITexture> ();
	}

	/// <summary>
	/// Replaces the scene, then sends Start to each object's components in the order given.
	/// </summary>
	void Load (params GameObject[] objects) {
		scene = objects;
		foreach (GameObject gameObject in scene)
			gameObject.SendMessage ("Start");
	}

	void LoadGame () {
		GameObject music = new GameObject ();
		musicPlayer = music.AddComponent<MusicPlayer> ();
		musicPlayer.music = new AudioClip[3];
		for (int i = 0; i < 3; i++)
			musicPlayer.music[i] = new AudioClip { name = "track " + (i + 1), length = i + 2 };
		GameObject background = new GameObject ();
		background.AddComponent<Renderer> ();
		textureMovement = background.AddComponent<TextureMovement> ();
		textureMovement.moveSpeed = 0.01f;
		textureMovement.moveSpeedx = 0.002f;
		Load (music, background);
	}

	public void Frame () {
		// Update sees this frame's touches and time. Then time advances by 1/60 s and the touches
		// are cleared, so a tap lasts exactly one frame.
		foreach (GameObject gameObject in scene)
			gameObject.SendMessage ("Update");
		Time.time += 1 / 60f;
		Input.touches = new Touch[0];
		// This is checked after Update, so the game objects first update on the next frame. The
		// null check means LoadGame runs only once.
		if (Application.loadedLevel == 1 && musicPlayer == null)
			LoadGame ();
	}

	// One frame; its one touch ends on the named button's centre.
	public void Tap (string name) {
		// The name must be a public GUITexture field of MainMenu. For example, play at (0.6, 0.4)
		// on 1080×1920 is touched at (648, 768), plus its inset's x and y, plus half its size.
		GUITexture button = (GUITexture)typeof (MainMenu).GetField (name).GetValue (menu);
		Rect rect = button.GetScreenRect ();
		Input.touches = new Touch[] { new Touch { phase = TouchPhase.Ended, position = new Vector2 (rect.x + rect.width / 2, rect.y + rect.height / 2) } };
		Frame ();
	}

	public string Status () {
		if (musicPlayer == null)
			return "level " + menu.levelNumber.text + ", selected " + PlayerPrefs.GetInt ("selected", 0) + ", volume " + menu.musicPlayer.volume + ", scene " + Application.loadedLevel;
		Vector2 offset = textureMovement.renderer.material.GetTextureOffset ("_MainTex");
		return "playing " + musicPlayer.musicPlayer.clip.name + ", volume " + musicPlayer.musicPlayer.volume + ", offset " + offset.x.ToString ("0.###") + " " + offset.y.ToString ("0.###");
	}

	static void Main (string[] args) {
		// Two arguments set width and height; otherwise the screen is 1080×1920.
		Host host = args.Length == 2 ? new Host (int.Parse (args[0]), int.Parse (args[1])) : new Host (1080, 1920);
		Console.WriteLine ("resume font " + host.menu.resumeText.fontSize + ", square button " + host.menu.back.pixelInset.width + ", music " + (host.menu.musicButton.texture == host.menu.musicOn ? "on, " : "off, ") + host.Status ());
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (line.StartsWith ("frames "))
				for (int i = int.Parse (line.Substring (7)); i > 0; i--)
					host.Frame ();
			else
				host.Tap (line);
			Console.WriteLine (host.Status ());
		}
	}
}
