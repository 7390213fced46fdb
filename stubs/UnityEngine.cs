// A plain stand-in for the Unity engine, which can't run here: the members src/ and example/Host.cs use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class GameObject {
	public Transform transform = new Transform ();
	List<Component> components = new List<Component> ();

	public T AddComponent<T> () where T : Component, new () {
		T component = new T ();
		component.gameObject = this;
		components.Add (component);
		return component;
	}

	public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }

	/// <summary>
	/// Every component with a method of that name, public or not, is called. If no component has
	/// it, nothing happens here, unlike Unity, whose default reports a missing receiver.
	/// </summary>
	public void SendMessage (string methodName) {
		foreach (Component component in components.ToArray ())
			component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (component, null);
	}
}

public class Transform {
	public Vector2 position;
}

public class Component {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
	public AudioSource audio { get { return gameObject.GetComponent<AudioSource> (); } }
	public Renderer renderer { get { return gameObject.GetComponent<Renderer> (); } }
}

public class MonoBehaviour : Component {
}

public class GUIText : Component {
	public int fontSize;
	public string text;
}

public class GUITexture : Component {
	public Rect pixelInset;
	public Texture texture;

	public Rect GetScreenRect () {
		return new Rect (transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
	}

	public bool HitTest (Vector2 point) { return GetScreenRect ().Contains (point); }
}

public class Texture {
}

public struct Rect {
	public float x, y, width, height;
	public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public bool Contains (Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
}

public struct Vector2 {
	public float x, y;
	public Vector2 (float x, float y) { this.x = x; this.y = y; }
}

public class AudioClip {
	public string name;
	public float length;
}

public class AudioSource : Component {
	public AudioClip clip;
	public bool loop;
	public float volume = 1;
	bool played;
	float startTime;

	public bool isPlaying { get { return played && (loop || Time.time < startTime + clip.length); } }

	public void Play () {
		played = true;
		startTime = Time.time;
		Console.WriteLine ("Play " + clip.name);
	}

	public void PlayOneShot (AudioClip clip) { Console.WriteLine ("PlayOneShot " + clip.name); }
}

public class Renderer : Component {
	public Material material = new Material ();
}

public class Material {
	Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();

	public Vector2 GetTextureOffset (string name) { return offsets.GetValueOrDefault (name); }
	public void SetTextureOffset (string name, Vector2 offset) { offsets[name] = offset; }
}

public static class Time {
	/// <summary>
	/// This is a plain field that Host.Frame advances; in Unity, Time.time is read-only and the
	/// engine advances it.
	/// </summary>
	public static float time;
}

public static class Screen {
	public static int width, height;
}

public static class Mathf {
	public static int RoundToInt (float f) { return (int)Math.Round (f); }
}

public static class Random {
	static System.Random random = new System.Random ();
	public static int Range (int min, int max) { return random.Next (min, max); }
}

public static class Debug {
	public static void Log (object message) { Console.WriteLine (message); }
}

public enum TouchPhase { Began, Ended }

public struct Touch {
	public Vector2 position;
	public TouchPhase phase;
}

public static class Input {
	public static Touch[] touches = new Touch[0];
	public static int touchCount { get { return touches.Length; } }
	public static Touch GetTouch (int index) { return touches[index]; }
}

// Saved to PlayerPrefs.txt, one key=value a line, and read back on first use.
public static class PlayerPrefs {
	static Dictionary<string, int> values = File.Exists ("PlayerPrefs.txt") ? File.ReadAllLines ("PlayerPrefs.txt").Select (line => line.Split ('=')).ToDictionary (pair => pair[0], pair => int.Parse (pair[1])) : new Dictionary<string, int> ();

	public static int GetInt (string key, int defaultValue) { return values.GetValueOrDefault (key, defaultValue); }
	public static void SetInt (string key, int value) { values[key] = value; }
	public static void Save () { File.WriteAllLines ("PlayerPrefs.txt", values.Select (pair => pair.Key + "=" + pair.Value)); }
	public static void DeleteAll () { values = new Dictionary<string, int> (); }
}

public static class Application {
	public static int loadedLevel;

	/// <summary>
	/// This sets the level at once and loads nothing, whereas Unity completes the load only in a
	/// later frame.
	/// </summary>
	public static void LoadLevel (int index) {
		loadedLevel = index;
		Console.WriteLine ("LoadLevel " + index);
	}

	public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }
}
