// Stand-in for the Unity engine's player: scene loading, the frame loop, input, physics queries and
// what the host reads back (drawn textures, triggers and sounds). Nothing is rendered or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		internal class Call
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
			public float rate;
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator routine;
			public int frame;
		}

		/// The host's builders, by level name.
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		/// Animator triggers, sounds and effects, in order; the host clears it.
		public static readonly List<string> Log = new List<string>();
		/// GUI.DrawTexture calls of the last GUI pass.
		public static readonly List<(Texture texture, Color color)> Drawn = new List<(Texture texture, Color color)>();
		public static bool Ended;

		internal static readonly List<GameObject> _objects = new List<GameObject>();
		internal static readonly List<Call> _invokes = new List<Call>();
		internal static readonly List<Routine> _routines = new List<Routine>();
		internal static bool _building;
		internal static int _frame;
		internal static string _nextLevel;
		static HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();

		public static GameObject[] Active()
		{
			return _objects.Where(go => go.activeSelf).ToArray();
		}

		/// Destroys every object, kept ones too, and starts the clock and the random numbers anew.
		public static void Reset()
		{
			Destroy(_objects);
			Log.Clear();
			Drawn.Clear();
			_touching.Clear();
			Time.time = 0;
			Ended = false;
			_nextLevel = null;
			Random.Seed();
		}

		public static void Load(string level)
		{
			Destroy(_objects.Where(go => !go._kept));
			_building = true;
			Scenes[level]();
			_building = false;
			Application.loadedLevelName = level;
			foreach (GameObject go in _objects.ToArray())
				go.Wake();
		}

		static void Destroy(IEnumerable<GameObject> objects)
		{
			foreach (GameObject go in objects.ToArray())
			{
				_objects.Remove(go);
				go._destroyed = true;
				foreach (Component c in go._components)
				{
					c._destroyed = true;
					c.Send("OnDestroy");
				}
			}
			_invokes.RemoveAll(c => c.owner._destroyed);
			_routines.RemoveAll(r => r.owner._destroyed);
		}

		public static void Frame(float deltaTime)
		{
			_frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			MonoBehaviour[] behaviours = Behaviours();
			foreach (MonoBehaviour b in behaviours)
				if (!b._started && Live(b))
				{
					b._started = true;
					b.Send("Start");
				}
			foreach (MonoBehaviour b in behaviours)
				if (Live(b))
					b.Send("Update");
			// What a routine yields is never read: after each yield it resumes next frame, where
			// Unity waits as the yielded instruction says, such as WaitForSeconds.
			foreach (Routine r in _routines.ToArray())
				if (r.frame < _frame && !(r.owner.gameObject.activeInHierarchy && r.routine.MoveNext()))
					_routines.Remove(r);
			foreach (Call c in _invokes.Where(c => c.due <= Time.time).ToArray())
			{
				_invokes.Remove(c);
				if (c.rate > 0)
				{
					c.due += c.rate;
					_invokes.Add(c);
				}
				c.owner.Send(c.method);
			}
			// Triggers come after Update and go only to the trigger's object, while Unity handles
			// physics before Update and sends OnTriggerEnter to both colliders' objects.
			Triggers();
			Drawn.Clear();
			GUI.color = Color.white;
			// OnGUI runs once a frame here; Unity calls it for each GUI event, several a frame.
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b))
					b.Send("OnGUI");
			Input.Clear();
			if (_nextLevel != null)
			{
				string level = _nextLevel;
				_nextLevel = null;
				Load(level);
			}
		}

		/// OnTriggerEnter goes to a trigger's object when another collider starts to overlap it.
		static void Triggers()
		{
			Collider[] colliders = Colliders();
			HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
			foreach (Collider t in colliders)
				foreach (Collider o in colliders)
					if (t.isTrigger && o.gameObject != t.gameObject && t.Overlaps(o) && touching.Add((t, o)) && !_touching.Contains((t, o)))
						foreach (MonoBehaviour b in t.gameObject._components.OfType<MonoBehaviour>())
							b.Send("OnTriggerEnter", o);
			_touching = touching;
		}

		internal static Collider[] Colliders()
		{
			return Active().SelectMany(go => go._components).OfType<Collider>().ToArray();
		}

		static MonoBehaviour[] Behaviours()
		{
			return Active().SelectMany(go => go._components).OfType<MonoBehaviour>().ToArray();
		}

		static bool Live(MonoBehaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			if (!_methods.TryGetValue((type, name), out m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				_methods[(type, name)] = m;
			}
			return m;
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		/// The level loads at the end of this frame.
		public static void LoadLevel(string name)
		{
			Player._nextLevel = name;
		}

		public static void Quit()
		{
			Player.Ended = true;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public enum KeyCode
	{
		/// <summary>
		/// Only Escape is defined, unlike Unity's full key list.
		/// </summary>
		Escape = 27
	}

	/// The host sets a click or a key for one frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		static bool _click;
		static KeyCode? _key;

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && _click;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return _key == key;
		}

		public static void Click(float x, float y)
		{
			mousePosition = new Vector3(x, y, 0);
			_click = true;
		}

		public static void Press(KeyCode key)
		{
			_key = key;
		}

		internal static void Clear()
		{
			_click = false;
			_key = null;
		}
	}

	public static class LayerMask
	{
		static readonly List<string> _names = new List<string>();

		/// User layers from 8, one per name.
		public static int NameToLayer(string layerName)
		{
			// An unknown name gets a new layer here, where Unity returns -1.
			if (!_names.Contains(layerName))
				_names.Add(layerName);
			return 8 + _names.IndexOf(layerName);
		}
	}

	public static class Physics
	{
		/// The nearest active collider on a layer in the mask whose box the ray passes through.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			// Direction and distance are ignored: the hit is a collider whose box holds the ray's
			// origin in x and y, nearest by z, while Unity casts along the ray.
			hit = new RaycastHit { collider = Player.Colliders()
				.Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.Overlaps(ray.origin, Vector3.zero))
				.OrderBy(c => c.transform.position.z + c.center.z).FirstOrDefault() };
			return hit.collider != null;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize;

		/// <summary>
		/// The first active Camera found, where Unity takes the camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return (Camera)Object.FindObjectOfType(typeof(Camera)); } }

		/// Orthographic: the ray starts at the pixel's world point and looks along +z.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (position.x - Screen.width / 2f) * unit, c.y + (position.y - Screen.height / 2f) * unit, c.z), new Vector3(0, 0, 1));
		}
	}

	/// A box collider, axis aligned; only x and y count.
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size;
		public bool isTrigger;

		internal bool Overlaps(Collider o)
		{
			return Overlaps(o.transform.position + o.center, o.size);
		}

		internal bool Overlaps(Vector3 point, Vector3 extent)
		{
			Vector3 c = transform.position + center;
			return Math.Abs(c.x - point.x) * 2 < size.x + extent.x && Math.Abs(c.y - point.y) * 2 < size.y + extent.y;
		}
	}

	public class BoxCollider2D : Component
	{
		public Vector2 center;
		public Vector2 size;
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;

		public static void DrawTexture(Rect position, Texture image)
		{
			Player.Drawn.Add((image, color));
		}
	}
}
