// Stand-in for the Unity engine (not Unity itself): time, screen, input, scene loads, saved
// values, logging and the immediate-mode GUI, fed and read by Host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// One primary button, which also shows as touch 0, as on a phone.
	public static class Input
	{
		public static bool multiTouchEnabled;

		public static Vector3 mousePosition { get { return Host.pointer; } }
		public static bool GetMouseButtonDown (int button) { return button == 0 && Host.touching && Host.phase == TouchPhase.Began; }
		public static bool GetMouseButton (int button) { return button == 0 && Host.touching && Host.phase != TouchPhase.Ended; }

		public static Touch[] touches
		{
			get { return Host.touching ? new[] { new Touch { fingerId = 0, position = Host.pointer, phase = Host.phase } } : new Touch[0]; }
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// Takes effect at the end of the frame.
		public static void LoadLevel (string name) { Host.pendingLevel = name; }

		// No browser: the address is recorded.
		public static void OpenURL (string url) { Host.openedUrls.Add(url); }
	}

	// Kept in memory. Each value keeps its type: a string reads as the default through GetInt.
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt (string key, int defaultValue = 0)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static string GetString (string key, string defaultValue = "")
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetInt (string key, int value) { values[key] = value; }
		public static void SetString (string key, string value) { values[key] = value; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine(message); }
	}

	// Editor drawing: nothing is drawn.
	public static class Gizmos
	{
		public static Color color;

		public static void DrawSphere (Vector3 center, float radius) { }
		public static void DrawLine (Vector3 from, Vector3 to) { }
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	// GUI rects count y from the top of the screen; what is drawn is recorded in Host.drawn.
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Host.pointer.x, Screen.height - Host.pointer.y));
		}

		public static void Label (Rect position, string text) { Label(position, text, null); }
		public static void Label (Rect position, string text, GUIStyle style) { Host.Draw(text, position); }
		public static void DrawTexture (Rect position, Texture image) { Host.Draw(image ? image.name : "", position); }
	}

	public static class GUIUtility
	{
		// Turns what is drawn next by angle degrees about the pivot.
		public static void RotateAroundPivot (float angle, Vector2 pivot)
		{
			float cos = (float)Math.Cos(angle * Mathf.Deg2Rad), sin = (float)Math.Sin(angle * Mathf.Deg2Rad);
			Matrix4x4 turn = Matrix4x4.identity;
			turn[0, 0] = cos; turn[0, 1] = -sin; turn[0, 3] = pivot.x - cos * pivot.x + sin * pivot.y;
			turn[1, 0] = sin; turn[1, 1] = cos; turn[1, 3] = pivot.y - sin * pivot.x - cos * pivot.y;
			GUI.matrix = turn * GUI.matrix;
		}
	}
}
