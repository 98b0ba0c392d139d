// Stand-in for Unity's player and the device: UnityHost.Player runs the frames of the scene the
// host builds, and feeds it time, taps, keys, axes and the touches of objects (there is no physics
// engine: the host says which objects touch).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace UnityHost
{
	public static class Player
	{
		/// <summary>Where the log goes besides Log; Console by default, null for none.</summary>
		public static TextWriter Output = Console.Out;
		public static readonly List<string> LogLines = new List<string>();
		/// <summary>Builds the scene asked for by LoadLevel; null logs that no scene is built.</summary>
		public static Action<int> Loader;
		public static bool HasQuit { get; private set; }
		static List<string> lastDraws = new List<string>();
		public static IReadOnlyList<string> Draws { get { return lastDraws; } }
		/// <summary>The scene's objects, active or not.</summary>
		public static IReadOnlyList<GameObject> Objects { get { return Scene.objects.ToArray(); } }
		static Vector2? pendingClick;

		public static void Log(string line)
		{
			LogLines.Add(line);
			if (Output != null) Output.WriteLine(line);
		}

		/// <summary>Raised by Reset, for the plugin stand-ins to forget their state.</summary>
		public static event Action Resetting;

		public static void Reset()
		{
			if (Resetting != null) Resetting();
			foreach (GameObject g in Scene.objects.ToArray()) g.DestroyNow();
			Scene.objects.Clear();
			Time.clock = 0;
			Time.timeScale = 1;
			Time.frameCount = 0;
			Time.deltaTime = 0;
			PlayerPrefs.Clear();
			Input.Clear();
			Resources.assets.Clear();
			GUI.skin = null;
			GUI.color = Color.white;
			AudioListener.pause = false;
			AudioListener.volume = 1;
			UnityEngine.Advertisements.Advertisement.Reset();
			Social.Active = null;
			Screen.width = 1280;
			Screen.height = 720;
			Application.loadedLevel = 0;
			Application.levelToLoad = null;
			LogLines.Clear();
			lastDraws = new List<string>();
			pendingClick = null;
			HasQuit = false;
		}

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		/// <summary>Makes an asset that Resources.Load finds; a GameObject leaves the scene, as a prefab.</summary>
		public static void Register(string path, UnityEngine.Object asset)
		{
			GameObject g = asset as GameObject;
			if (g != null) RemoveFromScene(g);
			Resources.assets[path] = asset;
		}

		static void RemoveFromScene(GameObject g)
		{
			Scene.objects.Remove(g);
			foreach (Transform child in g.transform.children) RemoveFromScene(child.gameObject);
		}

		/// <summary>Empties the scene, sets loadedLevel and calls the Loader, at once.</summary>
		public static void LoadLevel(int index)
		{
			foreach (GameObject g in Scene.objects.ToArray()) g.DestroyNow();
			Scene.objects.Clear();
			Application.loadedLevel = index;
			if (Loader != null) Loader(index);
			else Log("LoadLevel " + index + ": no scene is built for it");
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return Scene.objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray());
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.gameObject.activeInHierarchy; }

		static void Run(Action action)
		{
			try { action(); }
			catch (Exception e) { Log("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim()); }
		}

		static void Phase(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b) && b.enabled && b.started) Run(() => Messages.Send(b, message));
		}

		public static void Frame(float dt = 0.02f)
		{
			if (HasQuit) return;
			Time.frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Time.clock += Time.deltaTime;
			GUI.BeginFrame(pendingClick);
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b) && b.enabled && !b.started)
				{
					b.started = true;
					Run(() => Messages.Send(b, "Start"));
				}
			Phase("FixedUpdate");
			Phase("Update");
			foreach (MonoBehaviour b in Behaviours())
			{
				if (!Live(b)) continue;
				foreach (Invocation i in b.invokes.ToArray())
				{
					if (Time.clock + 1e-6 < i.due || !b.invokes.Contains(i)) continue;
					if (i.repeat > 0) i.due += i.repeat;
					else b.invokes.Remove(i);
					Run(() =>
					{
						if (Messages.Find(b.GetType(), i.method) == null) Log("Trying to Invoke method: " + b.GetType().Name + "." + i.method + " couldn't be called.");
						else Messages.Send(b, i.method);
					});
				}
				foreach (Coroutine c in b.coroutines.ToArray())
					Run(() => { if (!c.Step()) b.coroutines.Remove(c); });
			}
			foreach (GameObject g in Scene.objects.ToArray())
			{
				if (g.destroyAt >= 0 && Time.clock + 1e-6 >= g.destroyAt) g.DestroyNow();
				else foreach (Component c in g.components.ToArray())
					if (c.destroyAt >= 0 && Time.clock + 1e-6 >= c.destroyAt) c.DestroyNow();
			}
			Phase("LateUpdate");
			Phase("OnGUI");
			foreach (GUITexture t in Scene.Active().SelectMany(g => g.components.OfType<GUITexture>()).Where(t => t.enabled))
			{
				Rect r = t.ScreenRect;
				GUI.Note("GUITexture " + (t.texture ? t.texture.name : t.name) + " " + new Rect(r.x, Screen.height - r.y - r.height, r.width, r.height));
			}
			lastDraws = new List<string>(GUI.draws);
			Input.Clear();
			pendingClick = null;
			if (Application.levelToLoad.HasValue)
			{
				int level = Application.levelToLoad.Value;
				Application.levelToLoad = null;
				LoadLevel(level);
			}
		}

		/// <summary>Runs frames of dt until the given seconds of game time have passed.</summary>
		public static void Wait(float seconds, float dt = 0.02f)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / dt));
			for (int i = 0; i < frames && !HasQuit; i++) Frame(dt);
		}

		/// <summary>A tap at (x, y) in GUI coordinates (origin top left), for one frame.</summary>
		public static void Click(float x, float y)
		{
			pendingClick = new Vector2(x, y);
			Input.mouseDown = true;
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			Input.touchList.Add(new Touch { position = new Vector2(x, Screen.height - y), phase = TouchPhase.Began });
			Frame();
		}

		/// <summary>A touch at (x, y) in GUI coordinates, in the given phase, for one frame.</summary>
		public static void Touch(float x, float y, TouchPhase phase)
		{
			Input.touchList.Add(new Touch { position = new Vector2(x, Screen.height - y), phase = phase });
			Frame();
		}

		/// <summary>Presses a key and holds it for the given frames.</summary>
		public static void Key(KeyCode key, int frames = 1)
		{
			for (int i = 0; i < frames; i++)
			{
				if (i == 0) Input.pressed.Add(key);
				Input.held.Add(key);
				Frame();
			}
		}

		/// <summary>An input axis value for the next frame.</summary>
		public static void Axis(string name, float value) { Input.axes[name] = value; }
		/// <summary>The device's acceleration for the next frame.</summary>
		public static void Acceleration(Vector3 value) { Input.acceleration = value; }

		static Collider ColliderOf(GameObject g) { return g.GetComponent<Collider>() ?? g.AddComponent<BoxCollider>(); }

		static void Both(GameObject a, GameObject b, string message, Func<GameObject, object> argument)
		{
			object forA = argument(b), forB = argument(a);
			foreach (Component c in a.components.ToArray()) if (c is MonoBehaviour) Run(() => Messages.Send(c, message, forA));
			foreach (Component c in b.components.ToArray()) if (c is MonoBehaviour) Run(() => Messages.Send(c, message, forB));
		}

		public static void Trigger(GameObject a, GameObject b) { Both(a, b, "OnTriggerEnter", ColliderOf); }
		public static void TriggerStay(GameObject a, GameObject b) { Both(a, b, "OnTriggerStay", ColliderOf); }
		public static void TriggerExit(GameObject a, GameObject b) { Both(a, b, "OnTriggerExit", ColliderOf); }

		public static void Collide(GameObject a, GameObject b, params Vector3[] points)
		{
			ContactPoint[] contacts = points.Select(p => new ContactPoint { point = p }).ToArray();
			Both(a, b, "OnCollisionEnter", g => new Collision { collider = ColliderOf(g), contacts = contacts });
		}

		public static void Quit()
		{
			PlayerPrefs.Save();
			HasQuit = true;
		}

		/// <summary>The typed-command loop: click X Y, key NAME, wait SECONDS, screen, prefs, quit.</summary>
		public static void Run(TextReader input)
		{
			Frame();
			string line;
			while (!HasQuit && (line = input.ReadLine()) != null)
			{
				string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (w.Length == 0) continue;
				try
				{
					switch (w[0])
					{
					case "click": Click(Number(w[1]), Number(w[2])); break;
					case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); break;
					case "wait":
						// A device's seconds pass in real time too, so web requests can answer.
						for (float t = 0; t < Number(w[1]) - 0.001f && !HasQuit; t += 0.02f)
						{
							System.Threading.Thread.Sleep(20);
							Frame();
						}
						break;
					case "screen": foreach (string d in Draws) Output?.WriteLine(d); break;
					case "prefs":
						foreach (var kv in PlayerPrefs.Values.OrderBy(kv => kv.Key, StringComparer.Ordinal)) Output?.WriteLine(kv.Key + " = " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
						break;
					case "quit": Quit(); break;
					default: Output?.WriteLine("unknown command: " + w[0]); break;
					}
				}
				catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
				{
					Output?.WriteLine("bad command: " + line);
				}
			}
			if (!HasQuit) Quit();
		}

		static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	}
}
