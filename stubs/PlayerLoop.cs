// The Unity stand-in's player loop: the host's part, which the example and the tests call. Each frame
// loads a level that was asked for, wakes and starts new scripts, sends the collision messages of
// boxes that start or stop overlapping (a minimal check in place of physics), calls Update and runs
// the Invoke calls that are due.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public static readonly List<string> Log = new List<string> ();
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Tuple<float, MonoBehaviour, string>> invokes = new List<Tuple<float, MonoBehaviour, string>> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>> ();
		internal static string levelToLoad;
		internal static KeyCode keyDown;
		static KeyCode keyPressed;

		public static void Register (string level, Action buildScene)
		{
			scenes [level] = buildScene;
		}

		// The key is down during the next frame only.
		public static void PressKey (KeyCode key)
		{
			keyPressed = key;
		}

		// Clears the whole world: every object, pending call, stored preference and log line.
		public static void Reset ()
		{
			foreach (GameObject gameObject in objects.ToArray ())
				Object.Destroy (gameObject);
			invokes.Clear ();
			touching.Clear ();
			PlayerPrefs.ints.Clear ();
			Log.Clear ();
			levelToLoad = null;
			Time.time = 0;
			Application.platform = RuntimePlatform.LinuxPlayer;
		}

		public static void Frame (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			keyDown = keyPressed;
			keyPressed = KeyCode.None;
			if (levelToLoad != null) {
				Application.loadedLevelName = levelToLoad;
				levelToLoad = null;
				foreach (GameObject gameObject in objects.ToArray ())
					if (!gameObject.kept)
						Object.Destroy (gameObject);
				Action buildScene;
				if (scenes.TryGetValue (Application.loadedLevelName, out buildScene))
					buildScene ();
			}
			foreach (MonoBehaviour script in Scripts ().Where (s => !s.awoken)) {
				script.awoken = true;
				script.Call ("Awake");
			}
			foreach (MonoBehaviour script in Scripts ().Where (s => !s.started)) {
				script.started = true;
				script.Call ("Start");
			}
			Physics ();
			foreach (MonoBehaviour script in Scripts ().Where (s => s.enabled))
				script.Call ("Update");
			foreach (var due in invokes.Where (i => i.Item1 <= Time.time).OrderBy (i => i.Item1).ToList ()) {
				invokes.Remove (due);
				if (due.Item2)
					due.Item2.Call (due.Item3);
			}
		}

		// The scripts of active objects, each checked again as it is reached, since a script can
		// destroy or hide objects that come after it.
		static IEnumerable<MonoBehaviour> Scripts ()
		{
			foreach (GameObject gameObject in objects.ToArray ())
				foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour> ().ToArray ())
					if (script && gameObject.activeInHierarchy)
						yield return script;
		}

		static void Physics ()
		{
			var boxes = objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Collider2D> ()).Where (c => c.enabled).ToList ();
			var now = new HashSet<Tuple<Collider2D, Collider2D>> ();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (Overlap (boxes [i], boxes [j]))
						now.Add (Tuple.Create (boxes [i], boxes [j]));
			foreach (var pair in now.Except (touching).ToList ())
				Send (pair, "OnCollisionEnter2D");
			foreach (var pair in touching.Except (now).ToList ())
				if (pair.Item1 && pair.Item2)
					Send (pair, "OnCollisionExit2D");
			touching.Clear ();
			touching.UnionWith (now);
		}

		static bool Overlap (Collider2D a, Collider2D b)
		{
			Vector3 distance = a.transform.position - b.transform.position;
			return Math.Abs (distance.x) * 2 < a.size.x + b.size.x && Math.Abs (distance.y) * 2 < a.size.y + b.size.y;
		}

		static void Send (Tuple<Collider2D, Collider2D> pair, string message)
		{
			foreach (MonoBehaviour script in pair.Item1.gameObject.components.OfType<MonoBehaviour> ().ToArray ())
				script.Call (message, new Collision2D { gameObject = pair.Item2.gameObject });
			foreach (MonoBehaviour script in pair.Item2.gameObject.components.OfType<MonoBehaviour> ().ToArray ())
				script.Call (message, new Collision2D { gameObject = pair.Item1.gameObject });
		}
	}
}
