// The player: it does the engine's host part, loading level 0 and turning each typed command into what the engine would do.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Keeps no state of its own: everything lives in the static Engine and Input classes, so Start
/// must run before Run, and each Run builds on the frames that earlier calls advanced.
/// </summary>
public static class Player
{
	public static void Main()
	{
		Console.Write(Start());
		string line;
		// Stops at end of input or at a line that is "quit" after trimming; any other line, blank
		// ones included, goes to Run.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Console.Write(Run(line));
	}

	public static string Start()
	{
		Engine.Start(Levels.Build);
		// One frame right after the load lets the level's scripts run Start and their first
		// Update, so the first reply already holds what they printed.
		Engine.Frame();
		return Printed();
	}

	public static string Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		return (words.Length == 0 ? "" : Command(words)) + Printed();
	}

	static string Command(string[] words)
	{
		float number = 0;
		// The last word is parsed in the invariant culture so "0.5" works under any locale; number
		// stays 0 when it is not numeric, and each case that uses it checks numbered.
		bool numbered = words.Length > 1 && float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		switch (words[0])
		{
			case "wait" when words.Length == 2 && numbered:
				// Seconds become 0.02 s frames, rounded to the nearest count: "wait 1" runs 50
				// frames, and a zero or negative time runs none.
				for (int frame = 0; frame < Math.Round(number / 0.02f); frame++)
					Frame();
				return "";
			case "axis" when words.Length == 3 && numbered:
				Input.axes[words[1]] = number;
				return "";
			case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
				// The key counts as down for this one frame only, since Engine.Frame empties
				// keysDown at its end.
				Input.keysDown.Add(key);
				Frame();
				return "";
			case "touch" when words.Length == 1:
				Input.touches = new Touch[0];
				return "";
			case "show" when words.Length == 1:
				return ShowScreen();
			case "gizmos" when words.Length == 1:
				// Loops over a copy so that a handler which adds or removes objects cannot break
				// the loop; no frame runs.
				foreach (var go in Engine.scene.ToList())
					Engine.Send(go, "OnDrawGizmos", null);
				return "";
			case "show" when words.Length == 2:
			case "touch" when words.Length == 2:
			case "click" when words.Length == 2:
			case "collide" when words.Length == 3 && numbered:
			case "enter" when words.Length is 2 or 3:
			case "exit" when words.Length is 2 or 3:
				// For collide the number is the third word and becomes the collision speed; the
				// other commands pass it along unused.
				return OnObject(words, number);
		}
		return "unknown command: " + string.Join(" ", words) + "\n";
	}

	static string OnObject(string[] words, float speed)
	{
		var target = GameObject.Find(words[1]);
		if (target == null) return "no object " + words[1] + "\n";
		var button = target.components.OfType<GUITexture>().FirstOrDefault(texture => texture.enabled);
		switch (words[0])
		{
			case "show":
				return ShowObject(target);
			case "touch":
			case "click":
				if (button == null) return words[1] + " is not shown\n";
				var rect = button.screenRect;
				if (words[0] == "touch")
				{
					// The touch is held at the centre of the texture's screen rectangle, so a rect
					// at (100, 200) sized 50 × 40 gives (125, 220); it stays until a bare touch
					// clears it.
					Input.touches = new[] { new Touch { phase = TouchPhase.Stationary, position = new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2) } };
					return "";
				}
				Engine.Send(target, "OnMouseUp", null);
				break;
			case "collide":
				Engine.Send(target, "OnCollisionEnter", new Collision(new Vector3(0, 0, speed)));
				break;
			default:
				// Enter and exit pair the target with the second named object, or with Bull when
				// no second name is given.
				string otherName = words.Length == 3 ? words[2] : "Bull";
				var other = GameObject.Find(otherName);
				if (other == null) return "no object " + otherName + "\n";
				string message = words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
				// Both objects get the message, each with the other's collider, and the target
				// gets it first.
				Engine.Send(target, message, other.collider);
				Engine.Send(other, message, target.collider);
				break;
		}
		Frame();
		return "";
	}

	static void Frame()
	{
		// A level load finishes at the end of a frame with its new scripts awake but not started,
		// so when the load counter moved, a second frame lets them run Start and Update.
		int loads = Engine.loads;
		Engine.Frame();
		if (Engine.loads != loads) Engine.Frame();
	}

	static string ShowScreen()
	{
		var text = new StringBuilder(FormattableString.Invariant($"level {Application.loadedLevel}, time scale {Time.timeScale}\n"));
		foreach (var go in Engine.scene)
		{
			// Writes one texture line per object, however many enabled textures it has, but one
			// text line per enabled label.
			if (go.components.OfType<GUITexture>().Any(texture => texture.enabled))
				text.Append("texture " + go.name + "\n");
			foreach (var label in go.components.OfType<GUIText>().Where(label => label.enabled))
				text.Append("text " + go.name + ": " + label.text + "\n");
		}
		return text.Append(FormattableString.Invariant($"listener volume {AudioListener.volume}, pause {AudioListener.pause}\n")).ToString();
	}

	static string ShowObject(GameObject go)
	{
		var text = new StringBuilder(go.name + ", tag " + go.tag + ", at " + Engine.Format(go.transform.position));
		text.Append(" facing " + Engine.Format(go.transform.TransformDirection(Vector3.forward)));
		foreach (var body in go.components.OfType<Rigidbody>())
			text.Append(" velocity " + Engine.Format(body.velocity));
		text.Append("\nscripts " + string.Join(" ", go.components.OfType<MonoBehaviour>().Where(script => script.enabled).Select(script => script.GetType().Name)) + "\n");
		foreach (var audio in go.components.OfType<AudioSource>())
			text.Append("audio " + (audio.clip == null ? "none" : audio.clip.name) + (audio.isPlaying ? " playing" : " stopped") + (audio.mute ? " muted" : "") + "\n");
		foreach (var animation in go.components.OfType<Animation>())
			text.Append("animation " + string.Join(" ", animation.states.Where(state => state.Value.enabled).Select(state => state.Key)) + "\n");
		foreach (var texture in go.components.OfType<GUITexture>())
		{
			var rect = texture.screenRect;
			text.Append("gui texture " + (texture.enabled ? "shown " : "hidden ") + Named(texture.texture));
			text.Append(FormattableString.Invariant($" at ({rect.x:0.00}, {rect.y:0.00}) size {rect.width:0.00} × {rect.height:0.00} alpha {texture.color.a:0.00}\n"));
		}
		foreach (var label in go.components.OfType<GUIText>())
			text.Append(FormattableString.Invariant($"gui text \"{label.text}\" offset ({label.pixelOffset.x:0.00}, {label.pixelOffset.y:0.00})\n"));
		foreach (var renderer in go.components.OfType<Renderer>())
			text.Append("renderer " + (renderer.enabled ? "on " : "off ") + Named(renderer.material.mainTexture) + "\n");
		foreach (var emitter in go.components.OfType<ParticleEmitter>())
			text.Append("particles " + (emitter.emit ? "emitting" : "stopped") + "\n");
		return text.ToString();
	}

	static string Named(Texture2D texture)
	{
		return texture == null ? "no texture" : "texture " + texture.name;
	}

	static string Printed()
	{
		// Empties the shared print buffer so that each reply carries only the lines printed since
		// the previous one.
		var lines = string.Concat(Engine.printed.Select(line => line + "\n"));
		Engine.printed.Clear();
		return lines;
	}
}
