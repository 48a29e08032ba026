// Stand-in for the Unity engine (UnityEngine.CoreModule and UnityEngine.AssetBundleModule). Not the engine:
// only the members that SeedBed, the example and the tests call, enough for the plug-in's code to run.
// Objects wake as in Unity (Awake when added to an active GameObject, or when it becomes active), and
// MonoBehaviour invokes run on a clock that the host advances with Time.Advance.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string m_name = "";

		public virtual string name
		{
			get => m_name;
			set => m_name = value;
		}

		/// <summary>
		/// Clones the whole GameObject with its children and components, moves the clone there, and only
		/// then wakes each clone's components, as Unity does.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original is Component component ? component.gameObject : (GameObject)(Object)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = source.Clone(null, map);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.Wake();
			return (T)map[original];
		}

		/// <summary>
		/// Destroys a GameObject with its children, or a single component, calling OnDestroy on what woke.
		/// </summary>
		public static void Destroy(Object obj)
		{
			// Everything here is removed at once, during the call; Unity defers Destroy until the
			// end of the current frame.
			if (obj is GameObject gameObject)
			{
				foreach (Transform child in gameObject.transform.m_children.ToList())
				{
					Destroy(child.gameObject);
				}
				foreach (Component component in gameObject.m_components.ToList())
				{
					Destroy(component);
				}
				gameObject.transform.SetParent(null);
			}
			else if (obj is Component component && component.gameObject.m_components.Remove(component))
			{
				MonoBehaviour.CancelAll(component);
				if (component.m_awake)
				{
					component.CallMessage("OnDestroy");
				}
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		private bool m_active = true;

		public GameObject(string name = "")
		{
			this.name = name;
			transform = (Transform)Attach(typeof(Transform));
		}

		public Transform transform { get; }

		public bool activeSelf => m_active;

		public bool activeInHierarchy => m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			m_active = value;
			// Turning an object off calls nothing here, and turning it on runs only Awake; Unity
			// also sends OnDisable and OnEnable, and later Start.
			if (value)
			{
				Wake();
			}
		}

		public T AddComponent<T>() where T : Component
		{
			T component = (T)Attach(typeof(T));
			component.Wake();
			return component;
		}

		public T GetComponent<T>() => m_components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Adds a component without waking it, as a prefab loaded from an asset bundle holds them.
		/// </summary>
		internal Component Attach(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.m_gameObject = this;
			m_components.Add(component);
			return component;
		}

		internal void Wake()
		{
			foreach (Component component in m_components.ToList())
			{
				component.Wake();
			}
			foreach (Transform child in transform.m_children.ToList())
			{
				child.gameObject.Wake();
			}
		}

		internal GameObject Clone(Transform parent, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(name) { m_active = m_active };
			map[this] = clone;
			map[transform] = clone.transform;
			clone.transform.SetParent(parent);
			clone.transform.localPosition = transform.localPosition;
			clone.transform.rotation = transform.rotation;
			foreach (Component component in m_components.Where(c => !(c is Transform)))
			{
				Component copy = component.CloneComponent();
				copy.m_gameObject = clone;
				copy.m_awake = false;
				clone.m_components.Add(copy);
				map[component] = copy;
			}
			foreach (Transform child in transform.m_children)
			{
				child.gameObject.Clone(clone.transform, map);
			}
			return clone;
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;
		internal bool m_awake;

		public GameObject gameObject => m_gameObject;

		public Transform transform => m_gameObject.transform;

		public override string name
		{
			get => m_gameObject.name;
			set => m_gameObject.name = value;
		}

		public T GetComponent<T>() => m_gameObject.GetComponent<T>();

		/// <summary>
		/// A shallow copy: lists, arrays and references to other objects stay shared with the
		/// original. Unity instead copies serialized fields and points references inside the cloned
		/// hierarchy at the clones.
		/// </summary>
		internal virtual Component CloneComponent() => (Component)MemberwiseClone();

		internal void Wake()
		{
			if (m_awake || !gameObject.activeInHierarchy)
			{
				return;
			}
			m_awake = true;
			CallMessage("Awake");
		}

		internal void CallMessage(string methodName)
		{
			for (Type type = GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null)
				{
					method.Invoke(this, null);
					return;
				}
			}
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> m_children = new List<Transform>();
		internal Vector3 localPosition;

		public Transform parent { get; private set; }

		public Vector3 position
		{
			// Only the parents' positions are added, with no rotation or scale, unlike Unity's
			// world position.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Quaternion rotation { get; set; } = Quaternion.identity;

		public int childCount => m_children.Count;

		public Transform GetChild(int index) => m_children[index];

		/// <summary>
		/// A plain name searches the direct children only, as in Unity.
		/// </summary>
		public Transform Find(string name) => m_children.FirstOrDefault(child => child.name == name);

		public void SetParent(Transform newParent)
		{
			// The local position is kept, so the world position moves with the new parent; Unity's
			// SetParent keeps the world position by default.
			parent?.m_children.Remove(this);
			parent = newParent;
			newParent?.m_children.Add(this);
		}
	}

	public class MonoBehaviour : Component
	{
		private sealed class Scheduled
		{
			public MonoBehaviour m_target;
			public string m_method;
			public double m_due;
			public float m_repeat;
			public long m_order;
		}

		private static readonly List<Scheduled> s_scheduled = new List<Scheduled>();
		private static long s_order;

		public void Invoke(string methodName, float time) => Schedule(methodName, time, 0f);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Schedule(methodName, time, repeatRate);

		private void Schedule(string methodName, float time, float repeatRate)
		{
			s_scheduled.Add(new Scheduled { m_target = this, m_method = methodName, m_due = Time.timeAsDouble + time, m_repeat = repeatRate, m_order = s_order++ });
		}

		internal static void CancelAll(Component target) => s_scheduled.RemoveAll(s => s.m_target == target);

		/// <summary>
		/// Runs every invoke that falls due up to the given time, in time order, with the clock set to each
		/// one's due time while it runs.
		/// </summary>
		internal static void RunUntil(double target)
		{
			while (true)
			{
				Scheduled next = s_scheduled.Where(s => s.m_due <= target).OrderBy(s => s.m_due).ThenBy(s => s.m_order).FirstOrDefault();
				if (next == null)
				{
					break;
				}
				Time.s_now = Math.Max(Time.s_now, next.m_due);
				if (next.m_repeat > 0f)
				{
					next.m_due += next.m_repeat;
				}
				else
				{
					s_scheduled.Remove(next);
				}
				next.m_target.CallMessage(next.m_method);
			}
			Time.s_now = Math.Max(Time.s_now, target);
		}
	}

	public static class Time
	{
		internal static double s_now;

		public static float time => (float)s_now;

		public static double timeAsDouble => s_now;

		/// <summary>
		/// The host's frame loop: moves the clock on, running the invokes as they fall due.
		/// </summary>
		public static void Advance(float seconds) => MonoBehaviour.RunUntil(s_now + seconds);
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0f, 0f, 0f);

		public static Vector3 up => new Vector3(0f, 1f, 0f);

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		public static Quaternion Euler(float x, float y, float z)
		{
			double rad = Math.PI / 360.0;
			double cx = Math.Cos(x * rad), sx = Math.Sin(x * rad);
			double cy = Math.Cos(y * rad), sy = Math.Sin(y * rad);
			double cz = Math.Cos(z * rad), sz = Math.Sin(z * rad);
			return new Quaternion(
				(float)(sx * cy * cz + cx * sy * sz),
				(float)(cx * sy * cz - sx * cy * sz),
				(float)(cx * cy * sz - sx * sy * cz),
				(float)(cx * cy * cz + sx * sy * sz));
		}
	}

	public static class Mathf
	{
		public static int Abs(int value) => Math.Abs(value);

		public static int FloorToInt(float f) => (int)Math.Floor(f);
	}

	public static class Random
	{
		private static readonly System.Random s_random = new System.Random();

		public static int Range(int minInclusive, int maxExclusive) => s_random.Next(minInclusive, maxExclusive);

		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 point = new Vector3((float)(s_random.NextDouble() * 2 - 1), (float)(s_random.NextDouble() * 2 - 1), (float)(s_random.NextDouble() * 2 - 1));
					if (point.magnitude <= 1f)
					{
						return point;
					}
				}
			}
		}
	}

	/// <summary>
	/// Reads the placeholder bundle format: one line per object, its path from the root and, after a
	/// colon, the names of the components on it; lines starting with # are comments. The prefabs it
	/// builds do not wake: a prefab does not wake, its clones do.
	/// </summary>
	public class AssetBundle : Object
	{
		private readonly Dictionary<string, GameObject> m_objects = new Dictionary<string, GameObject>();

		public static AssetBundle LoadFromStream(Stream stream)
		{
			AssetBundle bundle = new AssetBundle();
			using (StreamReader reader = new StreamReader(stream))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					line = line.Trim();
					if (line.Length == 0 || line.StartsWith("#"))
					{
						continue;
					}
					int colon = line.IndexOf(':');
					string path = colon < 0 ? line : line.Substring(0, colon).Trim();
					GameObject gameObject = bundle.GetOrCreate(path);
					string components = colon < 0 ? "" : line.Substring(colon + 1);
					foreach (string typeName in components.Split(',').Select(n => n.Trim()).Where(n => n.Length > 0))
					{
						gameObject.Attach(FindComponentType(typeName));
					}
				}
			}
			return bundle;
		}

		public T LoadAsset<T>(string name) where T : Object => m_objects.TryGetValue(name, out GameObject asset) ? asset as T : null;

		private GameObject GetOrCreate(string path)
		{
			if (m_objects.TryGetValue(path, out GameObject existing))
			{
				return existing;
			}
			int slash = path.LastIndexOf('/');
			GameObject gameObject = new GameObject(path.Substring(slash + 1));
			if (slash >= 0)
			{
				gameObject.transform.SetParent(GetOrCreate(path.Substring(0, slash)).transform);
			}
			m_objects[path] = gameObject;
			return gameObject;
		}

		private static Type FindComponentType(string typeName)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = assembly.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types.Where(t => t != null).ToArray();
				}
				Type found = types.FirstOrDefault(t => t.Name == typeName && typeof(Component).IsAssignableFrom(t));
				if (found != null)
				{
					return found;
				}
			}
			// An unknown name stops the whole load here; Unity still loads a prefab whose script
			// is missing and only warns about it.
			throw new InvalidDataException("The asset bundle names an unknown component: " + typeName);
		}
	}
}
