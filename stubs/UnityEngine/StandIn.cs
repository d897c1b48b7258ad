// Stand-in for the Unity engine's player loop (not Unity): what the host does that Unity has no
// API for. Start the stand-in, run frames, register scene builders and prefabs, feed the mouse and
// give Animators their clip data.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class StandIn
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static int frameCount;
		internal static bool building;
		internal static string pendingScene;

		internal static string activeScene = string.Empty;
		public static IEnumerable<GameObject> Roots { get { return roots.ToArray(); } }

		// Starts anew, as at an app launch: an empty world (what a static field still holds of the
		// last one is gone, equal to null), PlayerPrefs read again from disk, then the
		// [RuntimeInitializeOnLoadMethod] methods of the given assemblies.
		public static void Start(params Assembly[] assemblies)
		{
			foreach (GameObject go in All())
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			roots.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			invokes.Clear();
			scenes.Clear();
			Resources.registered.Clear();
			frameCount = 0;
			building = false;
			pendingScene = null;
			activeScene = string.Empty;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.Forget();
			foreach (MethodInfo m in assemblies.SelectMany(a => a.GetTypes()).SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)))
			{
				if (m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute))) m.Invoke(null, null);
			}
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// A prefab is an asset: it stays out of the scene and what Resources.Load gives for its path.
		public static void RegisterPrefab(string path, GameObject prefab)
		{
			prefab.asset = true;
			roots.Remove(prefab);
			Resources.registered[path] = prefab;
		}

		// Builds objects as a scene file would: every field is set before the first Awake.
		public static void Build(Action build) { Build(() => { build(); return 0; }); }

		public static T Build<T>(Func<T> build)
		{
			bool outer = !building;
			building = true;
			T result;
			try
			{
				result = build();
			}
			finally
			{
				if (outer) building = false;
			}
			if (outer)
			{
				foreach (GameObject go in roots.ToArray()) Activated(go);
			}
			return result;
		}

		public static void SetMouse(Vector3 position, bool pressed)
		{
			Input.nextPosition = position;
			Input.nextHeld = pressed;
		}

		public static void AddState(Animator animator, string name, float length, params AnimationEvent[] events)
		{
			animator.states.Add(new Animator.State { name = name, length = length, events = events.OrderBy(e => e.time).ToArray() });
		}

		public static void AddParameter(Animator animator, AnimatorControllerParameter parameter)
		{
			animator.parameterList.Add(parameter);
		}

		public static void RunFor(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 60f); i > 0; i--) Frame();
		}

		// One frame: Start, Update, Invoke, coroutines, animation, then destruction and scene loads.
		public static void Frame(float deltaTime = 1f / 60f)
		{
			frameCount++;
			Time.Advance(deltaTime);
			Input.NextFrame();
			foreach (MonoBehaviour m in Running())
			{
				if (!m.started && Runs(m))
				{
					if (!m.awoken) m.Awake();
					m.started = true;
					m.Call("Start");
				}
			}
			foreach (MonoBehaviour m in Running())
			{
				if (m.started && Runs(m)) m.Call("Update");
			}
			foreach (var due in invokes.Where(i => i.time <= Time.time + 0.0001f).ToArray())
			{
				invokes.Remove(due);
				if (due.target) due.target.Call(due.method);
			}
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!coroutines.Contains(co) || co.frame == frameCount) continue;
				if (!co.owner || !co.owner.gameObject.activeInHierarchy || co.Step()) coroutines.Remove(co);
			}
			foreach (Animator a in All().SelectMany(go => go.components).OfType<Animator>().ToArray())
			{
				if (a && a.enabled && a.gameObject.activeInHierarchy) a.Advance(deltaTime);
			}
			EndOfFrame();
		}

		private static IEnumerable<MonoBehaviour> Running()
		{
			return All().Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<MonoBehaviour>().ToArray();
		}

		private static bool Runs(MonoBehaviour m)
		{
			return m && m.enabled && m.gameObject.activeInHierarchy;
		}

		private static void EndOfFrame()
		{
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				if (o is GameObject go) DestroyNow(go);
				else if (o is Component c && c) DestroyNow(c);
			}
			if (pendingScene == null) return;
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject go in roots.Where(r => !r.keep).ToArray()) DestroyNow(go);
			invokes.RemoveAll(i => !i.target);
			activeScene = name;
			Build(scenes.TryGetValue(name, out Action build) ? build : () => { });
			Console.WriteLine("[Scene] loaded " + name);
		}

		private static void DestroyNow(GameObject go)
		{
			if (!go) return;
			foreach (GameObject each in Walk(go).ToArray())
			{
				foreach (Component c in each.components.ToArray()) DestroyNow(c);
				each.destroyed = true;
			}
			if (go.transform.parentField != null) go.transform.parentField.children.Remove(go.transform);
			roots.Remove(go);
		}

		private static void DestroyNow(Component c)
		{
			if (c is MonoBehaviour m && m.awoken) m.Call("OnDestroy");
			c.destroyed = true;
			if (!(c is Transform)) c.gameObject.components.Remove(c);
		}

		// Awake for every component of go's active part that has none yet; Animators restart.
		internal static void Activated(GameObject go)
		{
			if (building) return;
			foreach (GameObject each in Walk(go).Where(g => g.activeInHierarchy).ToArray())
			{
				foreach (Component c in each.components.ToArray())
				{
					if (c is MonoBehaviour m && !m.awoken && c) m.Awake();
					if (c is Animator a && a.enabled) a.OnBecameEnabled();
				}
			}
		}

		// Every object in hierarchy order.
		internal static IEnumerable<GameObject> All() { return roots.ToArray().SelectMany(Walk); }

		internal static IEnumerable<GameObject> Walk(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToArray())
			{
				foreach (GameObject each in Walk(child.gameObject)) yield return each;
			}
		}
	}
}
