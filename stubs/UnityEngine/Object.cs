// Stand-in for the Unity engine: objects, components, transforms and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public string name
		{
			get { return this is Component c ? c.gameObject.objectName : objectName; }
			set { if (this is Component c) c.gameObject.objectName = value; else objectName = value; }
		}

		public static void Destroy(Object obj)
		{
			if (obj != null) Engine.destroys.Add(obj);
		}

		/// <summary>
		/// Both overloads cast to GameObject, so passing a component throws InvalidCastException,
		/// whereas Unity clones the component's whole object.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			var source = (GameObject)original;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var clone = Engine.Clone((GameObject)original);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.Add(clone);
			Engine.Awake(Engine.Tree(clone).ToList());
			return clone;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			if (target != null) Engine.kept.Add(target as GameObject ?? ((Component)target).gameObject);
		}

		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal int layer;
		internal bool inScene;
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }

		internal GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.FirstOrDefault(go => go.name == name);
		}

		/// <summary>
		/// A tag that is not defined gives null here, whereas Unity throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			return Engine.scene.FirstOrDefault(go => go.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.scene.Where(go => go.tag == tag).ToArray();
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		/// <summary>
		/// A missing component whose type is not a MonoBehaviour is added and returned, whereas
		/// Unity gives null.
		/// </summary>
		internal Component GetComponent(Type type)
		{
			var found = components.FirstOrDefault(type.IsInstanceOfType);
			if (found != null || typeof(MonoBehaviour).IsAssignableFrom(type)) return found;
			return AddComponent(type);
		}

		internal Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				GetComponent(required.type);
			return component;
		}

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(this, routine);
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Engine.Call(this, methodName));
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}

	public sealed class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;

		internal Transform parent
		{
			get { return parentTransform; }
			// Setting null throws here, whereas Unity detaches the transform. An earlier parent
			// also keeps this transform in its children list.
			set
			{
				var at = position;
				parentTransform = value;
				value.children.Add(this);
				position = at;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation.Apply(localPosition); }
			set { localPosition = parent == null ? value : parent.rotation.Inverse().Apply(value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation.Times(localRotation); }
			set { localRotation = parent == null ? value : parent.rotation.Inverse().Times(value); }
		}

		public void Translate(float x, float y, float z)
		{
			position = position + rotation.Apply(new Vector3(x, y, z));
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation.Times(Quaternion.Euler(xAngle, yAngle, zAngle));
		}

		public void Rotate(Vector3 eulerAngles)
		{
			Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation.Apply(direction);
		}

		/// <summary>
		/// Only direct children are matched, by whole name; Unity also accepts a path such as a/b.
		/// </summary>
		public Transform Find(string name)
		{
			return children.FirstOrDefault(child => child.name == name);
		}
	}
}
