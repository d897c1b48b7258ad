// Stand-in for Unity's UnityEngine (not Unity): objects, game objects, components and their life
// cycle, made simple. The frame loop that drives them is in StandIn.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using UnityEngine.Events;

namespace UnityEngine
{
	public class Object
	{
		private string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		// Like Unity's: a destroyed object is false and equal to null.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			return (aNull || bNull) ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && !this; }
		public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
		/// <summary>
		/// Gives the bare name; Unity's Object.ToString adds the type in brackets after the name.
		/// </summary>
		public override string ToString() { return name; }

		// Destroyed at the end of the frame.
		public static void Destroy(Object obj) { if (obj) StandIn.destroyQueue.Add(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.keep = true;
		}

		// An independent copy of a GameObject; references into the original point into the copy.
		public static T Instantiate<T>(T original) where T : Object
		{
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = StandIn.Build(() =>
			{
				// The original must be a GameObject, so a component throws at this cast; Unity's
				// Instantiate copies the component's whole object and returns the matching
				// component.
				GameObject root = ((GameObject)(Object)original).CloneInto(null, map);
				foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				{
					for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					{
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							f.SetValue(c, Remap(f.GetValue(c), map));
						}
					}
				}
				return root;
			});
			return (T)(Object)copy;
		}

		private static object Remap(object value, Dictionary<Object, Object> map)
		{
			switch (value)
			{
				case Object o:
					return map.TryGetValue(o, out Object mapped) ? mapped : o;
				case Object[] array:
					var copy = (Object[])Array.CreateInstance(array.GetType().GetElementType(), array.Length);
					for (int i = 0; i < array.Length; i++) copy[i] = (Object)Remap(array[i], map);
					return copy;
				case UnityEvent e:
					var ev = new UnityEvent();
					foreach (UnityAction a in e.calls)
					{
						ev.AddListener(a.Target is Object target && map.TryGetValue(target, out Object to)
							? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), to, a.Method) : a);
					}
					return ev;
			}
			return value;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, asset;
		private bool _active = true;

		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			StandIn.roots.Add(this);
		}

		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy
		{
			get { return _active && (transform.parent == null ? !asset : transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			_active = value;
			if (!was && activeInHierarchy)
			{
				StandIn.Activated(this);
			}
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t) return t;
			}
			return default(T);
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return StandIn.Walk(this).SelectMany(go => go.components).OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T), true);
			c.gameObject = this;
			if (c.usesRect && !(transform is RectTransform))
			{
				UseRectTransform();
			}
			components.Add(c);
			if (!StandIn.building && activeInHierarchy && c is MonoBehaviour m)
			{
				m.Awake();
			}
			return c;
		}

		public static GameObject Find(string name)
		{
			return StandIn.All().FirstOrDefault(go => go.activeInHierarchy && go.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return StandIn.All().FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
		}

		public void SendMessage(string methodName)
		{
			// Reaches every MonoBehaviour, even on an inactive object, and says nothing when none
			// has the method; Unity skips inactive objects and by default logs an error for a
			// message with no receiver.
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
			{
				m.Call(methodName);
			}
		}

		// As in Unity, a UI component turns the object's Transform into a RectTransform.
		private void UseRectTransform()
		{
			Transform old = transform;
			var rect = new RectTransform { gameObject = this };
			rect.CopyFrom(old);
			rect.children.AddRange(old.children);
			foreach (Transform child in rect.children) child.parentField = rect;
			rect.parentField = old.parentField;
			if (old.parentField != null)
			{
				old.parentField.children[old.parentField.children.IndexOf(old)] = rect;
			}
			components[components.IndexOf(old)] = rect;
			transform = rect;
			old.destroyed = true;
		}

		internal GameObject CloneInto(Transform parent, Dictionary<Object, Object> map)
		{
			// The copy keeps the original's name; Unity's Instantiate adds "(Clone)" to it.
			var copy = new GameObject(name) { tag = tag, _active = _active };
			map[this] = copy;
			if (transform is RectTransform) copy.UseRectTransform();
			copy.transform.CopyFrom(transform);
			map[transform] = copy.transform;
			copy.transform.parent = parent;
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component clone = c.CopyFor(copy);
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.CloneInto(copy.transform, map);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		internal virtual bool usesRect { get { return false; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

		internal virtual Component CopyFor(GameObject owner)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentField;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		// Made simple: a child's world position is its parent's plus its local position.
		public Vector3 position
		{
			get { return parentField == null ? localPosition : parentField.position + localPosition; }
			set { localPosition = parentField == null ? value : value - parentField.position; }
		}

		public Transform parent
		{
			get { return parentField; }
			set
			{
				if (parentField != null) parentField.children.Remove(this);
				else StandIn.roots.Remove(gameObject);
				// The local position stays as it was, so the world position moves with the new
				// parent; Unity's parent setter keeps the world position and changes the local
				// one.
				parentField = value;
				if (value != null) value.children.Add(this);
				else if (!gameObject.asset) StandIn.roots.Add(gameObject);
			}
		}

		public Transform root { get { return parentField == null ? this : parentField.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		internal virtual void CopyFrom(Transform other)
		{
			localPosition = other.localPosition;
			localScale = other.localScale;
			localRotation = other.localRotation;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get; set; }
		public Vector2 sizeDelta { get; set; }

		internal override void CopyFrom(Transform other)
		{
			base.CopyFrom(other);
			if (other is RectTransform rect)
			{
				anchoredPosition = rect.anchoredPosition;
				sizeDelta = rect.sizeDelta;
			}
		}
	}

	public class Behaviour : Component
	{
		private bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				bool was = _enabled;
				_enabled = value;
				// Turning a behaviour off runs nothing here; Unity sends it OnDisable.
				if (!was && value && gameObject.activeInHierarchy) OnBecameEnabled();
			}
		}

		internal virtual void OnBecameEnabled() { }
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal int frame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		// Runs to the next yield; a yielded IEnumerator runs nested. True once it has finished.
		internal bool Step()
		{
			frame = StandIn.frameCount;
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				if (!top.MoveNext())
				{
					stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				// Any yielded value that is not an IEnumerator, null or otherwise, resumes on the
				// next frame; Unity honours wait instructions such as WaitForSeconds.
				return false;
			}
			return true;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		private static readonly Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();
		internal bool awoken, started;

		internal override Component CopyFor(GameObject owner)
		{
			var copy = (MonoBehaviour)base.CopyFor(owner);
			copy.awoken = copy.started = false;
			return copy;
		}

		internal void Awake()
		{
			awoken = true;
			Call("Awake");
		}

		// Calls a message such as Start or an animation event by name, private ones too.
		internal bool Call(string methodName)
		{
			MethodInfo method;
			lock (Methods)
			{
				if (!Methods.TryGetValue((GetType(), methodName), out method))
				{
					for (Type t = GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					{
						method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
					}
					Methods[(GetType(), methodName)] = method;
				}
			}
			if (method == null) return false;
			try
			{
				method.Invoke(this, null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine(this, routine);
			if (!co.Step()) StandIn.coroutines.Add(co);
			return co;
		}

		public void StopCoroutine(Coroutine routine) { StandIn.coroutines.Remove(routine); }

		public void Invoke(string methodName, float time)
		{
			StandIn.invokes.Add((this, methodName, Time.time + time));
		}

		public static void print(object message) { Debug.Log(message); }
	}
}
