// Stand-in for the Unity engine's player loop, Time, Input and Application. Host is the part the
// example and the tests use to play Unity's role: it runs frames, registers scenes and resources,
// presses keys and plays the Android side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>The code that builds each level's scene, by index or name.</summary>
		public static readonly Dictionary<object, Action> Scenes = new Dictionary<object, Action>();
		/// <summary>What the Android side answers, by method name.</summary>
		public static readonly Dictionary<string, object> AndroidAnswers = new Dictionary<string, object>();
		/// <summary>Every call made to the Android side, as "method(arg,...)".</summary>
		public static readonly List<string> AndroidCalls = new List<string>();
		public static bool QuitCalled;
		public static string MoviePlayed;

		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static readonly Dictionary<string, string> playerPrefs = new Dictionary<string, string>();
		private static readonly List<Invocation> _invokes = new List<Invocation>();
		private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
		private static object _pendingLevel;
		internal static int frame;

		private class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
			public float rate;
			public bool cancelled;
		}

		/// <summary>Runs one frame of the given length: Start, Update, Invokes, coroutines, LateUpdate, then a level load.</summary>
		public static void Step(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			Input.NextFrame();

			foreach (Behaviour behaviour in Behaviours())
			{
				if (!behaviour.started && Runs(behaviour))
				{
					behaviour.started = true;
					Call(behaviour, "Start", null);
				}
			}
			foreach (Behaviour behaviour in Behaviours())
				if (behaviour.started && Runs(behaviour))
					Call(behaviour, "Update", null);

			List<Invocation> due = _invokes.FindAll(i => i.due <= Time.time);
			due.Sort((a, b) => a.due.CompareTo(b.due));
			foreach (Invocation invocation in due)
			{
				if (invocation.cancelled || invocation.owner.destroyed)
				{
					_invokes.Remove(invocation);
					continue;
				}
				if (invocation.rate > 0)
					invocation.due += invocation.rate;
				else
					_invokes.Remove(invocation);
				Call(invocation.owner, invocation.method, null);
			}

			foreach (Coroutine coroutine in _coroutines.ToArray())
			{
				if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy)
					coroutine.done = true;
				else if (coroutine.Ready())
					coroutine.MoveNext();
			}
			_coroutines.RemoveAll(c => c.done);

			foreach (Behaviour behaviour in Behaviours())
				if (behaviour.started && Runs(behaviour))
					Call(behaviour, "LateUpdate", null);

			if (_pendingLevel != null)
			{
				object level = _pendingLevel;
				_pendingLevel = null;
				foreach (GameObject go in GameObject.all.ToArray())
					if (go.transform.parent == null && !go.keep && !go.destroyed)
						go.DestroyTree();
				Scenes[level]();
			}
		}

		/// <summary>Empties the scene, time, input, PlayerPrefs and the Android record.</summary>
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all.ToArray())
				go.DestroyTree();
			_invokes.Clear();
			_coroutines.Clear();
			_pendingLevel = null;
			Time.time = 0;
			Time.realtimeSinceStartup = 0;
			Time.deltaTime = 0;
			Input.Clear();
			playerPrefs.Clear();
			resources.Clear();
			AndroidAnswers.Clear();
			AndroidCalls.Clear();
			QuitCalled = false;
			MoviePlayed = null;
			Application.isEditor = false;
		}

		public static void PressKey(KeyCode key)
		{
			Input.pressed.Add(key);
		}

		public static void ReleaseKey(KeyCode key)
		{
			Input.released.Add(key);
		}

		public static void AddResource(string path, Object asset)
		{
			resources[path] = asset;
		}

		internal static void LoadLevel(object level)
		{
			_pendingLevel = level;
		}

		internal static void Awake(Component component)
		{
			if (component.awoken)
				return;
			component.awoken = true;
			Call(component, "Awake", null);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(owner, routine);
			_coroutines.Add(coroutine);
			coroutine.MoveNext();
			return coroutine;
		}

		internal static void Resume(Coroutine ended)
		{
			foreach (Coroutine coroutine in _coroutines.ToArray())
				if (coroutine.Waits(ended))
					coroutine.MoveNext();
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time, float rate)
		{
			Invocation invocation = new Invocation();
			invocation.owner = owner;
			invocation.method = method;
			invocation.due = Time.time + time;
			invocation.rate = rate;
			_invokes.Add(invocation);
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			foreach (Invocation invocation in _invokes)
				if (invocation.owner == owner && (method == null || invocation.method == method))
					invocation.cancelled = true;
			_invokes.RemoveAll(i => i.cancelled);
		}

		/// <summary>Calls a method by name, private ones too, passing value when it takes one.</summary>
		internal static void Call(Component target, string methodName, object value)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (method.Name != methodName || method.GetParameters().Length > 1)
						continue;
					object[] args = method.GetParameters().Length == 1 ? new object[] { value } : null;
					method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
					return;
				}
			}
		}

		private static List<Behaviour> Behaviours()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in GameObject.all.ToArray())
				foreach (Component component in go.components)
					if (component is Behaviour)
						list.Add((Behaviour)component);
			return list;
		}

		private static bool Runs(Behaviour behaviour)
		{
			return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal bool done;
		private IEnumerator _routine;
		private object _wait;
		private float _resumeAt;
		private int _frame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			_routine = routine;
		}

		internal bool Waits(Coroutine other)
		{
			return !done && _wait == other;
		}

		/// <summary>A coroutine goes on at most once a frame, and not in the frame it last ran.</summary>
		internal bool Ready()
		{
			if (_frame == Host.frame)
				return false;
			if (_wait is WaitForSeconds)
				return Time.time >= _resumeAt;
			if (_wait is Coroutine)
				return ((Coroutine)_wait).done;
			return true;
		}

		/// <summary>Runs to the next yield; a coroutine that waited for this one goes on at once when it ends.</summary>
		internal void MoveNext()
		{
			_frame = Host.frame;
			if (!_routine.MoveNext())
			{
				done = true;
				Host.Resume(this);
				return;
			}
			_wait = _routine.Current;
			if (_wait is WaitForSeconds)
				_resumeAt = Time.time + ((WaitForSeconds)_wait).seconds;
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		/// <summary>
		/// This advances only by the deltas passed to Host.Step, unlike Unity, where
		/// realtimeSinceStartup follows the real clock.
		/// </summary>
		public static float realtimeSinceStartup { get; internal set; }
	}

	/// <summary>
	/// This reads no device, unlike Unity: keys come only from Host.PressKey and Host.ReleaseKey,
	/// and GetKey, GetKeyDown and GetKeyUp see them from the next Host.Step.
	/// </summary>
	public static class Input
	{
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> released = new HashSet<KeyCode>();
		private static HashSet<KeyCode> _held = new HashSet<KeyCode>();
		private static HashSet<KeyCode> _down = new HashSet<KeyCode>();
		private static HashSet<KeyCode> _up = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return _held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return _down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return _up.Contains(key);
		}

		internal static void NextFrame()
		{
			_down = pressed;
			_up = released;
			pressed = new HashSet<KeyCode>();
			released = new HashSet<KeyCode>();
			_held.UnionWith(_down);
			_held.ExceptWith(_up);
		}

		internal static void Clear()
		{
			pressed.Clear();
			released.Clear();
			_held.Clear();
			_down.Clear();
			_up.Clear();
		}
	}

	public static class Application
	{
		/// <summary>False unless the host sets it.</summary>
		public static bool isEditor;
		/// <summary>A writable folder the host may set.</summary>
		public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent");

		/// <summary>
		/// This is a plain folder beside the running program, unlike Unity on Android, where this
		/// path lies inside the APK.
		/// </summary>
		public static string streamingAssetsPath
		{
			get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(int index)
		{
			Host.LoadLevel(index);
		}

		public static void LoadLevel(string name)
		{
			Host.LoadLevel(name);
		}

		/// <summary>
		/// This only sets Host.QuitCalled, unlike Unity, where the player closes; the program keeps
		/// running until the host checks the flag.
		/// </summary>
		public static void Quit()
		{
			Host.QuitCalled = true;
		}
	}

	/// <summary>
	/// This holds only these keys, numbered from 0, unlike Unity's KeyCode, whose values follow
	/// character codes (Return is 13), so the numbers of the two do not match.
	/// </summary>
	public enum KeyCode
	{
		Return, Space, KeypadEnter, Keypad2, Keypad4, Keypad6, Keypad7, Keypad8,
		UpArrow, DownArrow, LeftArrow, RightArrow,
		A, D, I, J, K, L, M, N, O, P, R, S, W, Y
	}
}
