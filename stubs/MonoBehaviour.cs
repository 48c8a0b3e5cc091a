// Stand-in for the Unity engine (UnityEngine): MonoBehaviour messages, coroutines, Invoke, and the frame loop the host runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction
	{
		internal virtual bool KeepWaiting { get { return false; } }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		private readonly float until;
		/// <summary>
		/// The wait is timed from when this object is created, while Unity counts from when the
		/// coroutine yields it.
		/// </summary>
		public WaitForSeconds(float seconds) { until = Time.time + seconds; }
		internal override bool KeepWaiting { get { return Time.time < until; } }
	}

	/// <summary>
	/// Never waits in this stub, so the coroutine resumes on the next frame's coroutine pass,
	/// whereas Unity resumes it in the same frame after rendering.
	/// </summary>
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitFor;
		internal bool finished;
		internal string methodName;
		internal override bool KeepWaiting { get { return !finished; } }

		// Runs the coroutine until it yields something to wait for; false once it has ended. As in
		// the engine, an exception in a step is logged and ends only this coroutine.
		internal bool Step()
		{
			YieldInstruction wait = waitFor as YieldInstruction;
			if (wait != null && wait.KeepWaiting) return true;
			waitFor = null;
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogError(e);
					stack.Clear();
					break;
				}
				if (!more)
				{
					stack.Pop();
					continue;
				}
				IEnumerator nested = top.Current as IEnumerator;
				if (nested != null)
				{
					stack.Push(nested);
					continue;
				}
				waitFor = top.Current;
				return true;
			}
			finished = true;
			return false;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		private List<Coroutine> coroutines = new List<Coroutine>();
		private List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();
		private Dictionary<string, float> repeats = new Dictionary<string, float>();

		/// <summary>
		/// Stored but changes nothing here, unlike Unity, where setting it to false skips the
		/// layout phase of OnGUI.
		/// </summary>
		public bool useGUILayout { get; set; }

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.stack.Push(routine);
			if (c.Step()) coroutines.Add(c);
			return c;
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = CallMethod(methodName, value) as IEnumerator;
			Coroutine c = routine == null ? new Coroutine() : StartCoroutine(routine);
			c.methodName = methodName;
			return c;
		}
		public void StopCoroutine(string methodName) { coroutines.RemoveAll(c => c.methodName == methodName); }
		public void StopCoroutine(IEnumerator routine) { coroutines.RemoveAll(c => c.stack.Contains(routine)); }
		public void StopCoroutine(Coroutine routine) { coroutines.Remove(routine); }
		public void StopAllCoroutines() { coroutines.Clear(); }

		public void Invoke(string methodName, float time) { invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time)); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			repeats[methodName] = repeatRate;
			Invoke(methodName, time);
		}
		public void CancelInvoke() { invokes.Clear(); repeats.Clear(); }
		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.Key == methodName); repeats.Remove(methodName); }
		public bool IsInvoking(string methodName) { return invokes.Any(i => i.Key == methodName); }
		public bool IsInvoking() { return invokes.Count > 0; }

		internal object CallMethod(string methodName, object value)
		{
			for (Type t = GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != methodName) continue;
					ParameterInfo[] ps = m.GetParameters();
					// As in the engine, an exception in a message is logged and the frame goes on.
					try
					{
						if (ps.Length == 0) return m.Invoke(this, null);
						if (ps.Length == 1) return m.Invoke(this, new object[] { value });
					}
					catch (TargetInvocationException e)
					{
						Debug.LogError(e.InnerException);
						return null;
					}
				}
			}
			return null;
		}

		internal bool Alive { get { return !destroyed && gameObject != null && gameObject.activeInHierarchy; } }

		internal void ActiveChanged()
		{
			if (!awoken) return;
			CallMethod(enabled && Alive ? "OnEnable" : "OnDisable", null);
		}

		internal void RunAwake()
		{
			if (awoken || !Alive) return;
			awoken = true;
			CallMethod("Awake", null);
			if (enabled) CallMethod("OnEnable", null);
		}

		internal void RunStart()
		{
			if (!awoken || !enabled || !Alive || started) return;
			started = true;
			CallMethod("Start", null);
		}

		// A behaviour that Start disabled gets no Update, as in the engine.
		internal void RunFrame()
		{
			if (!started || !enabled || !Alive) return;
			CallMethod("Update", null);
		}

		internal void RunTimers()
		{
			if (!awoken || !Alive) return;
			foreach (KeyValuePair<string, float> due in invokes.Where(i => i.Value <= Time.time).ToList())
			{
				invokes.Remove(due);
				float rate;
				if (repeats.TryGetValue(due.Key, out rate)) invokes.Add(new KeyValuePair<string, float>(due.Key, Time.time + rate));
				CallMethod(due.Key, null);
			}
			foreach (Coroutine c in coroutines.ToList())
			{
				if (coroutines.Contains(c) && !c.Step()) coroutines.Remove(c);
			}
		}

		internal override void OnDestroyObject()
		{
			if (awoken) CallMethod("OnDestroy", null);
			coroutines.Clear();
			invokes.Clear();
			base.OnDestroyObject();
		}

		internal override Component CloneFor(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.CloneFor(owner);
			copy.awoken = copy.started = false;
			copy.coroutines = new List<Coroutine>();
			copy.invokes = new List<KeyValuePair<string, float>>();
			copy.repeats = new Dictionary<string, float>();
			return copy;
		}
	}

	// The host's side of the engine: the start program and the tests drive the frame loop through it.
	public static class Host
	{
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		private static readonly List<KeyValuePair<float, Action>> delayed = new List<KeyValuePair<float, Action>>();

		// Called by Application.LoadLevel with the name of the scene to build.
		public static Action<string> LevelLoader;
		// The scenes by build index, for Application.LoadLevel(int).
		public static string[] LevelNames = new string[0];
		// Gives the host's placeholder for a resource that has no file, such as a missing model.
		public static Func<string, Type, Object> PrefabLoader;
		public static string LoadedLevel { get; set; }
		public static string PendingLevel { get; private set; }

		public static IEnumerable<GameObject> AllObjects { get { return Objects.ToList(); } }

		private static readonly List<Animation> animations = new List<Animation>();
		internal static void Track(Animation a) { if (!animations.Contains(a)) animations.Add(a); }

		internal static void After(float delay, Action action) { delayed.Add(new KeyValuePair<float, Action>(Time.time + delay, action)); }

		internal static void RequestLevel(string name) { PendingLevel = name; }

		// Destroys every object not kept by DontDestroyOnLoad, as a scene change does.
		public static void ClearScene(bool all)
		{
			foreach (GameObject go in Objects.Where(g => g.transform.parent == null && (all || !g.keepOnLoad)).ToList()) Object.Destroy(go);
			delayed.Clear();
		}

		public static void Frame(float deltaTime)
		{
			if (PendingLevel != null)
			{
				string level = PendingLevel;
				PendingLevel = null;
				ClearScene(false);
				LoadedLevel = level;
				if (LevelLoader != null) LevelLoader(level);
			}
			Time.Advance(deltaTime);
			List<MonoBehaviour> behaviours = Objects.ToList().SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
			animations.RemoveAll(a => a.destroyed);
			foreach (Animation a in animations.ToList()) a.Advance(Time.deltaTime);
			foreach (MonoBehaviour b in behaviours) b.RunAwake();
			// One physics step a frame: FixedUpdate, then the trigger contacts it made.
			foreach (MonoBehaviour b in behaviours) if (b.started && b.enabled && b.Alive) b.CallMethod("FixedUpdate", null);
			Physics.Step();
			// Every new behaviour starts before the frame's first Update, as in the engine.
			foreach (MonoBehaviour b in behaviours) b.RunStart();
			foreach (MonoBehaviour b in behaviours) b.RunFrame();
			foreach (KeyValuePair<float, Action> due in delayed.Where(d => d.Key <= Time.time).ToList())
			{
				delayed.Remove(due);
				due.Value();
			}
			foreach (MonoBehaviour b in behaviours) b.RunTimers();
			foreach (MonoBehaviour b in behaviours) if (b.awoken && b.enabled && b.Alive) b.CallMethod("LateUpdate", null);
			// OnGUI runs once a frame here, unlike Unity, which calls it for each GUI event, often
			// more than once a frame.
			foreach (MonoBehaviour b in behaviours) if (b.started && b.enabled && b.Alive) b.CallMethod("OnGUI", null);
			GUILayout.EndPass();
			Input.EndFrame();
		}
	}
}
