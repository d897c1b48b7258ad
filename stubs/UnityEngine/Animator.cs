// Stand-in for Unity's Animator (not Unity), made simple: one layer of states whose lengths and
// animation events the host gives (StandIn.AddState), as Unity keeps them in clip assets. Each
// frame the current state's time grows by deltaTime x speed, and each event passed calls its
// method on the object's MonoBehaviours.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }

	public class AnimatorControllerParameter
	{
		public string name;
		public AnimatorControllerParameterType type;
		public float defaultFloat;
		public int defaultInt;
		public bool defaultBool;
	}

	public struct AnimatorStateInfo
	{
		internal string name;

		public int fullPathHash { get; internal set; }
		public float normalizedTime { get; internal set; }
		public float length { get; internal set; }
		public float speed { get; internal set; }

		public bool IsName(string name) { return name == this.name || name == "Base Layer." + this.name; }
	}

	public class Animator : Behaviour
	{
		internal class State
		{
			public string name;
			public float length;
			public AnimationEvent[] events;
		}

		internal readonly List<State> states = new List<State>();
		internal readonly List<AnimatorControllerParameter> parameterList = new List<AnimatorControllerParameter>();
		private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
		private State _state;
		private float _time;
		private int _fired;

		public float speed { get; set; } = 1f;
		public int layerCount { get { return 1; } }
		public AnimatorControllerParameter[] parameters { get { return parameterList.ToArray(); } }

		public static int StringToHash(string name)
		{
			unchecked
			{
				int hash = (int)2166136261;
				foreach (char c in name) hash = (hash ^ c) * 16777619;
				return hash;
			}
		}

		internal override Component CopyFor(GameObject owner)
		{
			var copy = new Animator { gameObject = owner, speed = speed };
			copy.states.AddRange(states);
			copy.parameterList.AddRange(parameterList);
			return copy;
		}

		// Enabled on an active object: the first state plays from time 0.
		internal override void OnBecameEnabled() { Begin(states.FirstOrDefault(), 0f); }

		private void Begin(State state, float normalizedTime)
		{
			_state = state;
			_time = state == null ? 0f : normalizedTime * state.length;
			_fired = state == null ? 0 : state.events.Count(e => e.time < _time);
		}

		internal void Advance(float deltaTime)
		{
			if (_state == null) return;
			State playing = _state;
			_time += deltaTime * speed;
			while (_fired < playing.events.Length && playing.events[_fired].time <= _time)
			{
				gameObject.SendMessage(playing.events[_fired++].functionName);
				if (_state != playing || !enabled || !gameObject.activeInHierarchy) break;
			}
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			if (_state == null) return new AnimatorStateInfo { speed = speed };
			return new AnimatorStateInfo
			{
				name = _state.name,
				fullPathHash = StringToHash("Base Layer." + _state.name),
				length = _state.length,
				normalizedTime = _state.length > 0f ? _time / _state.length : 1f,
				speed = speed,
			};
		}

		public void Play(string stateName, int layer, float normalizedTime)
		{
			State state = states.FirstOrDefault(s => s.name == stateName || "Base Layer." + s.name == stateName);
			if (state != null) Begin(state, normalizedTime);
		}

		public void Play(int stateNameHash)
		{
			State state = states.FirstOrDefault(s => StringToHash("Base Layer." + s.name) == stateNameHash || StringToHash(s.name) == stateNameHash);
			if (state != null) Begin(state, 0f);
		}

		public void StopPlayback() { }

		public void SetTrigger(string name) { _values[name] = true; }
		public void ResetTrigger(string name) { _values.Remove(name); }
		public void SetInteger(string name, int value) { _values[name] = value; }
		public void SetBool(string name, bool value) { _values[name] = value; }
		public void SetFloat(string name, float value) { _values[name] = value; }
		public int GetInteger(string name) { return _values.TryGetValue(name, out object v) && v is int i ? i : 0; }
		public bool GetBool(string name) { return _values.TryGetValue(name, out object v) && v is bool b && b; }
		public float GetFloat(string name) { return _values.TryGetValue(name, out object v) && v is float f ? f : 0f; }
	}
}
