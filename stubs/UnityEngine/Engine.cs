// Stand-in for the Unity engine: its host side, which the player drives: the scene, frames, messages, coroutines and level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> destroys = new List<Object>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static readonly List<string> printed = new List<string>();
		internal static int? pendingLevel;
		internal static int loads;
		static Action<int> build;
		static int frame;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float until;
			public int startFrame;
		}

		internal static void Start(Action<int> levels)
		{
			scene.Clear();
			destroys.Clear();
			kept.Clear();
			routines.Clear();
			printed.Clear();
			pendingLevel = null;
			frame = 0;
			Time.time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Random.Seed();
			Input.axes.Clear();
			Input.keysDown.Clear();
			Input.touches = new Touch[0];
			AudioListener.pause = false;
			AudioListener.volume = 1;
			build = levels;
			Load(0);
		}

		static void Load(int level)
		{
			foreach (var go in scene.Where(go => go.transform.parent == null && !kept.Contains(go)).ToList())
				Remove(go);
			Time.timeSinceLevelLoad = 0;
			Application.loadedLevel = level;
			int first = scene.Count;
			build(level);
			Awake(scene.Skip(first).ToList());
			loads++;
			Print("level " + level);
		}

		internal static void Add(GameObject go)
		{
			foreach (var part in Tree(go))
			{
				part.inScene = true;
				scene.Add(part);
			}
		}

		internal static IEnumerable<GameObject> Tree(GameObject go)
		{
			return new[] { go }.Concat(go.transform.children.SelectMany(child => Tree(child.gameObject)));
		}

		internal static void Awake(List<GameObject> objects)
		{
			foreach (var audio in objects.SelectMany(go => go.components.OfType<AudioSource>()))
				if (audio.playOnAwake) audio.Play();
			foreach (var script in Scripts(objects))
				Message(script, "Awake");
		}

		static List<MonoBehaviour> Scripts(IEnumerable<GameObject> objects)
		{
			return objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
		}

		internal static void Frame()
		{
			frame++;
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (var script in Scripts(scene))
				if (script.enabled && !script.started)
				{
					script.started = true;
					Message(script, "Start");
				}
			// Bodies move before FixedUpdate here, and FixedUpdate runs once per 0.02 s frame,
			// whereas Unity calls FixedUpdate first and steps physics after it, on its own fixed
			// timer that can run zero or several times in a frame.
			foreach (var body in scene.SelectMany(go => go.components.OfType<Rigidbody>()).ToList())
				body.Step();
			foreach (var script in Scripts(scene))
				if (script.enabled) Message(script, "FixedUpdate");
			foreach (var script in Scripts(scene))
				if (script.enabled) Message(script, "Update");
			foreach (var routine in routines.ToList())
			{
				if (routine.owner.destroyed)
					routines.Remove(routine);
				else if (routine.startFrame < frame && Time.time >= routine.until - 1e-5f && !Step(routine))
					routines.Remove(routine);
			}
			foreach (var obj in destroys.ToList())
			{
				if (obj.destroyed) continue;
				if (obj is GameObject go)
					Remove(go);
				else
				{
					((Component)obj).gameObject.components.Remove((Component)obj);
					obj.destroyed = true;
				}
			}
			destroys.Clear();
			Input.keysDown.Clear();
			if (pendingLevel is int level)
			{
				pendingLevel = null;
				Load(level);
			}
		}

		static void Remove(GameObject go)
		{
			foreach (var child in go.transform.children.ToList())
				Remove(child.gameObject);
			go.transform.parent?.children.Remove(go.transform);
			scene.Remove(go);
			kept.Remove(go);
			go.inScene = false;
			go.destroyed = true;
			foreach (var component in go.components)
				component.destroyed = true;
		}

		internal static void Send(GameObject go, string message, object argument)
		{
			foreach (var script in Scripts(new[] { go }))
				Message(script, message, argument);
		}

		static void Message(MonoBehaviour script, string name, params object[] arguments)
		{
			if (Call(script, name, arguments) is IEnumerator steps)
				Run(script, steps);
		}

		internal static object Call(MonoBehaviour script, string name, params object[] arguments)
		{
			var key = (script.GetType(), name);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == name);
			if (method == null) return null;
			var passed = arguments.Take(method.GetParameters().Length).ToArray();
			return method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, passed, null);
		}

		internal static void Run(MonoBehaviour owner, IEnumerator steps)
		{
			var routine = new Routine { owner = owner, steps = steps };
			if (Step(routine)) routines.Add(routine);
		}

		static bool Step(Routine routine)
		{
			if (!routine.steps.MoveNext()) return false;
			routine.until = Time.time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
			routine.startFrame = frame;
			return true;
		}

		internal static GameObject Clone(GameObject original)
		{
			var copies = new Dictionary<Object, Object>();
			var clone = Copy(original, copies);
			foreach (var pair in copies)
				if (pair.Key is Component from && !(from is Transform))
					CopyFields(from, (Component)pair.Value, copies);
			return clone;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
		{
			var go = new GameObject(original.name) { tag = original.tag, layer = original.layer };
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localRotation = original.transform.localRotation;
			copies[original] = go;
			copies[original.transform] = go.transform;
			foreach (var component in original.components.Skip(1))
			{
				var copy = (Component)Activator.CreateInstance(component.GetType());
				copy.gameObject = go;
				go.components.Add(copy);
				copies[component] = copy;
			}
			foreach (var child in original.transform.children)
			{
				var part = Copy(child.gameObject, copies);
				part.transform.parentTransform = go.transform;
				go.transform.children.Add(part.transform);
			}
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> copies)
		{
			for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
				foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var value = field.GetValue(from);
					if (value is Object obj && copies.TryGetValue(obj, out var copy))
						value = copy;
					else if (value != null && !field.FieldType.IsValueType && !(value is Object || value is string || value is Array))
						continue;
					field.SetValue(to, value);
				}
		}

		internal static void Print(string line)
		{
			printed.Add(line);
		}

		internal static string Format(Vector3 v)
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", v.x, v.y, v.z);
		}
	}
}
