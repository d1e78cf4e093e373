// Stand-in for the Unity engine: the built-in components (GUI, sound, looks, physics bodies) and the art they hold.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Texture2D : Object
	{
		internal Texture2D(string name) { this.name = name; }
	}

	public sealed class AudioClip : Object
	{
		internal AudioClip(string name) { this.name = name; }
	}

	public sealed class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture2D texture;
		public Color color = new Color { a = 0.5f };

		internal Rect screenRect
		{
			get { return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height); }
		}

		public bool HitTest(Vector3 screenPosition)
		{
			var rect = screenRect;
			return screenPosition.x >= rect.x && screenPosition.x <= rect.x + rect.width
				&& screenPosition.y >= rect.y && screenPosition.y <= rect.y + rect.height;
		}
	}

	public sealed class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		internal bool playOnAwake;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop in this stub, whereas Unity clears it when a non-looping
		/// clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1;
	}

	public sealed class AnimationState
	{
		public float speed = 1;
		public bool enabled;
	}

	public sealed class Animation : Behaviour
	{
		internal readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public void Play(string animation)
		{
			foreach (var state in states.Values) state.enabled = false;
			this[animation].enabled = true;
		}

		/// <summary>
		/// Switches at once with no blend, unlike Unity, which fades the animation weights over a
		/// short time.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public void Stop(string name) { this[name].enabled = false; }
	}

	public sealed class Material
	{
		public Texture2D mainTexture;
	}

	public sealed class Renderer : Component
	{
		public bool enabled = true;
		public Material material { get; } = new Material();
	}

	public sealed class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public enum ForceMode { Impulse }

	public sealed class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		Vector3 spin;

		public void AddForce(Vector3 force) { velocity = velocity + force * Time.fixedDeltaTime; }
		public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force; }
		public void AddRelativeTorque(float x, float y, float z) { spin = spin + new Vector3(x, y, z) * Time.fixedDeltaTime; }

		internal void Step()
		{
			if (isKinematic) return;
			velocity.y -= 9.81f * Time.deltaTime;
			transform.position = transform.position + velocity * Time.deltaTime;
			transform.Rotate(spin * (Time.deltaTime * 180 / System.MathF.PI));
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		internal Vector3 size = new Vector3(1, 1, 1);
	}

	public sealed class CharacterController : Collider
	{
		public void SimpleMove(Vector3 speed)
		{
			transform.position = transform.position + speed * Time.deltaTime;
		}
	}

	public sealed class Collision
	{
		public Vector3 relativeVelocity { get; }

		internal Collision(Vector3 relativeVelocity) { this.relativeVelocity = relativeVelocity; }
	}

	public static class Gizmos
	{
		public static void DrawIcon(Vector3 center, string name)
		{
			// Records a printed line instead of drawing an icon in the scene view as Unity does.
			Engine.Print("icon " + name + " at " + Engine.Format(center));
		}
	}
}
