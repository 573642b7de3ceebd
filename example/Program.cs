// The start: does the engine's part (the build list, the frames) and the touch screen's (typed
// commands on standard input, one a line; see README.md). The art is blank placeholders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {
	/// <summary>
	/// First CarMovementScript in the scene, or null where none exists, as in scenes 0 and 1.
	/// </summary>
	public static CarMovementScript Car => GameObject.scene.Select(o => o.GetComponent<CarMovementScript>()).FirstOrDefault(c => c != null);

	static void Main() {
		Setup();
		// LoadLevel only queues the index; FinishLoad builds the picker and calls Start before the
		// first command is read.
		Application.LoadLevel(1);
		Application.FinishLoad();
		for (string line; (line = Console.ReadLine()) != null;) {
			try {
				Command(line);
			} catch (Exception e) when (!(e is TargetInvocationException)) {
				Console.WriteLine("can't read: " + line);
				continue;
			}
			Print(line);
		}
	}

	// An 800 x 480 screen and the build list: scene 0 empty, 1 the stage picker, 2 to 11 the
	// stages level1 to level10.
	public static void Setup() {
		Screen.width = 800;
		Screen.height = 480;
		// Scene 0 creates nothing, so loading it leaves an empty scene.
		Application.levels = new List<(string, Action)> { ("menu", () => { }), ("levels", Picker) };
		for (int n = 1; n <= 10; n++)
			Application.levels.Add(("level" + n, Stage));
	}

	// Sets what the command holds, then runs its frames.
	public static void Command(string line) {
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Invariant culture, so 0.5 parses the same under any locale.
		float At(int i) => float.Parse(word[i], CultureInfo.InvariantCulture);
		int frames = 1;
		switch (word[0]) {
		case "touch":
			// The keyword plus x y pairs makes an odd count; an even count leaves a coordinate
			// without its partner.
			if (word.Length % 2 == 0)
				throw new FormatException();
			// Typed points count from the top left, Touch from the bottom: touch 700 420 becomes
			// (700, 60). Plain touch lifts every finger; touches stay until the next touch
			// command.
			Input.touches = Enumerable.Range(0, word.Length / 2).Select(i => new Touch { position = new Vector2(At(2 * i + 1), Screen.height - At(2 * i + 2)) }).ToArray();
			break;
		case "click":
			// Not flipped, as GUI rects count from the top; Frame clears it after OnGUI.
			GUI.click = new Vector2(At(1), At(2));
			break;
		case "key":
			// At most one key is held; key alone releases it.
			Input.keysHeld.Clear();
			if (word.Length > 1)
				Input.keysHeld.Add(word[1]);
			break;
		case "run":
			// Every other command runs one frame.
			frames = int.Parse(word[1]);
			break;
		case "hit":
			// In a stage the first Untagged collider is the front-left wheel, as WheelCollider
			// derives from Collider.
			Collider other = GameObject.scene.Select(o => o.GetComponent<Collider>()).First(c => c != null && c.tag == word[1]);
			Car.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = other });
			break;
		case "wheels":
			foreach (WheelCollider wheel in new[] { Car.WheelColFL, Car.WheelColFR, Car.WheelColRL, Car.WheelColRR })
				wheel.rpm = At(1);
			// Rpm goes to all four wheels, the steer angle to the front pair only.
			Car.WheelColFL.steerAngle = Car.WheelColFR.steerAngle = At(2);
			break;
		case "speed":
			Car.rigidbody.velocity = new Vector3(0, 0, At(1));
			break;
		case "ground":
			// Radius 0.4 plus suspension 0.2: a wheel is grounded up to y = 0.6, so ground 0.5 1
			// lifts the right rear.
			Car.WheelColRL.transform.position.y = At(1);
			Car.WheelColRR.transform.position.y = At(2);
			break;
		case "send":
			// A copy, as a handler that creates a GameObject adds it to this list.
			foreach (GameObject o in GameObject.scene.ToArray())
				o.SendMessage(word[1]);
			break;
		case "load":
			// Loads before this command's frame; an index outside the build list only logs an
			// error and the scene stays.
			Application.LoadLevel(int.Parse(word[1]));
			Application.FinishLoad();
			break;
		default:
			throw new FormatException();
		}
		for (int i = 0; i < frames; i++)
			Application.Frame();
	}

	static void Print(string line) {
		Console.WriteLine($"> {line}: scene {Application.loadedLevel} {Application.loadedLevelName}, timeScale {Time.timeScale}");
		foreach (string drawn in GUI.drawn)
			Console.WriteLine("  " + drawn);
		CarMovementScript c = Car;
		// No car in scenes 0 and 1.
		if (c == null)
			return;
		Console.WriteLine($"  motor {c.WheelColRL.motorTorque} {c.WheelColRR.motorTorque}, brake {c.WheelColFL.brakeTorque} {c.WheelColFR.brakeTorque} {c.WheelColRL.brakeTorque} {c.WheelColRR.brakeTorque}, meshes FL {c.WheelTransFL.localEulerAngles} FR {c.WheelTransFR.localEulerAngles}");
		Console.WriteLine($"  pitch {c.audio.pitch}, volume {c.audio.volume}, drag {c.rigidbody.drag}, velocity {c.rigidbody.velocity}, angular velocity {c.rigidbody.angularVelocity}");
	}

	/// <summary>
	/// One custom style per name, in order; the name is what the GUI record shows for a button.
	/// </summary>
	static GUISkin Skin(params string[] names) {
		return new GUISkin { customStyles = names.Select(n => new GUIStyle { name = n }).ToArray() };
	}

	static void Picker() {
		Levels levels = new GameObject().AddComponent<Levels>();
		levels.Backgroundlevel = new Texture2D { name = "Backgroundlevel" };
		levels.levelMenu = Skin(Enumerable.Range(1, 10).Select(n => "stage" + n).Append("locked").ToArray());
	}

	static void Stage() {
		GameObject body = new GameObject();
		body.transform.position = new Vector3(0, 1, 0);
		body.AddComponent<Rigidbody>();
		body.AddComponent<AudioSource>();
		CarMovementScript car = body.AddComponent<CarMovementScript>();
		Graphics menus = body.AddComponent<Graphics>();
		body.AddComponent<GameState>();
		car.AntiRoll = 100;
		car.EngineSound = new AudioClip();
		car.NewGUI = Skin("race", "brake", "reverse", "pause", "forward");
		// Colliders sit a metre either side and 1.5 ahead or behind; the meshes below are separate
		// objects on the same spots.
		car.WheelColFL = Wheel(-1, 1.5f);
		car.WheelColFR = Wheel(1, 1.5f);
		car.WheelColRL = Wheel(-1, -1.5f);
		car.WheelColRR = Wheel(1, -1.5f);
		car.WheelTransFL = Place(-1, 1.5f).transform;
		car.WheelTransFR = Place(1, 1.5f).transform;
		car.WheelTransRL = Place(-1, -1.5f).transform;
		car.WheelTransRR = Place(1, -1.5f).transform;
		menus.Graphicgui = Skin("quit", "retry", "next", "resume");
		menus.failminimenuBackground = new Texture2D { name = "failmenu" };
		menus.completeminimenuBackground = new Texture2D { name = "completemenu" };
		menus.pauseminimenuBackground = new Texture2D { name = "pausemenu" };
		// Targets for hit Finished and hit Failed.
		new GameObject() { tag = "Finished" }.AddComponent<Collider>();
		new GameObject() { tag = "Failed" }.AddComponent<Collider>();
	}

	// On the ground at x, z: a wheel's centre at 0.5 is half into its travel.
	static GameObject Place(float x, float z) {
		GameObject o = new GameObject();
		o.transform.position = new Vector3(x, 0.5f, z);
		return o;
	}

	static WheelCollider Wheel(float x, float z) {
		WheelCollider wheel = Place(x, z).AddComponent<WheelCollider>();
		wheel.radius = 0.4f;
		wheel.suspensionDistance = 0.2f;
		return wheel;
	}
}
