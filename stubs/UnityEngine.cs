// Engine stand-in: the scene objects and components of the engine's API that the scripts call, each
// doing what the scripts rely on. StandIn.Host runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>A destroyed object counts as null.</summary>
		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			return a ? ReferenceEquals(a, b) : !b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>Copies the object with its children and components; the copy wakes on its own.</summary>
		public static GameObject Instantiate(GameObject original)
		{
			GameObject copy = Copy(original);
			copy.name = original.name + "(Clone)";
			return copy;
		}

		static GameObject Copy(GameObject original)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.SetActive(original.activeSelf);
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			// MemberwiseClone copies fields shallowly, so references to objects inside the
			// original still point at the original, unlike Unity, which points them at the
			// matching copies.
			foreach (Component component in original.components)
				if (!(component is Transform))
					copy.Attach(component.Clone());
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject).transform.SetParent(copy.transform);
			return copy;
		}

		/// <summary>Takes effect at once.</summary>
		public static void Destroy(Object obj)
		{
			// Unlike Unity, which destroys at the end of the frame, the object already reads as
			// null right after this call.
			obj.Destroyed();
		}

		internal virtual void Destroyed()
		{
			destroyed = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject gameObject in Host.objects)
				if (gameObject && gameObject.activeInHierarchy)
					foreach (Component component in gameObject.components)
						if (type.IsInstanceOfType(component))
							return component;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// No Awake or OnEnable runs here; Host.Frame wakes the behaviours at its next frame,
			// whereas Unity runs Awake during the first SetActive(true).
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null)
			{
				behaviour.awoken = behaviour.started = false;
				Host.behaviours.Add(behaviour);
			}
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
				if (component is T found)
					return found;
			return default(T);
		}

		/// <summary>Finds an active object by name.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject gameObject in Host.objects)
				if (gameObject && gameObject.activeInHierarchy && gameObject.name == name)
					return gameObject;
			return null;
		}

		/// <summary>Calls the method on each script of the object that has it.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
				Host.Call(component, methodName, value);
		}

		internal override void Destroyed()
		{
			transform.SetParent(null);
			base.Destroyed();
			foreach (Component component in components)
				component.Destroyed();
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Destroyed();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		public bool isActiveAndEnabled
		{
			get { return enabled && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Host.StartRoutine(this, routine);
		}

		public static void print(object message)
		{
			Host.Write(message.ToString());
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent { get; private set; }

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		/// <summary>A child by name, active or not.</summary>
		public Transform Find(string name)
		{
			// Only direct children match, so a path such as "a/b" finds nothing, unlike Unity's
			// Transform.Find.
			return children.Find(child => child.name == name);
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		/// <summary>Moves along the transform's own axes.</summary>
		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public void LookAt(Transform target)
		{
			rotation = Quaternion.LookRotation(target.position - position);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
		/// <summary>The first active camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject gameObject in Host.objects)
				{
					Camera camera = gameObject.GetComponent<Camera>();
					// A disabled Camera still counts here, whereas Unity's Camera.main takes only
					// enabled cameras.
					if (camera && gameObject.activeInHierarchy && gameObject.tag == "MainCamera")
						return camera;
				}
				return null;
			}
		}
	}

	public class Canvas : Behaviour
	{
	}
}
