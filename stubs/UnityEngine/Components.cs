// A stand-in for the Unity engine, not the engine: physics, sound, rendering and GUI as the game's
// scripts use them. Sounds are printed, and nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 velocity;

		// Mass 1, over one frame.
		public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
	}

	// A sphere; the example sets its radius.
	public class Collider : Component {
		public float radius = 0.5f;

		internal bool Meets(Vector3 centre, float otherRadius) => Vector3.Distance(transform.position, centre) <= radius + otherRadius;
	}

	public class Collision {
		public GameObject gameObject;
		public Rigidbody rigidbody;
	}

	public class FixedJoint : Component {
		public Rigidbody connectedBody;
	}

	public static class Physics {
		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Engine.Colliders().Where(c => c.Meets(position, radius)).ToArray();
	}

	public class Light : Component {
		public float range;
	}

	public class AudioClip : Object {
		public float length;
	}

	// The speakers' stand-in: each sound that starts prints a line.
	public class AudioSource : Component {
		public AudioClip clip;
		float end;

		public bool isPlaying => Time.time < end;

		public void Play() {
			if (Sound(clip)) end = Time.time + clip.length;
		}

		public void PlayOneShot(AudioClip clip) => Sound(clip);

		bool Sound(AudioClip clip) {
			if (!enabled || clip == null) return false;
			Console.WriteLine("sound " + clip.name);
			return true;
		}
	}

	public class Animation : Component {
		// Stand-in only: the clip playing.
		public string playing;

		public void Play(string animation) => playing = animation;
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class Material {
		public Color color = new Color(1, 1, 1, 1);
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);

		public void SetTextureOffset(string propertyName, Vector2 offset) {
			if (propertyName == "_MainTex") mainTextureOffset = offset;
		}

		public void SetTextureScale(string propertyName, Vector2 scale) {
			if (propertyName == "_MainTex") mainTextureScale = scale;
		}

		internal Material Copy() => (Material)MemberwiseClone();
	}

	public class Renderer : Component {
		public Material material = new Material();

		internal override Component Copy() {
			var copy = (Renderer)base.Copy();
			copy.material = material.Copy();
			return copy;
		}
	}

	public class GUIText : Component {
		public string text;
	}

	public class GUITexture : Component {
	}

	public class GUIStyle {
	}

	public static class GUI {
		// Stand-in only: each box of the frame, as the screen rectangle that shows.
		public static List<Rect> boxes = new List<Rect>();
		static Stack<Rect> groups = new Stack<Rect>();

		static Rect Shown(Rect r) {
			if (groups.Count == 0) return r;
			var g = groups.Peek();
			float x = Math.Max(g.x + r.x, g.x), y = Math.Max(g.y + r.y, g.y);
			return new Rect(x, y, Math.Max(0, Math.Min(g.x + r.x + r.width, g.x + g.width) - x), Math.Max(0, Math.Min(g.y + r.y + r.height, g.y + g.height) - y));
		}

		public static void BeginGroup(Rect position) => groups.Push(Shown(position));
		public static void EndGroup() => groups.Pop();
		public static void Box(Rect position, Texture image, GUIStyle style) => boxes.Add(Shown(position));
	}

	// A perspective camera looking along +z, field of view 60 degrees, on an 800 x 600 screen.
	public class Camera : Component {
		public static Camera main => Engine.scene.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float half = position.z * (float)Math.Tan(Math.PI / 6);
			return transform.position + new Vector3((position.x / 400 - 1) * half * 4 / 3, (position.y / 300 - 1) * half, position.z);
		}
	}
}
