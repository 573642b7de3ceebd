// Stand-in for the Unity engine, not the engine: objects, components, messages, frames, scenes,
// time, input and prefs, written from what the scripts call. The host (example/) fills the build
// list, sets the screen and the input, and calls Application.Frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		// The loaded scene's objects; loading a level drops them.
		public static List<GameObject> scene = new List<GameObject>();
		public string tag = "Untagged";
		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject() {
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
				behaviour.Call(methodName, value);
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		public static void print(object message) {
			Console.WriteLine(message);
		}

		// Messages are called by name, private or public, as Unity does.
		internal void Call(string methodName, object value) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	// No parents and no rotation of points: up is world up, and InverseTransformPoint only
	// subtracts the position.
	public class Transform : Component {
		public Vector3 position;
		Vector3 angles;

		// Degrees, kept in [0, 360).
		public Vector3 localEulerAngles {
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Vector3 up => new Vector3(0, 1, 0);

		public void Rotate(float x, float y, float z) {
			localEulerAngles = new Vector3(angles.x + x, angles.y + y, angles.z + z);
		}

		public Vector3 InverseTransformPoint(Vector3 point) {
			return new Vector3(point.x - position.x, point.y - position.y, point.z - position.z);
		}

		static float Wrap(float degrees) {
			return (degrees % 360 + 360) % 360;
		}
	}

	public static class Application {
		// Host side: the build list, each scene's name and what creates its objects.
		public static List<(string name, Action create)> levels = new List<(string, Action)>();
		static int next = -1;

		public static int loadedLevel { get; private set; }
		public static string loadedLevelName => levels[loadedLevel].name;

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index) {
			if (index < 0 || index >= levels.Count)
				Console.Error.WriteLine("Level " + index + " is not in the build list");
			else
				next = index;
		}

		// Host side: opens the level asked for, if any, in place of the scene's objects, and
		// starts its behaviours before their first frame.
		public static void FinishLoad() {
			if (next < 0)
				return;
			loadedLevel = next;
			next = -1;
			GameObject.scene.Clear();
			levels[loadedLevel].create();
			Each("Start");
		}

		// Host side: one frame. FixedUpdate unless time stands, Update, OnGUI, then the load asked
		// for in the frame.
		public static void Frame() {
			if (Time.timeScale != 0)
				Each("FixedUpdate");
			Each("Update");
			GUI.drawn.Clear();
			Each("OnGUI");
			GUI.click = null;
			Input.EndFrame();
			FinishLoad();
		}

		static void Each(string message) {
			foreach (GameObject o in GameObject.scene.ToArray())
				o.SendMessage(message);
		}
	}

	public static class Time {
		public static float timeScale = 1;
		// A frame is a fixed 1/60 s.
		public static float deltaTime => timeScale / 60;
	}

	public static class Screen {
		public static int width;
		public static int height;
	}

	public struct Touch {
		// Pixels from the bottom left.
		public Vector2 position;
	}

	public static class Input {
		// Host side: the touches and the keys held this frame.
		public static Touch[] touches = new Touch[0];
		public static HashSet<string> keysHeld = new HashSet<string>();
		static HashSet<string> heldLastFrame = new HashSet<string>();

		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index) {
			return touches[index];
		}

		public static bool GetKey(string name) {
			return keysHeld.Contains(name);
		}

		public static bool GetKeyUp(string name) {
			return heldLastFrame.Contains(name) && !keysHeld.Contains(name);
		}

		internal static void EndFrame() {
			heldLastFrame = new HashSet<string>(keysHeld);
		}
	}

	// Kept in memory.
	public static class PlayerPrefs {
		static Dictionary<string, int> prefs = new Dictionary<string, int>();

		public static void SetInt(string key, int value) {
			prefs[key] = value;
		}

		public static int GetInt(string key) {
			return prefs.TryGetValue(key, out int value) ? value : 0;
		}

		public static bool HasKey(string key) {
			return prefs.ContainsKey(key);
		}

		public static void DeleteAll() {
			prefs.Clear();
		}
	}
}
