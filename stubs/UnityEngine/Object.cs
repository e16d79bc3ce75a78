// Stand-in for Unity's scene objects: Object, GameObject, Component, Transform, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public partial class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && this == null; }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives only the name, unlike Unity, which adds the type in brackets after it.
		/// </summary>
		public override string ToString() { return name; }

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			GameObject copy = source.Clone(null);
			if (original is GameObject) return copy;
			return copy.GetComponent(original.GetType());
		}

		/// <summary>
		/// Takes effect at once, so the object reads as null straight after the call, unlike Unity,
		/// which delays destruction until after the current update loop. Objects other than game
		/// objects and components are left as they are here, while Unity destroys them too.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o == null) return;
			if (o is GameObject go) go.DestroyNow();
			else if (o is Component c) c.gameObject.RemoveComponent(c);
		}
		public static void DestroyImmediate(Object o) { Destroy(o); }
		/// <summary>
		/// Does nothing in this stub, unlike Unity, which keeps the object alive when a new scene
		/// loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) { }
	}

	public partial class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.attach(this);
			components.Add(transform);
			Engine.roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool wasActive = activeInHierarchy;
			active = value;
			bool isActive = activeInHierarchy;
			if (wasActive != isActive) Engine.ActivationChanged(this, isActive);
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			foreach (GameObject go in transform.SelfAndDescendants())
				if (includeInactive || go.activeInHierarchy)
					list.AddRange(go.components.Where(c => !c.destroyed).OfType<T>());
			return list.ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			var c = (Component)Activator.CreateInstance(type, true);
			c.attach(this);
			components.Add(c);
			Engine.ComponentAdded(c);
			return c;
		}

		internal void RemoveComponent(Component c)
		{
			if (c is MonoBehaviour mb) { if (mb.isActiveAndEnabled) Engine.Disable(mb); Engine.Destroyed(mb); }
			c.destroyed = true;
			components.Remove(c);
		}

		internal void DestroyNow()
		{
			foreach (GameObject go in transform.SelfAndDescendants().ToList())
			{
				foreach (Component c in go.components.ToList()) go.RemoveComponent(c);
				go.destroyed = true;
				Engine.roots.Remove(go);
			}
			transform.SetParent(null);
			Engine.roots.Remove(this);
		}

		/// <summary>Copies this object, its components (their fields, with references inside the copied tree
		/// pointed at the copies) and its children, as a prefab is cloned.</summary>
		internal GameObject Clone(Transform parent)
		{
			var map = new Dictionary<object, object>();
			GameObject copy = CloneTree(parent, map);
			foreach (var pair in map)
				if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
			foreach (var pair in map)
				if (pair.Key is Component src && !(src is Transform)) Engine.ComponentAdded((Component)pair.Value);
			return copy;
		}

		GameObject CloneTree(Transform parent, Dictionary<object, object> map)
		{
			// The copy keeps the source's name, unlike Unity, which appends (Clone) to the name of
			// the object it instantiates.
			var copy = new GameObject(name) { tag = tag, active = active };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.SetParent(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				var cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.attach(copy);
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in transform.children.ToList()) child.gameObject.CloneTree(copy.transform, map);
			return copy;
		}

		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(src);
					if (v != null && map.TryGetValue(v, out object mapped)) v = mapped;
					f.SetValue(dst, v);
				}
		}

		/// <summary>Finds an active object by name, or by a path "a/b" of names from a root.</summary>
		public static GameObject Find(string path)
		{
			string[] parts = path.TrimStart('/').Split('/');
			foreach (GameObject go in Engine.AllObjects())
			{
				if (go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
				Transform t = go.transform;
				bool match = true;
				for (int i = parts.Length - 2; i >= 0 && match; i--)
				{
					t = t.parent;
					match = t != null && t.name == parts[i];
				}
				if (match && (!path.StartsWith("/") || t.parent == null)) return go;
			}
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToList())
				if (c is MonoBehaviour) Engine.CallMethod(c, methodName, value);
		}
	}

	public partial class Component : Object
	{
		GameObject owner;
		internal void attach(GameObject go) { owner = go; }
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return owner.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }
	}

	public partial class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentT;
		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent { get { return parentT; } set { SetParent(value); } }
		public void SetParent(Transform p)
		{
			if (parentT != null) parentT.children.Remove(this);
			else Engine.roots.Remove(gameObject);
			parentT = p;
			if (p != null) p.children.Add(this);
			else if (!gameObject.destroyed) Engine.roots.Add(gameObject);
		}

		/// <summary>
		/// Combines only parent positions and scales and ignores rotation, unlike Unity, which also
		/// rotates each local position by its parents' rotations. The setter inverts the same sum.
		/// </summary>
		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.position + Vector3.Scale(parentT.lossyScale, localPosition); }
			set { localPosition = parentT == null ? value : Vector3.Scale(value - parentT.position, parentT.lossyScale.Inverse()); }
		}
		public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			// Sets the local rotation as given even under a parent, unlike Unity, where the world
			// rotation is set and the local one is derived from the parent's.
			set { localRotation = value; }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		internal IEnumerable<GameObject> SelfAndDescendants()
		{
			yield return gameObject;
			foreach (Transform c in children.ToList())
				foreach (GameObject go in c.SelfAndDescendants()) yield return go;
		}
	}

	public partial class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour mb && gameObject.activeInHierarchy)
				{
					if (value) Engine.Enable(mb); else Engine.Disable(mb);
				}
			}
		}
		public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
	}

	public partial class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			return StartCoroutine((IEnumerator)Engine.CallMethod(this, methodName, value));
		}
		public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c.Routine == routine); }
		public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, c => c == routine); }
		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, c => c.MethodName == methodName); }

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
		public static void print(object message) { Debug.Log(message); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.Owner == this); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.Owner == this && i.Method == methodName); }
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour Owner;
		internal IEnumerator Routine;
		internal string MethodName;
		internal Stack<IEnumerator> Stack = new Stack<IEnumerator>();
		internal object Waiting;
		internal bool Done;
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class WaitForEndOfFrame : YieldInstruction { }
}
