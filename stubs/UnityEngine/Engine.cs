// A plain stand-in for Unity's player: a registry of scenes, a frame loop at a fixed 1/30 s, and typed
// commands in place of the touch screen and keys. Events and the screen print to Out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine {

	public static class Engine {
		public const float FrameTime = 1 / 30f;
		internal const float Epsilon = 1e-4f;
		public static TextWriter Out = Console.Out;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> destroying = new List<GameObject>();
		internal static string loading;
		internal static bool quitting;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
		}
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static List<GUI.Control> screen = new List<GUI.Control>();

		public static void Print(string line) { Out.WriteLine(line); }

		public static void Register(string name, Action build) { scenes[name] = build; }

		// Every scene object is destroyed and the named scene built.
		public static void Load(string name) {
			foreach (var go in objects)
				go.inScene = false;
			objects.Clear();
			destroying.Clear();
			routines.Clear();
			touching.Clear();
			loading = null;
			scenes[name]();
			Print("scene: " + name);
		}

		// Prefabs are built outside the scene and get no calls until copied into it.
		public static GameObject Prefab(GameObject go) {
			Remove(go);
			return go;
		}

		static void Remove(GameObject go) {
			go.inScene = false;
			objects.Remove(go);
			foreach (var child in go.transform.children.ToArray())
				Remove(child.gameObject);
		}

		static List<T> Live<T>() where T : Component {
			var live = new List<T>();
			foreach (var go in objects)
				if (go.activeInHierarchy)
					foreach (var c in go.components.OfType<T>())
						if (!(c is Behaviour) || (c as Behaviour).enabled)
							live.Add(c);
			return live;
		}

		static void Send(object script, string message, params object[] args) {
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(script, args);
		}

		static void Update(string message) {
			foreach (var b in Live<MonoBehaviour>())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
					Send(b, message);
		}

		public static void Frame() {
			foreach (var b in Live<MonoBehaviour>())
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy) {
					b.started = true;
					Send(b, "Start");
				}
			Triggers();
			Update("Update");
			foreach (var agent in Live<NavMeshAgent>())
				agent.Move();
			foreach (var animator in Live<Animator>())
				animator.Tick();
			foreach (var r in routines.ToArray())
				Resume(r);
			GUI.drawn = new List<GUI.Control>();
			// OnGUI runs once a frame here, unlike Unity, which calls it once for each GUI event,
			// layout and repaint among them, so several times a frame.
			Update("OnGUI");
			screen = GUI.drawn;
			Input.key = null;
			Input.down = Input.up = false;
			GUI.click = null;
			GUI.typed = null;
			foreach (var go in destroying) {
				go.transform.parent = null;
				Remove(go);
			}
			destroying.Clear();
			if (loading != null)
				Load(loading);
		}

		// OnTriggerEnter goes to the scripts of both colliders when their boxes begin to overlap.
		static void Triggers() {
			// Any two live colliders whose boxes overlap trigger here, with no Rigidbody or
			// trigger flag needed. This differs from Unity, which sends OnTriggerEnter only when a
			// trigger collider is involved and one of the pair has a Rigidbody.
			var colliders = Live<Collider>();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					Vector3 d = a.transform.position - b.transform.position;
					if (Math.Abs(d.x) * 2 >= a.size.x + b.size.x || Math.Abs(d.y) * 2 >= a.size.y + b.size.y || Math.Abs(d.z) * 2 >= a.size.z + b.size.z)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					foreach (var script in a.gameObject.components.OfType<MonoBehaviour>())
						Send(script, "OnTriggerEnter", b);
					foreach (var script in b.gameObject.components.OfType<MonoBehaviour>())
						Send(script, "OnTriggerEnter", a);
				}
			touching = now;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		// A coroutine stops when its object leaves the scene or is deactivated.
		static void Resume(Routine r) {
			if (!r.owner.gameObject.activeInHierarchy) {
				routines.Remove(r);
				return;
			}
			r.wait -= Time.deltaTime;
			if (r.wait <= Epsilon)
				Step(r);
		}

		static void Step(Routine r) {
			if (!r.body.MoveNext()) {
				routines.Remove(r);
				return;
			}
			// Any yielded value other than WaitForSeconds resumes the coroutine on the next frame.
			// Unity differs: yielding a started coroutine there waits until that coroutine
			// finishes.
			var wait = r.body.Current as WaitForSeconds;
			r.wait = wait == null ? 0 : wait.seconds;
		}

		public static void Frames(float seconds) {
			for (int n = (int)Math.Round(seconds / FrameTime); n > 0 && !quitting; n--)
				Frame();
		}

		// The mouse goes down on the active object named or tagged target, at its position or at point.
		public static bool Press(string target, Vector3? point) {
			Input.target = objects.FirstOrDefault(go => go.activeInHierarchy && (Same(go.name, target) || Same(go.tag, target)));
			if (Input.target == null) {
				Print("no object " + target);
				return false;
			}
			Input.point = point;
			Input.down = Input.held = true;
			return true;
		}

		static bool Same(string a, string b) { return string.Equals(a, b, StringComparison.OrdinalIgnoreCase); }

		static string Flat(string text) { return Regex.Replace(text ?? "", @"\s+", " ").Trim(); }

		static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

		// Reads one command a line until quit, the end of the input, or Application.Quit.
		public static void Run(TextReader input, TextWriter output) {
			Out = output;
			quitting = false;
			Frame();
			PrintScreen();
			string line;
			while (!quitting && (line = input.ReadLine()) != null && line.Trim() != "quit")
				Command(line);
		}

		// Runs one command, then one more frame (in which a held mouse comes up), and prints the screen.
		public static void Command(string line) {
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			string rest = line.Trim().Substring(words.Length > 0 ? words[0].Length : 0).Trim();
			switch (words.Length > 0 ? words[0] : "") {
			case "wait":
				Frames(Number(words[1]));
				break;
			case "click":
				var button = screen.FirstOrDefault(c => c.kind == "button" && Same(Flat(c.text), rest));
				if (button.kind == null) {
					Print("no button " + rest);
					break;
				}
				GUI.click = new[] { button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2 };
				Frame();
				break;
			case "type":
				GUI.typed = rest;
				Frame();
				break;
			case "key":
				Input.key = (KeyCode)Enum.Parse(typeof(KeyCode), rest, true);
				Frame();
				break;
			case "tap":
			case "hold":
				int at = words[0] == "tap" ? 2 : 3;
				Vector3? point = words.Length > at + 2 ? new Vector3(Number(words[at]), Number(words[at + 1]), Number(words[at + 2])) : (Vector3?)null;
				if (Press(words[1], point))
					Frames(words[0] == "tap" ? FrameTime : Number(words[2]));
				break;
			case "look":
				Look();
				break;
			default:
				Print("unknown command: " + line.Trim());
				break;
			}
			if (Input.held) {
				Input.held = false;
				Input.up = true;
			}
			if (quitting)
				return;
			Frame();
			PrintScreen();
		}

		static void PrintScreen() {
			foreach (var c in screen)
				Print((c.kind + ": " + Flat(c.text)).TrimEnd());
		}

		// The active scene objects: name, tag, position, the Renderer's material or hidden, the Animator's state.
		static void Look() {
			foreach (var go in objects.Where(o => o.activeInHierarchy).ToArray()) {
				string line = go.name + " " + go.tag + " " + go.transform.position;
				Renderer r = go.renderer;
				if (r != null)
					line += " " + (!r.enabled ? "hidden" : r.material == null ? "none" : r.material.name);
				Animator a = go.GetComponent<Animator>();
				if (a != null)
					line += " " + a.state;
				Print(line.TrimEnd());
			}
		}
	}
}
