// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. No renderer and no scene files; Host runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static Object Instantiate(Object original)
		{
			// Casts to GameObject, so passing a component throws InvalidCastException here, while
			// Unity can instantiate a component and return the matching component on the copy.
			return ((GameObject)original).Clone(null);
		}

		public static void Destroy(Object obj)
		{
			// Removes the component at once and casts to Component, so a GameObject argument
			// throws here. Unity accepts a GameObject and delays destruction until the end of the
			// current frame.
			if (obj != null)
				((Component)obj).Remove();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keep = true;
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool keep;
		private bool _active = true;
		private Transform _transform;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			_transform = new Transform();
			Attach(_transform);
		}

		public Transform transform
		{
			get { return _transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return _active; }
		}

		public bool activeInHierarchy
		{
			get { return _active && !destroyed && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			_active = value;
			if (activeInHierarchy)
				AwakeTree();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType == null)
			{
				Debug.LogError("AddComponent: no class given");
				return null;
			}
			foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(require.requiredComponent) == null)
					AddComponent(require.requiredComponent);
			Component component = (Component)Activator.CreateInstance(componentType, true);
			Attach(component);
			if (activeInHierarchy)
				Host.Awake(component);
			return component;
		}

		/// <summary>
		/// Finds the class by name over the loaded assemblies.
		/// </summary>
		public Component AddComponent(string className)
		{
			foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(className);
				if (type != null)
					return AddComponent(type);
			}
			Debug.LogError("AddComponent: no class named " + className);
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
				if (type.IsInstanceOfType(component) && !component.destroyed)
					return component;
			return null;
		}

		/// <summary>
		/// Calls the method of that name, private ones too, on each component of this object.
		/// </summary>
		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
				Host.Call(component, methodName, value);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in all)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		private void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
			copy._active = _active;
			copy._transform.position = _transform.position;
			copy._transform.localScale = _transform.localScale;
			copy._transform.eulerAngles = _transform.eulerAngles;
			copy._transform.parent = parent;
			foreach (Component component in components)
				if (component != _transform)
					copy.Attach(component.Copy());
			foreach (Transform child in _transform)
				child.gameObject.Clone(copy._transform);
			if (parent == null && copy.activeInHierarchy)
				copy.AwakeTree();
			return copy;
		}

		private void AwakeTree()
		{
			foreach (Component component in components.ToArray())
				Host.Awake(component);
			foreach (Transform child in _transform)
				if (child.gameObject.activeSelf)
					child.gameObject.AwakeTree();
		}

		internal void DestroyTree()
		{
			foreach (Transform child in _transform)
				child.gameObject.DestroyTree();
			_transform.parent = null;
			foreach (Component component in components)
				component.destroyed = true;
			destroyed = true;
			all.Remove(this);
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			// Makes a shallow member copy, so fields that pointed into the original hierarchy
			// still point there. Unity's Instantiate redirects such references to the copy.
			Component copy = (Component)MemberwiseClone();
			copy.awoken = false;
			copy.started = false;
			return copy;
		}

		internal void Remove()
		{
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it calls nothing, while Unity calls OnEnable or OnDisable.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			Host.Invoke(this, methodName, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.Invoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke()
		{
			Host.CancelInvoke(this, null);
		}

		public void CancelInvoke(string methodName)
		{
			Host.CancelInvoke(this, methodName);
		}
	}

	/// <summary>
	/// Position, scale and rotation are kept as given (world values); foreach goes over a snapshot
	/// of the children.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;
		private Transform _parent;
		private List<Transform> _children = new List<Transform>();

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null)
					_parent._children.Remove(this);
				_parent = value;
				if (value != null)
					value._children.Add(this);
			}
		}

		public void Rotate(Vector3 eulers)
		{
			eulerAngles = eulerAngles + eulers;
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(_children).GetEnumerator();
		}
	}
}
