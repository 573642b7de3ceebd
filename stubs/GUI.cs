// Stand-in for Unity's immediate-mode GUI, not the engine's: nothing is rendered. What a frame
// draws is recorded in GUI.drawn, and the host's click goes to the first button drawn under it.
// GUILayout lays nothing out, so its buttons take no click.
using System.Collections.Generic;

namespace UnityEngine {
	// Pixels from the top left.
	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString() {
			return $"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})";
		}
	}

	// Blank.
	public class Texture2D {
		public string name;
	}

	public struct Color {
		public float g;
		public float a;

		public static Color green => new Color { g = 1, a = 1 };
	}

	public enum TextAnchor {
		MiddleCenter
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public string name = "";
		public int fontSize;
		public float fixedWidth;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin {
		public GUIStyle[] customStyles;
	}

	public static class GUI {
		public static GUISkin skin;
		// Host side: this frame's click, and what the frame drew.
		public static Vector2? click;
		public static List<string> drawn = new List<string>();

		public static void DrawTexture(Rect position, Texture2D image) {
			drawn.Add("texture " + image.name + " " + position);
		}

		public static bool Button(Rect position, string text, GUIStyle style) {
			drawn.Add("button " + style.name + " " + position + text);
			if (click == null || !position.Contains(click.Value))
				return false;
			click = null;
			return true;
		}
	}

	public static class GUILayout {
		public static bool Button(string text, GUIStyle style) {
			GUI.drawn.Add("button " + style.name + text);
			return false;
		}
	}
}
