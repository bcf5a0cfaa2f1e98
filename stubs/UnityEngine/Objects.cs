// Stand-in for the Unity 4 engine (UnityEngine): the scene's objects, their components and the
// messages the engine sends them. Only the members that src/ calls, plus activeSelf for readers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.SetActive(source.activeSelf);
			foreach (Component component in source.components)
				if (!(component is Transform)) copy.Attach((Component)component.MemberwiseClone());
			copy.transform.localScale = source.transform.localScale;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// As in Unity, the object leaves the scene at the end of the current frame.
		public static void Destroy(Object obj)
		{
			Engine.doomed.Add((GameObject)obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			activeSelf = true;
			transform = (Transform)Attach(new Transform());
			scene.Add(this);
			foreach (Type type in components) AddComponent(type);
		}

		public static GameObject Find(string name)
		{
			// This stub checks each object's own flag only, unlike Unity, whose Find also skips
			// objects under an inactive parent.
			return scene.Find(g => g.activeSelf && g.name == name);
		}

		public void SetActive(bool value)
		{
			if (value == activeSelf) return;
			activeSelf = value;
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour && ((MonoBehaviour)component).enabled) component.Call(value ? "OnEnable" : "OnDisable");
		}

		public Component AddComponent(Type type)
		{
			return Attach((Component)Activator.CreateInstance(type));
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			// Awake runs at once in this stub, even on an inactive object; Unity waits until the
			// object is activated.
			component.Call("Awake");
			if (activeSelf) component.Call("OnEnable");
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		// The engine's input reaches the scripts this way too: OnMouseDown, OnMouseDrag, OnMouseUp, OnTriggerEnter2D.
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeSelf) return;
			// A message that no component handles is silently ignored in this stub, whereas
			// Unity's SendMessage with its default options logs an error.
			foreach (Component component in components.ToArray()) component.Call(methodName, value);
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		internal void Call(string methodName, object value = null)
		{
			// In this stub an exception thrown in Start or Update reaches Engine.Step's caller,
			// while Unity logs it and goes on with the other scripts.
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(this, routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			// This stub adds only the parent's position, whereas Unity also applies the parent's
			// rotation and scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	// What AudioSource, Animation and ParticleSystem share here: they play or they don't.
	public class Playback : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioSource : Playback { }
	public class Animation : Playback { }
	public class ParticleSystem : Playback { }

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Sprite : Object { }
	public class Collider2D : Behaviour { }
	public class BoxCollider : Component { }

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				GameObject tagged = GameObject.scene.Find(g => g.activeSelf && g.tag == "MainCamera");
				return tagged == null ? null : tagged.GetComponent<Camera>();
			}
		}

		// An orthographic view: orthographicSize world units from the screen's centre to its top edge.
		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 at = transform.position;
			return new Vector3(at.x + (point.x - Screen.width / 2f) * unit, at.y + (point.y - Screen.height / 2f) * unit, at.z + point.z);
		}
	}
}
