// Stand-in for the Unity engine (not Unity itself): objects, components and the host's frame loop,
// with coroutines, trigger messages, destroys and scene loading. Only what the game calls is here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Copies the object and its components' field values; the copy is a root.</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.SetActive(original.activeSelf);
			copy.transform.position = position;
			// Children are not copied and the rotation argument is ignored in this stub, unlike
			// Unity, which clones the whole hierarchy and applies the rotation.
			foreach (Component component in original.components.Skip(1))
			{
				copy.Add(component.Copy());
			}
			return copy;
		}

		/// <summary>The object goes at the end of the frame; from now on it is out of the hierarchy.</summary>
		public static void Destroy(Object obj)
		{
			((GameObject)obj).destroyed = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Transform transform => (Transform)components[0];

		/// <summary>
		/// No OnEnable or OnDisable is sent here, unlike Unity, which sends them when the active
		/// state changes.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Add(component);
			return component;
		}

		internal void Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			// Awake is sent even when the object is inactive in this stub; Unity waits until the
			// object first becomes active.
			Engine.Send(component, "Awake");
		}

		/// <summary>Only objects active in the hierarchy are found.</summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		/// <summary>
		/// This is a shallow copy, so reference fields such as lists stay shared with the original,
		/// whereas Unity's Instantiate gives serialized lists and arrays their own copies.
		/// </summary>
		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}

		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public void StopAllCoroutines() => Engine.StopCoroutines(this);
		public static void print(object message) => Debug.Log(message);
	}

	/// <summary>Positions only: no rotation or scale.</summary>
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		/// <summary>Looks at direct children only.</summary>
		public Transform Find(string name) => Engine.objects.FirstOrDefault(o => o.transform.parent == this && o.name == name)?.transform;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	/// <summary>
	/// The host's side: the loaded scene's objects, the registered scenes and one frame of the loop.
	/// A frame is a fixed step of simulated time.
	/// </summary>
	public static class Engine
	{
		public const double step = 0.02;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string nextScene;
		public static bool quit;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public double until;
		}

		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static int frame;

		/// <summary>A clean state: no objects, time at zero, no input, empty prefs.</summary>
		public static void Reset()
		{
			Clear();
			nextScene = null;
			quit = false;
			Time.timeScale = 1;
			Time.scaled = Time.real = 0;
			Input.keyDown = KeyCode.None;
			Input.mouseDown = false;
			PlayerPrefs.DeleteAll();
		}

		static void Clear()
		{
			objects.Clear();
			routines.Clear();
			touching.Clear();
			Time.sinceLoad = 0;
		}

		public static void Frame()
		{
			frame++;
			Time.scaled += step * Time.timeScale;
			Time.sinceLoad += step * Time.timeScale;
			Time.real += step;
			StartAll();
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.started && Live(behaviour))
				{
					Send(behaviour, "Update");
				}
			}
			foreach (Routine routine in routines.ToList())
			{
				if (!routine.owner.gameObject.activeInHierarchy)
				{
					routines.Remove(routine);
				}
				else if (routine.frame < frame && Time.scaled >= routine.until - 1e-6)
				{
					Resume(routine);
				}
			}
			// Trigger messages go to any overlapping colliders, after Update and coroutines. Unity
			// sends them only when a Rigidbody2D and a trigger collider are involved, and sends
			// them in its physics step before Update.
			Triggers();
			objects.RemoveAll(Gone);
			Input.keyDown = KeyCode.None;
			Input.mouseDown = false;
			if (nextScene != null)
			{
				string scene = nextScene;
				nextScene = null;
				Clear();
				scenes[scene]();
				StartAll();
			}
		}

		/// <summary>Start, once, for each behaviour that is live; a new scene's run as it loads.</summary>
		static void StartAll()
		{
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.started && Live(behaviour))
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
		}

		/// <summary>Tells every behaviour active in the hierarchy that the program gained or lost focus.</summary>
		public static void Focus(bool focus)
		{
			foreach (MonoBehaviour behaviour in Behaviours().Where(Live))
			{
				Send(behaviour, "OnApplicationFocus", focus);
			}
		}

		static bool Gone(GameObject o) => o.destroyed || (o.transform.parent != null && Gone(o.transform.parent.gameObject));
		static bool Live(MonoBehaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		internal static IEnumerable<Collider2D> Colliders() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>());

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Resume(routine);
		}

		internal static void StopCoroutines(MonoBehaviour owner) => routines.RemoveAll(routine => routine.owner == owner);

		static void Resume(Routine routine)
		{
			try
			{
				if (!routine.steps.MoveNext())
				{
					routines.Remove(routine);
					return;
				}
			}
			catch (Exception e)
			{
				Debug.Log(e);
				routines.Remove(routine);
				return;
			}
			routine.frame = frame;
			routine.until = routine.steps.Current is WaitForSeconds wait ? Time.scaled + wait.seconds : 0;
		}

		/// <summary>Calls the named method, private ones too; an exception is logged and the frame goes on.</summary>
		internal static void Send(Component component, string message, params object[] args)
		{
			if (component is not MonoBehaviour)
			{
				return;
			}
			(Type, string) key = (component.GetType(), message);
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			try
			{
				method?.Invoke(component, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}

		static void Triggers()
		{
			List<Collider2D> live = Colliders().ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < live.Count; i++)
			{
				for (int j = i + 1; j < live.Count; j++)
				{
					if (live[i].Overlaps(live[j]))
					{
						now.Add((live[i], live[j]));
					}
				}
			}
			HashSet<(Collider2D, Collider2D)> before = touching;
			touching = now;
			foreach ((Collider2D a, Collider2D b) in now.Except(before).ToList())
			{
				SendAll(a, "OnTriggerEnter2D", b);
				SendAll(b, "OnTriggerEnter2D", a);
			}
			foreach ((Collider2D a, Collider2D b) in before.Except(now).ToList())
			{
				SendAll(a, "OnTriggerExit2D", b);
				SendAll(b, "OnTriggerExit2D", a);
			}
		}

		static void SendAll(Collider2D to, string message, Collider2D other)
		{
			foreach (Component component in to.gameObject.components.ToList())
			{
				Send(component, message, other);
			}
		}
	}
}
