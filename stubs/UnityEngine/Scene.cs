// Stand-in for the Unity engine (not Unity itself): objects, components and behaviours of the
// loaded scene. Host runs their frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Only null gives false here, while Unity also gives false for an object that has been
		/// destroyed.
		/// </summary>
		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null); }

		// Only what the scene holds is copied: the name, the position and the rotation.
		public static Object Instantiate (Object original)
		{
			// An original that is not a GameObject throws an InvalidCastException here, while
			// Unity's Instantiate clones any Object.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			return copy;
		}

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject g in Host.scene)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (type.IsInstanceOfType(c))
							return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject (string name) : this(name, true) { }

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			AddComponent<Transform>();
			if (inScene)
				Host.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public bool activeInHierarchy
		{
			get { Transform parent = transform.parent; return active && (parent == null || parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) { active = value; }

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour && Host.scene.Contains(this))
				Host.behaviours.Add(component as MonoBehaviour);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public static GameObject Find (string name)
		{
			// Only exact names match here, while Unity also takes a slash-separated path through
			// the hierarchy.
			foreach (GameObject g in Host.scene)
				if (g.name == name && g.activeInHierarchy)
					return g;
			return null;
		}

		// Calls the method of that name on every behaviour of the object that has one.
		public void SendMessage (string methodName)
		{
			// A message that no component answers is passed over silently here, while Unity by
			// default logs an error.
			foreach (Component c in components.ToArray())
				Host.Call(c, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	}

	// Positions are world positions; the parent only decides activeInHierarchy.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		public Transform parent;

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public void LookAt (Transform target) { rotation = Quaternion.LookRotation(target.position - position, Vector3.up); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print (object message) { Debug.Log(message); }

		// Runs the routine to its first yield now; Host resumes it on later frames.
		public void StartCoroutine (IEnumerator routine) { Host.StartRoutine(this, routine); }

		public void StartCoroutine (string methodName) { StartCoroutine((IEnumerator)Host.Call(this, methodName)); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Resources
	{
		// Art is not in the project: each path gives a blank placeholder outside the scene.
		public static Object Load (string path) { return new GameObject(path, false); }
	}
}
