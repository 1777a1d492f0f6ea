// Stand-in for the Unity engine (not on these machines): value types and the components that
// have no engine behind them here (no renderer, physics or sound device).
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static Color white => new Color (1, 1, 1, 1);

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString () {
			return string.Format ("RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
		}
	}

	public struct Color32 {
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color (Color32 c) {
			return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public static class Mathf {
		public static float Floor (float f) {
			return (float)Math.Floor (f);
		}

		public static float Clamp (float value, float min, float max) {
			return Math.Min (Math.Max (value, min), max);
		}
	}

	public class SpriteRenderer : Component {
		public Color color = Color.white;
	}

	public class Rigidbody2D : Component {
		public float gravityScale = 1;

		/// <summary>
		/// Does nothing here, and no physics moves the body; in Unity the force changes the body's
		/// velocity.
		/// </summary>
		public void AddForce (Vector2 force) {
		}
	}

	public class AudioSource : Component {
		public float volume = 1;

		public void Play () {
		}
	}
}
