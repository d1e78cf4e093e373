// Stand-in for the Unity engine: time, screen, input, levels, waits and ray casts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Read-only here; in Unity fixedDeltaTime can be set, though its default is also 0.02.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 960 × 640 screen, unlike Unity, which reports the real window size.
		/// </summary>
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}

	public enum KeyCode { Space }

	public enum TouchPhase { Stationary }

	public struct Touch
	{
		public TouchPhase phase { get; internal set; }
		public Vector2 position { get; internal set; }
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Touch[] touches { get; internal set; } = new Touch[0];

		public static float GetAxis(string axisName)
		{
			return axes.TryGetValue(axisName, out var value) ? value : 0;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static void OpenURL(string url)
		{
			Engine.Print("open " + url);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public struct RaycastHit
	{
		public Vector3 normal { get; internal set; }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Raycast(origin, direction, out hitInfo, distance, ~0);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			var ray = direction * (1 / direction.magnitude);
			float nearest = distance;
			bool hit = false;
			// Each collider is tested as an unrotated box of its size field centred on its
			// position, whereas Unity uses the collider's real shape and orientation.
			foreach (var box in Engine.scene.Where(go => (layerMask & 1 << go.layer) != 0).SelectMany(go => go.components.OfType<Collider>()))
			{
				var centre = box.transform.position;
				float[] from = { origin.x, origin.y, origin.z }, along = { ray.x, ray.y, ray.z };
				float[] low = { centre.x - box.size.x / 2, centre.y - box.size.y / 2, centre.z - box.size.z / 2 };
				float[] high = { centre.x + box.size.x / 2, centre.y + box.size.y / 2, centre.z + box.size.z / 2 };
				float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
				int face = -1;
				for (int axis = 0; axis < 3; axis++)
				{
					if (along[axis] == 0)
					{
						if (from[axis] < low[axis] || from[axis] > high[axis]) leave = float.NegativeInfinity;
						continue;
					}
					float near = (low[axis] - from[axis]) / along[axis], far = (high[axis] - from[axis]) / along[axis];
					if (near > far) (near, far) = (far, near);
					if (near > enter) { enter = near; face = axis; }
					leave = Math.Min(leave, far);
				}
				if (enter <= 0 || enter > leave || enter > nearest) continue;
				nearest = enter;
				hit = true;
				var normal = new float[3];
				normal[face] = -Math.Sign(along[face]);
				hitInfo.normal = new Vector3(normal[0], normal[1], normal[2]);
			}
			return hit;
		}
	}
}
