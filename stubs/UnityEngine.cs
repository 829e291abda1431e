// Stand-in for the Unity engine: the members the game calls, and Unity's running of components.
// Engine is the stand-in's own. No physics, no rendering.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Only a null reference is false here; Unity also treats a destroyed object as false.
		/// </summary>
		public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null);

		/// <summary>
		/// Destroys at once and accepts only a GameObject, since a component fails the cast; Unity
		/// also takes components and destroys at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject gameObject = (GameObject)obj;
			foreach (Behaviour behaviour in gameObject.components.OfType<Behaviour>().Where(b => b.awoken)) behaviour.Call("OnDestroy");
			foreach (Component component in gameObject.components) component.gameObject = null;
			GameObject.all.Remove(gameObject);
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			all.Add(this);
		}

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (component is Behaviour behaviour && activeSelf) behaviour.Activate();
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Neither deactivating nor disabling calls OnDisable here, unlike Unity; deactivating only
		/// stops coroutines.
		/// </summary>
		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			foreach (Behaviour behaviour in components.OfType<Behaviour>().ToList())
			{
				if (value) behaviour.Activate();
				else (behaviour as MonoBehaviour)?.StopAllCoroutines();
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		internal bool awoken, started;
		bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (value && awoken && gameObject.activeSelf) Call("OnEnable");
			}
		}

		internal bool isActiveAndEnabled => isEnabled && gameObject.activeSelf;

		internal void Activate()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
			if (isEnabled) Call("OnEnable");
		}

		internal void Call(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes);
			method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class MonoBehaviour : Behaviour
	{
		readonly List<IEnumerator> coroutines = new List<IEnumerator>();

		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) coroutines.Add(routine);
		}

		public void StopAllCoroutines() => coroutines.Clear();

		/// <summary>
		/// Every coroutine resumes once per frame, whatever it yielded; Unity honours waits such as
		/// WaitForSeconds.
		/// </summary>
		internal void ResumeCoroutines() => coroutines.RemoveAll(routine => !routine.MoveNext());
	}

	public static class Engine
	{
		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			foreach (Behaviour behaviour in Running().Where(b => !b.started))
			{
				if (!behaviour.isActiveAndEnabled) continue;
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (Behaviour behaviour in Running()) if (behaviour.started && behaviour.isActiveAndEnabled) behaviour.Call("Update");
			foreach (MonoBehaviour behaviour in Running().OfType<MonoBehaviour>()) behaviour.ResumeCoroutines();
		}

		public static void UnloadScene()
		{
			foreach (GameObject gameObject in GameObject.all.ToList()) Object.Destroy(gameObject);
		}

		internal static List<Behaviour> Running() => GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<Behaviour>().ToList();
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public struct Quaternion { }

	public class Camera : Behaviour
	{
		public float aspect;
		/// <summary>
		/// The first Camera on an active object, whatever its tag or enabled state; Unity's main
		/// requires the MainCamera tag.
		/// </summary>
		public static Camera main => Engine.Running().OfType<Camera>().FirstOrDefault();
	}

	public class Collider : Component { public bool enabled = true; }

	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		public bool isKinematic, detectCollisions = true, useGravity = true;
		bool sleeping;
		public bool IsSleeping() => sleeping;
		public void Sleep() => sleeping = true;
		public void WakeUp() => sleeping = false;
	}

	public class Renderer : Component { public bool enabled = true; }

	public class MeshRenderer : Renderer { }

	public static class Mathf
	{
		public static float Abs(float f) => System.Math.Abs(f);
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}
}
