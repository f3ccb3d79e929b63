// Stand-in for the Unity engine's services and built-in components (Time, Input, Debug, PlayerPrefs, assets,
// audio, animation, colliders, UI and pointer events): the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		// Both are scaled by timeScale.
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { D, S }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) { return down.Contains(key); }
		/// <summary>
		/// Both key queries are true only in the frame after PressKey; Unity's GetKey stays true
		/// for as long as the key is held.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Application
	{
		public static int targetFrameRate;
	}

	// Kept in PlayerPrefs.json in the working folder, written on each change.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.json";
		static Dictionary<string, JsonElement> prefs;
		static Dictionary<string, JsonElement> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = System.IO.File.Exists(FileName) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(FileName)) : new Dictionary<string, JsonElement>();
				return prefs;
			}
		}
		static void Set(string key, object value)
		{
			Prefs[key] = JsonSerializer.SerializeToElement(value);
			System.IO.File.WriteAllText(FileName, JsonSerializer.Serialize(prefs));
		}
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Prefs.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void DeleteAll()
		{
			Prefs.Clear();
			System.IO.File.Delete(FileName);
		}
	}

	public class TextAsset : Object { public string text; }
	public class AudioClip : Object { }
	public class Camera : Component { }
	public class TrailRenderer : Component { public void Clear() { } }
	public class CanvasGroup : Component { public float alpha = 1; }
	public class Collider2D : Component { public Vector2 size; }

	public class AudioSource : Component
	{
		public AudioClip clip;
		/// <summary>
		/// Play sets this and nothing clears it, unlike Unity, where isPlaying turns false once the
		/// clip ends.
		/// </summary>
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	// Records the clip that plays; Play() plays the default clip, named "".
	public class Animation : Component
	{
		public string playing;
		public void Play() { playing = ""; }
		public void Play(string animation) { playing = animation; }
		public void Stop() { playing = null; }
		public void Rewind() { }
	}

	public class Animator : Component
	{
		Dictionary<string, int> ints;
		public void SetInteger(string name, int value) { (ints ??= new Dictionary<string, int>())[name] = value; }
		public int GetInteger(string name) { return ints != null && ints.TryGetValue(name, out var v) ? v : 0; }
	}

	public class HideInInspector : Attribute { }

	public static class RectTransformUtility
	{
		// A screen point is a canvas point.
		public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
		{
			// The rectangle and camera are ignored and the result is always true, unlike Unity,
			// which returns false when the point misses the rectangle's plane.
			worldPoint = screenPoint;
			return true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text = ""; }
	public class InputField : Component { public string text = ""; }
	public class Image : Component { }
	// A click sends method to target.
	public class Button : Component
	{
		public GameObject target;
		public string method;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
		public Camera enterEventCamera;
	}
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }
	public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
	public class SceneManager { }
}
