// Stand-in for the Unity engine, not the engine: the members src/ calls, and in Engine a plain loop
// (frames, physics, triggers, scene loading) so that the scripts can run.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace UnityEngine {
	public enum KeyCode { A, D, E, Q, W, Space, Escape }
	public enum ForceMode { Force }
	public record struct Vector3(float x, float y, float z) {
		public static Vector3 up => new(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}
	/// <summary>
	/// Identity here is the all-zero default struct, unlike Unity's (0, 0, 0, 1); Instantiate
	/// ignores the rotation anyway.
	/// </summary>
	public struct Quaternion { public static Quaternion identity; }
	public record struct Color(float r, float g, float b) {
		public static Color red => new(1, 0, 0);
		public static Color green => new(0, 1, 0);
		public static Color blue => new(0, 0, 1);
		public static Color gray => new(.5f, .5f, .5f);
		public static Color white => new(1, 1, 1);
		/// <summary>
		/// Any colour not listed prints as white, unlike Unity, which prints the RGBA values.
		/// </summary>
		public override string ToString() => this == red ? "red" : this == green ? "green" : this == blue ? "blue" : this == gray ? "gray" : "white";
	}
	public static class Random {
		public static System.Random R = new();
		public static int Range(int min, int max) => R.Next(min, max);
	}
	/// <summary>
	/// Fixed at 0.02 seconds in this stub, unlike Unity, where it is the measured time since the
	/// previous frame.
	/// </summary>
	public static class Time { public static float deltaTime => 0.02f; }
	public static class Input {
		public static HashSet<KeyCode> down = new();
		public static bool GetKeyDown(KeyCode k) => down.Contains(k);
	}
	public static class Application {
		public static void LoadLevel(int n) => Engine.next = n;
		public static void Quit() => Engine.quit = true;
	}
	public class Object {
		internal virtual bool Gone => false;
		static bool Alive(Object o) => o is not null && !o.Gone;
		public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var g = Copy(original, position - original.transform.position, null);
			Engine.roots.Add(g);
			return g;
		}
		static GameObject Copy(GameObject o, Vector3 shift, Transform parent) {
			var g = new GameObject { tag = o.tag, active = o.active };
			g.parts = o.parts.Select(p => {
				var c = (Component)p.MemberwiseClone();
				c.gameObject = g;
				if (c is Renderer r) r.material = new Material { color = r.material.color };
				return c;
			}).ToList();
			g.transform = g.GetComponent<Transform>();
			(g.transform.position, g.transform.children) = (g.transform.position + shift, new());
			g.transform.SetParent(parent);
			o.transform.children.ForEach(t => Copy(t.gameObject, shift, g.transform));
			return g;
		}
		/// <summary>
		/// Only a GameObject can be destroyed here, since the cast throws for a component, which
		/// Unity's Destroy accepts.
		/// </summary>
		public static void Destroy(Object o, float t) => Engine.doom[(GameObject)o] = Engine.time + t;
		public static T FindObjectOfType<T>() => Engine.Live().SelectMany(g => g.parts).OfType<T>().FirstOrDefault();
	}
	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> parts = new();
		internal bool active = true, dead;
		internal override bool Gone => dead || transform.parent?.Gone == true;
		public GameObject() { transform = AddComponent<Transform>(); }
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			parts.Add(c);
			return c;
		}
		public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
		public void SetActive(bool a) => active = a;
		public bool CompareTag(string t) => tag == t;
	}
	public class Component : Object {
		public GameObject gameObject;
		internal override bool Gone => gameObject.Gone;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}
	public class Transform : Component {
		public Vector3 position, eulerAngles;
		public Transform parent;
		internal List<Transform> children = new();
		public Transform GetChild(int i) => children[i];
		/// <summary>
		/// Adds to the new parent's children without leaving the old parent's list, unlike Unity,
		/// which moves the transform.
		/// </summary>
		public void SetParent(Transform p) => (parent = p)?.children.Add(this);
		public void Rotate(Vector3 angles) => eulerAngles += angles;
	}
	public class MonoBehaviour : Component {
		internal bool started;
		internal void Send(string m, params object[] a) => GetType().GetMethod(m, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, a);
	}
	public class Rigidbody : Component {
		public Vector3 velocity;
		public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force) => velocity += f * Time.deltaTime;
	}
	public class Material { public Color color = Color.white; }
	public class Renderer : Component { public Material material = new(); }
	public class Light : Component { public Color color = Color.white; }
	public class Collider : Component { public Vector3 center, size; }
	public class AudioSource : Component {
		public int plays;
		public void Play() => plays++;
	}
	// The engine's part: the loaded scene's root objects, and each frame in the engine's order.
	public static class Engine {
		public static System.Func<int, List<GameObject>> scenes;
		public static List<GameObject> roots = new();
		public static int level;
		public static int? next;
		public static bool quit;
		internal static float time;
		internal static Dictionary<GameObject, float> doom = new();
		static HashSet<(Collider, Collider)> inside = new();
		public static IEnumerable<GameObject> Live() => roots.SelectMany(Tree);
		static IEnumerable<GameObject> Tree(GameObject g) => g.active && !g.dead ? g.transform.children.SelectMany(c => Tree(c.gameObject)).Prepend(g) : new GameObject[0];
		static void Touch(string m, Collider b, Collider c) {
			b.gameObject.parts.OfType<MonoBehaviour>().ToList().ForEach(s => s.Send(m, c));
			c.gameObject.parts.OfType<MonoBehaviour>().ToList().ForEach(s => s.Send(m, b));
		}
		public static void Load(int n) {
			roots.ForEach(g => g.dead = true);
			(level, next, roots, doom, inside) = (n, null, scenes(n), new(), new());
		}
		public static void Frame() {
			float dt = Time.deltaTime;
			var scripts = Live().SelectMany(g => g.parts.OfType<MonoBehaviour>()).ToList();
			foreach (var s in scripts.Where(s => !s.started)) {
				s.started = true;
				s.Send("Start");
			}
			foreach (var r in Live().SelectMany(g => g.parts.OfType<Rigidbody>())) {
				r.velocity += Vector3.up * (-9.81f * dt);
				var p = r.transform.position + r.velocity * dt;
				// Every rigidbody stops at y 0 here, as if on an endless floor, which Unity does
				// only where a collider lies.
				if (p.y <= 0) (p.y, r.velocity.y) = (0, 0);
				r.transform.position = p;
			}
			var cols = Live().SelectMany(g => g.parts.OfType<Collider>()).ToList();
			var now = cols.Where(b => b.GetComponent<Rigidbody>() != null).SelectMany(b => cols.Where(c => c != b && In(b.transform.position - c.transform.position - c.center, c.size)).Select(c => (b, c))).ToHashSet();
			foreach (var (b, c) in now.Except(inside)) Touch("OnTriggerEnter", b, c);
			foreach (var (b, c) in inside.Except(now).Where(p => cols.Contains(p.Item2))) Touch("OnTriggerExit", b, c);
			inside = now;
			scripts.ForEach(s => s.Send("Update"));
			scripts.ForEach(s => s.Send("LateUpdate"));
			time += dt;
			foreach (var g in doom.Where(d => d.Value <= time).Select(d => d.Key).ToList()) {
				g.dead = true;
				doom.Remove(g);
				roots.Remove(g);
			}
			Input.down.Clear();
			if (next is int n) Load(n);
		}
		static bool In(Vector3 d, Vector3 size) => System.Math.Abs(d.x) * 2 <= size.x && System.Math.Abs(d.y) * 2 <= size.y && System.Math.Abs(d.z) * 2 <= size.z;
	}
}
namespace UnityEngine.UI {
	public class Text : Component { public string text = ""; }
}
