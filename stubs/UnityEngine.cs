// A plain stand-in for the Unity engine, not the engine itself: only the types and members that the
// game's scripts, the example and the tests call. It draws and plays nothing; what the engine would
// show or do (a sound, a scene load, a URL) is written to the log. PlayerLoop, in PlayerLoop.cs, runs
// the frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal virtual bool Alive { get { return true; } }

		public static implicit operator bool (Object obj)
		{
			return (object)obj != null && obj.Alive;
		}

		/// <summary>
		/// Removes a GameObject and its children at once, where Unity waits for the end of the
		/// frame; a component passed here stays, unlike Unity, which removes it.
		/// </summary>
		public static void Destroy (Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if ((object)gameObject != null)
				gameObject.Remove ();
		}

		/// <summary>
		/// A component passed here throws on the cast, where Unity keeps that component's whole
		/// object.
		/// </summary>
		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		bool destroyed;
		bool activeSelf = true;
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<RectTransform> ();
			PlayerLoop.objects.Add (this);
		}

		internal override bool Alive { get { return !destroyed; } }

		public bool activeInHierarchy {
			get { return activeSelf && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component component in components)
				if (component is T)
					return component as T;
			return null;
		}

		public static GameObject Find (string name)
		{
			return PlayerLoop.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		internal void Remove ()
		{
			destroyed = true;
			PlayerLoop.objects.Remove (this);
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.Remove ();
			transform.parent = null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		internal override bool Alive { get { return gameObject.Alive; } }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke (string methodName, float time)
		{
			PlayerLoop.invokes.Add (Tuple.Create (Time.time + time, this, methodName));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}

		internal void Call (string methodName, params object[] arguments)
		{
			var method = GetType ().GetMethod (methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (this, arguments);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if ((object)parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if ((object)value != null)
					value.children.Add (this);
			}
		}

		public Vector3 position {
			// Only positions add up here; parent rotation and scale are ignored, unlike Unity.
			get { return (object)parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = (object)parent == null ? value : value - parent.position; }
		}

		public void Translate (Vector3 translation)
		{
			localPosition = localPosition + translation;
		}

		public Transform FindChild (string name)
		{
			return children.Find (child => child.gameObject.name == name);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition {
			get { return localPosition; }
			set { localPosition = new Vector3 (value.x, value.y, localPosition.z); }
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			bools [name] = value;
		}

		public bool GetBool (string name)
		{
			bool value;
			return bools.TryGetValue (name, out value) && value;
		}
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip)
		{
			Debug.Log ("PlayOneShot " + clip.name);
		}
	}

	public class Collider2D : Behaviour
	{
		public Vector2 size;
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		public Vector3 (float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Mathf.Clamp01 (t);
		}

		public override string ToString ()
		{
			return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static float Clamp01 (float value)
		{
			return Math.Clamp (value, 0f, 1f);
		}

		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Clamp01 (t);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return key == PlayerLoop.keyDown;
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel (string name)
		{
			Debug.Log ("LoadLevel " + name);
			PlayerLoop.levelToLoad = name;
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL " + url);
		}

		public static void Quit ()
		{
			Debug.Log ("Quit");
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		public static int GetInt (string key)
		{
			int value;
			ints.TryGetValue (key, out value);
			return value;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			PlayerLoop.Log.Add (message.ToString ());
			Console.WriteLine (message);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Slider : Behaviour
	{
		/// <summary>
		/// Setting value raises no change event, unlike Unity's Slider.
		/// </summary>
		public float value;
	}

	public class ScrollRect : Behaviour
	{
		/// <summary>
		/// Nothing here moves content by velocity or slows it by inertia, as Unity's ScrollRect
		/// does.
		/// </summary>
		public Vector2 velocity;
		public bool inertia = true;

		public void StopMovement ()
		{
			velocity = new Vector2 ();
		}
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent
		{
			internal Action listeners = delegate {};

			public void AddListener (Action call)
			{
				listeners += call;
			}
		}

		// What Unity's event system does with a tap on the button.
		public void OnPointerClick ()
		{
			if (gameObject.activeInHierarchy && enabled && interactable)
				onClick.listeners ();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventTrigger : MonoBehaviour
	{
	}
}
