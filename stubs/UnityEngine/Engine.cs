// Stand-in for the Unity player loop: the scene's objects, Awake/OnEnable/Start/Update, coroutines and Invoke,
// on simulated time (a fixed step a frame). The host (player/ or a test) drives it through the few public members here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Each Step moves Time.time on by exactly this sixtieth of a second, unlike Unity, where
		/// the time between frames follows the real frame rate.
		/// </summary>
		public const float FrameTime = 1f / 60f;
		/// <summary>Every exception a script threw inside the loop, as Unity logs and goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static List<MonoBehaviour> loading;

		internal class Invocation
		{
			public MonoBehaviour Owner; public string Method; public Action Action; public float Due;
		}

		/// <summary>Drops the scene and the clock, for a fresh start.</summary>
		public static void Reset()
		{
			roots.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); Errors.Clear();
			Time.time = 0;
			Input.Clear();
		}

		/// <summary>Builds a scene: behaviours added inside get their Awake and OnEnable only after build ends,
		/// once their fields are wired, as when Unity loads a scene.</summary>
		public static void Load(Action build)
		{
			loading = new List<MonoBehaviour>();
			build();
			List<MonoBehaviour> added = loading;
			loading = null;
			// All Awake calls for the loaded scene run before any OnEnable here, whereas Unity
			// calls each script's OnEnable right after that script's own Awake.
			foreach (MonoBehaviour mb in added) if (!mb.destroyed && mb.gameObject.activeInHierarchy) Awake(mb);
			foreach (MonoBehaviour mb in added) if (!mb.destroyed && mb.isActiveAndEnabled) Enable(mb);
		}

		/// <summary>Runs one frame of simulated time.</summary>
		public static void Step()
		{
			Time.time += FrameTime;
			foreach (MonoBehaviour mb in behaviours.ToList())
				if (!mb.started && !mb.destroyed && mb.isActiveAndEnabled) { mb.started = true; Call(mb, "Start"); }
			foreach (MonoBehaviour mb in behaviours.ToList())
				if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Call(mb, "Update");
			foreach (Invocation inv in invokes.ToList())
			{
				if (inv.Due > Time.time + 1e-4f || !invokes.Contains(inv)) continue;
				invokes.Remove(inv);
				Guard(() => { if (inv.Action != null) inv.Action(); else CallMethod(inv.Owner, inv.Method, null); });
			}
			ResumeCoroutines(false);
			foreach (MonoBehaviour mb in behaviours.ToList())
				if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Call(mb, "LateUpdate");
			ResumeCoroutines(true);
			Input.Clear();
		}

		public static void Run(float seconds)
		{
			for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n; i++) Step();
		}

		/// <summary>Whether an Invoke is still to come.</summary>
		public static bool InvokePending { get { return invokes.Count > 0; } }

		internal static IEnumerable<GameObject> AllObjects()
		{
			foreach (GameObject root in roots.ToList())
				foreach (GameObject go in root.transform.SelfAndDescendants()) yield return go;
		}

		internal static void After(float delay, Action action)
		{
			invokes.Add(new Invocation { Action = action, Due = Time.time + delay });
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
		{
			invokes.Add(new Invocation { Owner = owner, Method = method, Due = Time.time + delay });
		}

		internal static void ComponentAdded(Component c)
		{
			if (!(c is MonoBehaviour mb)) return;
			behaviours.Add(mb);
			if (loading != null) { loading.Add(mb); return; }
			if (mb.gameObject.activeInHierarchy) { Awake(mb); if (mb.enabled) Enable(mb); }
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			foreach (GameObject g in go.transform.SelfAndDescendants().ToList())
			{
				if (active ? !g.activeInHierarchy : !ActiveUpTo(g, go)) continue;
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
				{
					if (!active) { if (mb.enabled) Disable(mb); continue; }
					if (loading != null) continue;
					Awake(mb);
					if (mb.enabled && !mb.destroyed) Enable(mb);
				}
			}
		}

		static bool ActiveUpTo(GameObject g, GameObject top)
		{
			for (Transform t = g.transform; t.gameObject != top; t = t.parent) if (!t.gameObject.activeSelf) return false;
			return true;
		}

		static void Awake(MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			Call(mb, "Awake");
		}

		internal static void Enable(MonoBehaviour mb) { Call(mb, "OnEnable"); }
		internal static void Disable(MonoBehaviour mb)
		{
			StopCoroutines(mb, c => true);
			Call(mb, "OnDisable");
		}

		internal static void Destroyed(MonoBehaviour mb)
		{
			if (mb.awoken) Call(mb, "OnDestroy");
			behaviours.Remove(mb);
			invokes.RemoveAll(i => i.Owner == mb);
		}

		static void Call(MonoBehaviour mb, string method) { Guard(() => CallMethod(mb, method, null)); }

		static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Errors.Add(e);
				Debug.LogError(e);
			}
		}

		/// <summary>Calls a method by name, public or not, with no argument or one; nothing when there is none.</summary>
		internal static object CallMethod(object target, string name, object value)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1)
					.OrderBy(x => x.GetParameters().Length == (value == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
				if (m == null) continue;
				object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
				try { return m.Invoke(target, args); }
				catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			}
			return null;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { Owner = owner, Routine = routine, MethodName = routine?.GetType().Name };
			if (routine == null) { co.Done = true; return co; }
			string typeName = routine.GetType().Name;
			if (typeName.StartsWith("<") && typeName.Contains(">")) co.MethodName = typeName.Substring(1, typeName.IndexOf('>') - 1);
			co.Stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine co in coroutines.Where(c => c.Owner == owner && match(c)).ToList()) { co.Done = true; coroutines.Remove(co); }
		}

		static void ResumeCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.Done || !coroutines.Contains(co)) continue;
				if (endOfFrame != co.Waiting is WaitForEndOfFrame) continue;
				if (co.Waiting is float due && due > Time.time + 1e-4f) continue;
				if (co.Waiting is Coroutine inner && !inner.Done) continue;
				if (co.Waiting is WWW www && !www.isDone) continue;
				Advance(co);
			}
		}

		static void Advance(Coroutine co)
		{
			while (!co.Done)
			{
				IEnumerator top = co.Stack.Peek();
				bool more = false;
				Guard(() => more = top.MoveNext());
				if (!more)
				{
					co.Stack.Pop();
					if (co.Stack.Count == 0) { co.Done = true; coroutines.Remove(co); }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { co.Stack.Push(nested); continue; }
				co.Waiting = y is WaitForSeconds w ? (object)(Time.time + w.seconds) : y;
				return;
			}
		}
	}
}
