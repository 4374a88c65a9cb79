// The example: the engine's part that the editor and player would do. It builds the three scenes in
// code (placeholder sizes, no art), runs the frames and reads the player's keys from typed lines.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
public static class Game {
	static GameObject Make(float x, float z, Transform parent = null, string tag = "Untagged") {
		var g = new GameObject { tag = tag };
		g.transform.position = new Vector3(x, 0, z);
		g.transform.SetParent(parent);
		return g;
	}
	static void Box(GameObject g, float x, float z, float front = 0) {
		var c = g.AddComponent<Collider>();
		(c.size, c.center) = (new Vector3(x, x, z), new Vector3(0, 0, front));
	}
	// A segment 10 long from z: the floor (child 0) holds the end marker (its child 0) and, under
	// its child 2's child 1, three rows of two pickups.
	static GameObject Segment(float z) {
		var root = Make(0, z);
		root.AddComponent<OnTrigger>();
		Box(root, 20, 10, 5);
		var floor = Make(0, z, root.transform);
		floor.AddComponent<Renderer>();
		Make(0, z + 10, floor.transform);
		Make(0, z, floor.transform);
		var holder = Make(0, z, floor.transform);
		Make(0, z, holder.transform);
		var rows = Make(0, z, holder.transform);
		for (int i = -1; i < 2; i++) {
			var row = Make(i, z, rows.transform);
			foreach (var d in new[] { 3, 7 }) {
				var p = Make(i, z + d, row.transform, "pickk");
				Box(p, 1, 1);
				p.AddComponent<Rotator>();
			}
		}
		return root;
	}
	// The scenes as the build settings number them: 0 the menu, 1 the game, 2 game over.
	public static List<GameObject> Scene(int n) {
		var ui = Make(0, 0);
		if (n == 0) ui.AddComponent<start>();
		if (n == 2) ui.AddComponent<Restart>();
		if (n != 1) {
			ui.AddComponent<quit>();
			return new() { ui };
		}
		var ball = Make(0, 0, null, "Player");
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<Renderer>();
		Box(ball, 1, 1);
		var s = ball.AddComponent<sphere>();
		(s.score, s.x, s.z) = (ui.AddComponent<Text>(), ball.AddComponent<AudioSource>(), ball.AddComponent<AudioSource>());
		var cam = Make(0, -6);
		cam.AddComponent<camera_controller>().player = ball;
		var sun = Make(0, 0);
		sun.AddComponent<Light>();
		sun.AddComponent<light>();
		var plan = Make(0, 0).AddComponent<Plan_infinite>();
		(plan.Generate, plan.current) = (Segment(-5), Segment(-5));
		return new() { ui, ball, cam, sun, plan.gameObject, plan.current };
	}
	public static GameObject[] Segments => Engine.roots.Where(g => g.GetComponent<OnTrigger>() != null).ToArray();
	public static string Show() {
		var s = Object.FindObjectOfType<sphere>();
		return "scene " + Engine.level + (s == null ? "" : $" | {s.score.text} | ball {s.transform.position} {s.GetComponent<Renderer>().material.color} | light {Object.FindObjectOfType<Light>().color} | segments {Segments.Length}: {string.Join(" ", Segments.Select(g => g.tag))}");
	}
	// One line: key names, buttons as Type.Method, and a number of frames (1 if none).
	public static void Play(string line) {
		int frames = 1;
		foreach (var w in line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries)) {
			if (int.TryParse(w, out int f)) frames = f;
			else if (w.Split('.') is [var type, var method]) Engine.Live().SelectMany(g => g.parts).OfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == type)?.Send(method);
			else if (System.Enum.TryParse(w, out KeyCode k)) Input.down.Add(k);
		}
		for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
	}
	public static void Main() {
		Engine.scenes = Scene;
		Engine.Load(0);
		System.Console.WriteLine(Show());
		for (string line; !Engine.quit && (line = System.Console.ReadLine()) != null; System.Console.WriteLine(Show())) Play(line);
	}
}
