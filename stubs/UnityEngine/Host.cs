// Stand-in for the Unity engine (not Unity itself): the host's side, which the example program
// drives in the engine's place. It loads scenes through the loader it is given, runs frames of
// 0.02 s of scaled game time, delivers the primary button and keeps what the frame drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public class Drawing
		{
			public string text;
			public Rect rect;
			public float angle;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double resumeAt;
		}

		public const float FrameSeconds = 0.02f;
		// Builds the named scene's objects.
		public static Action<string> Loader;
		public static readonly List<Drawing> drawn = new List<Drawing>();
		public static readonly List<string> openedUrls = new List<string>();
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static string pendingLevel;
		internal static Vector3 pointer;
		internal static bool touching;
		internal static TouchPhase phase;
		static GameObject pressed;
		static int frameCount;
		static double clock, fixedClock;

		static Host () { Reset(); }

		public static IEnumerable<GameObject> Objects
		{
			get { foreach (GameObject g in scene.ToArray()) if (g.activeInHierarchy) yield return g; }
		}

		public static IDictionary<string, object> Prefs { get { return PlayerPrefs.values; } }

		// Back to a new start: no scene, no time, no saved values, nothing held or recorded.
		public static void Reset ()
		{
			scene.Clear(); behaviours.Clear(); routines.Clear(); drawn.Clear(); openedUrls.Clear(); PlayerPrefs.values.Clear();
			pendingLevel = null; touching = false; pressed = null; frameCount = 0; clock = fixedClock = 0;
			Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1; AudioListener.volume = 1;
			Screen.width = 1280; Screen.height = 720;
			Application.loadedLevelName = null;
		}

		public static void LoadLevel (string name)
		{
			scene.Clear(); behaviours.Clear(); routines.Clear(); pressed = null;
			Application.loadedLevelName = name;
			Loader(name);
		}

		public static void Press (Vector2 point) { pointer = point; touching = true; phase = TouchPhase.Began; }
		public static void Move (Vector2 point) { pointer = point; phase = TouchPhase.Moved; }
		public static void Release () { phase = TouchPhase.Ended; }

		public static void Frame ()
		{
			frameCount++;
			clock += FrameSeconds * Time.timeScale;
			Time.time = (float)clock;
			Time.deltaTime = FrameSeconds * Time.timeScale;
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.awoken && b.gameObject.activeInHierarchy)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start");
				}
			// As in Unity, FixedUpdate keeps to steps of scaled time: none while the time scale is 0.
			for (; fixedClock + FrameSeconds <= clock + 1e-6; fixedClock += FrameSeconds)
				Each("FixedUpdate");
			if (touching && phase == TouchPhase.Began && (pressed = ObjectAt(pointer)))
				pressed.SendMessage("OnMouseDown");
			if (touching && phase == TouchPhase.Ended && pressed)
				pressed.SendMessage("OnMouseUp");
			Each("Update");
			foreach (Routine r in routines.ToArray())
				if (!r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (frameCount > r.frame && clock >= r.resumeAt - 1e-6 && !Resume(r))
					routines.Remove(r);
			drawn.Clear();
			GUI.matrix = Matrix4x4.identity;
			Each("OnGUI");
			if (phase == TouchPhase.Ended)
				touching = false;
			phase = TouchPhase.Stationary;
			if (pendingLevel != null)
			{
				string name = pendingLevel;
				pendingLevel = null;
				LoadLevel(name);
			}
		}

		static void Each (string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
					Call(b, message);
		}

		// The frontmost GUITexture under the point, else the collider that the main camera sees there.
		static GameObject ObjectAt (Vector3 point)
		{
			GameObject front = null;
			foreach (GameObject g in scene)
				if (g.guiTexture && g.guiTexture.HitTest(point) && (!front || g.transform.position.z >= front.transform.position.z))
					front = g;
			RaycastHit hit;
			if (!front && Camera.main && Physics.Raycast(Camera.main.ScreenPointToRay(point), out hit))
				front = hit.transform.gameObject;
			return front;
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Resume(r))
				routines.Add(r);
		}

		// Runs the routine to its next yield; a WaitForSeconds waits scaled time, anything else a frame.
		static bool Resume (Routine r)
		{
			if (!r.body.MoveNext())
				return false;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frameCount;
			r.resumeAt = clock + (wait == null ? 0 : wait.seconds);
			return true;
		}

		internal static void Draw (string text, Rect rect)
		{
			float angle = (float)Math.Atan2(GUI.matrix[1, 0], GUI.matrix[0, 0]) * Mathf.Rad2Deg;
			drawn.Add(new Drawing { text = text, rect = rect, angle = angle });
		}

		// Messages are found by name, private ones and those of base classes included.
		internal static object Call (object target, string methodName)
		{
			string key = target.GetType().FullName + "." + methodName;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = target.GetType(); t != null && method == null; t = t.BaseType)
					method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = method;
			}
			return method == null ? null : method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
