// Stand-in for the Unity 4 engine (UnityEngine): the objects, components and behaviours that the
// game's scripts use. It holds what they hold; the player (player/) plays the engine's part and
// sends them their messages (Awake, Start, Update, OnGUI, OnDestroy).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		private bool destroyed;

		/// <summary>
		/// As in Unity: false for null and for an object that was destroyed with its scene.
		/// </summary>
		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.IsDestroyed;
		}

		protected virtual bool IsDestroyed
		{
			get { return destroyed; }
		}

		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		private readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get; private set; }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			return GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : class
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// Calls the method of that name on every behaviour of this object that has one, with the
		/// value when the method takes a parameter.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
			{
				MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public GUITexture guiTexture
		{
			get { return GetComponent<GUITexture>(); }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, object value = null)
		{
			gameObject.SendMessage(methodName, value);
		}

		protected override bool IsDestroyed
		{
			get { return !gameObject; }
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		private readonly List<Transform> children = new List<Transform>();

		private Transform parentTransform;

		public Vector3 position;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform = value;
				value.children.Add(this);
			}
		}

		public Transform FindChild(string childName)
		{
			return children.Find(child => child.gameObject.name == childName);
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture2D texture;

		public Color color;

		public Rect pixelInset;
	}

	public class GUIText : Behaviour
	{
		public Font font;
	}

	/// <summary>
	/// The device's speaker: it only records what it played.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
		}
	}

	public class AudioClip : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class Font : Object
	{
	}
}
