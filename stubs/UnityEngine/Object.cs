// Stand-in for the Unity engine: objects, components and behaviours, written from what src/ calls.
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool _destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		static bool Dead(Object o)
		{
			return ReferenceEquals(o, null) || o._destroyed;
		}

		/// A destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static Object Instantiate(Object original)
		{
			Transform from = ((GameObject)original).transform;
			return Instantiate(original, from.position, from.rotation);
		}

		/// Copies a GameObject with its components and their public fields, active, then wakes it.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject from = (GameObject)original;
			// The copy is active even when the original is inactive, and only public fields are
			// copied; Unity keeps the original's active state and also copies private fields
			// marked SerializeField.
			GameObject copy = new GameObject(from.name + "(Clone)");
			copy.layer = from.layer;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in from._components)
			{
				Component n = copy.Add(c.GetType());
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					f.SetValue(n, f.GetValue(c));
			}
			copy.Wake();
			return copy;
		}

		public static Object FindObjectOfType(Type type)
		{
			return Player.Active().SelectMany(go => go._components).FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target is Component ? ((Component)target).gameObject : (GameObject)target)._kept = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal bool _kept;
		bool _active = true;

		public int layer;
		public readonly Transform transform;

		public GameObject() : this("New Game Object")
		{ }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { _gameObject = this };
			Player._objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy { get { return _active && !_destroyed; } }

		public void SetActive(bool value)
		{
			// No OnEnable or OnDisable is sent here, unlike Unity.
			_active = value;
			Wake();
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Add(typeof(T));
			Wake();
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return _components.OfType<T>().FirstOrDefault();
		}

		internal Component Add(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c._gameObject = this;
			_components.Add(c);
			return c;
		}

		/// Awake runs once per component, when its object is active and no scene is being built.
		internal void Wake()
		{
			if (_active && !Player._building)
				foreach (Component c in _components.ToArray())
					if (!c._awoken)
					{
						c._awoken = true;
						c.Send("Awake");
					}
		}
	}

	public class Component : Object
	{
		internal GameObject _gameObject;
		internal bool _awoken;
		internal bool _started;

		public GameObject gameObject { get { return _gameObject; } }
		public Transform transform { get { return _gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }

		public T GetComponent<T>() where T : Component
		{
			return _gameObject.GetComponent<T>();
		}

		/// Calls a message method by name, public or private, if the component has one.
		internal object Send(string message, params object[] args)
		{
			MethodInfo m = Player.Method(GetType(), message);
			return m == null ? null : m.Invoke(this, args);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;

		/// Moves in the object's own axes, turned by its z rotation.
		public void Translate(float x, float y, float z)
		{
			float a = rotation.eulerAngles.z * Mathf.PI / 180;
			position = position + new Vector3(x * Mathf.Cos(a) - y * Mathf.Sin(a), x * Mathf.Sin(a) + y * Mathf.Cos(a), z);
		}

		public void Rotate(float x, float y, float z)
		{
			rotation.eulerAngles = rotation.eulerAngles + new Vector3(x, y, z);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Player._invokes.Add(new Player.Call { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			Player._invokes.RemoveAll(c => c.owner == this && c.method == methodName);
		}

		public bool IsInvoking(string methodName)
		{
			return Player._invokes.Exists(c => c.owner == this && c.method == methodName);
		}

		/// <summary>
		/// Returns nothing here, where Unity returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Run(routine, null);
		}

		public void StartCoroutine(string methodName)
		{
			Run((IEnumerator)Send(methodName), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Player._routines.RemoveAll(r => r.owner == this && r.name == methodName);
		}

		/// Runs to the first yield now; the rest goes on one step a frame.
		void Run(IEnumerator routine, string name)
		{
			if (routine.MoveNext())
				Player._routines.Add(new Player.Routine { owner = this, name = name, routine = routine, frame = Player._frame });
		}
	}
}
