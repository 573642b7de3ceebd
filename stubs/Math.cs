// Stand-in for Unity's vectors and Mathf: what the scripts and the stand-in use.
namespace UnityEngine {
	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude => (float)System.Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 Cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		/// <summary>
		/// Up to two decimals with trailing zeros dropped, unlike Unity, which prints a fixed
		/// count.
		/// </summary>
		public override string ToString() {
			return $"({x:0.##}, {y:0.##}, {z:0.##})";
		}
	}

	public static class Mathf {
		public static float Abs(float f) {
			return System.Math.Abs(f);
		}
	}
}
