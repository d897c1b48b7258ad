/*
 * Plays a serialized list of animation steps one after another. Each step waits on the timer, then
 * enables its Animator and plays its start state. It ends when its end state, or its current
 * state, reaches normalized time 1. NextAnim pops the head of _CallList into the current-step
 * fields, so the list holds only steps not yet started. When the list runs out, the controller
 * either refills it from the copy taken in Awake, destroys itself, or disables itself. Wait,
 * SetSpeed and the parameter helpers act only on the current step's Animator.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class AnimationController : MonoBehaviour
{
	/// <summary>
	/// One step in the sequence. With an empty EndAnimName the step ends when its current state
	/// finishes. With no NextAnimator it ends as soon as StartWait has elapsed.
	/// </summary>
	[Serializable]
	public struct kAnimationTiming
	{
		public float StartWait;

		public UnityEvent FirstCallBack;

		public string StartStateName;

		public Animator NextAnimator;

		public string EndAnimName;

		public UnityEvent CallBack;
	}

	[SerializeField]
	private bool _isLoop;

	[SerializeField]
	private bool _isAnimationEndPassive;

	[SerializeField]
	private List<kAnimationTiming> _CallList;

	[SerializeField]
	private bool _SelfObjectDestroy;

	[SerializeField]
	private bool _WhenEndNoDestroy;

	private Timer _startTimer = new Timer();

	private float _StartWait;

	private Animator _StartAnimator;

	private string _StartStateName = string.Empty;

	private string _EndAnimName = string.Empty;

	/// <summary>
	/// Filled only when looping. It must be a snapshot of the full list, because NextAnim removes
	/// entries as steps start.
	/// </summary>
	private List<kAnimationTiming> _loopCopyCallList;

	/// <summary>
	/// Kept so that each newly started Animator gets the same speed as the one before it.
	/// </summary>
	private float _speed = 1f;

	/// <summary>
	/// Set while the Animator is in the end state and cleared when it leaves. This lets CallBack
	/// fire on the frame the end state is exited.
	/// </summary>
	private bool _isCallBackAnimationName;

	private UnityEvent _FirstCallBack;

	private UnityEvent _CallBack;

	private bool _isStop;

	/// <summary>
	/// Runs from _Destroy only; calling Destory directly skips it.
	/// </summary>
	public Action OnDestroyCallBack { private get; set; }

	private void Awake()
	{
		// The copy is taken before Init, because Init's call to NextAnim already removes the first
		// step.
		if (_isLoop)
		{
			_loopCopyCallList = new List<kAnimationTiming>(_CallList);
		}
		Init();
	}

	private void Init()
	{
		if (!NextAnim())
		{
			// A null or empty list leaves nothing to play, so the component is removed straight
			// away.
			_Destroy();
			return;
		}
		// Every waiting step's Animator is disabled so it cannot play before its turn. The current
		// one was already disabled in NextAnim.
		for (int i = 0; i < _CallList.Count; i++)
		{
			if (_CallList[i].NextAnimator != null)
			{
				_CallList[i].NextAnimator.enabled = false;
			}
		}
	}

	private bool NextAnim()
	{
		bool result = false;
		if (_CallList != null && _CallList.Count != 0)
		{
			// The outgoing step's Animator is stopped and disabled before the fields switch to the
			// new step.
			if (_StartAnimator != null)
			{
				_StartAnimator.StopPlayback();
				_StartAnimator.enabled = false;
			}
			_StartWait = _CallList[0].StartWait;
			_FirstCallBack = _CallList[0].FirstCallBack;
			_StartStateName = _CallList[0].StartStateName;
			_startTimer.Set(_StartWait);
			_StartAnimator = _CallList[0].NextAnimator;
			_EndAnimName = _CallList[0].EndAnimName;
			_isCallBackAnimationName = false;
			if (_StartAnimator != null)
			{
				// It stays disabled until Update sees the wait finish.
				_StartAnimator.enabled = false;
				SetSpeed(_speed);
			}
			_CallBack = _CallList[0].CallBack;
			_CallList.RemoveAt(0);
			result = true;
		}
		return result;
	}

	public void SetSpeed(float speed)
	{
		_speed = speed;
		if (_StartAnimator != null)
		{
			_StartAnimator.speed = speed;
			SetParameter("Speed", speed);
		}
	}

	/// <summary>
	/// An index of 0 means the running step and replays it at once. An index of n names the nth
	/// upcoming step, stored at _CallList[n-1] because the running step was removed. In the loop
	/// snapshot, which still holds every step, it stands after the steps already started.
	/// </summary>
	public void SetStartAnimationName(string animName, int index)
	{
		if (index == 0)
		{
			_StartStateName = animName;
			SetPlay(_StartStateName, 0, 0f);
			return;
		}
		kAnimationTiming timing = _CallList[index - 1];
		timing.StartStateName = animName;
		if (!_loopCopyCallList.IsNullOrCountZero())
		{
			_loopCopyCallList[_loopCopyCallList.Count - _CallList.Count + index - 1] = timing;
		}
		_CallList[index - 1] = timing;
	}

	/// <summary>
	/// Removes only this component; the GameObject stays.
	/// </summary>
	public void Destory()
	{
		_CallList.Clear();
		_StartAnimator = null;
		if (_loopCopyCallList != null)
		{
			_loopCopyCallList.Clear();
		}
		Destroy(this);
	}

	private void _Destroy()
	{
		if (OnDestroyCallBack != null)
		{
			OnDestroyCallBack();
		}
		if (_SelfObjectDestroy)
		{
			Destory();
			Destroy(gameObject);
		}
		else
		{
			Destory();
		}
	}

	private void Update()
	{
		if (_isStop)
		{
			return;
		}
		// Continues when the timer is not running, or when TimeUpdate reports true this frame.
		if ((_startTimer.isRunning && _startTimer.TimeUpdate()) || !_startTimer.isRunning)
		{
			// On the first frame after the wait, this starts the start state from time 0. Without
			// a start state name, it restarts whatever state the Animator is in.
			if (_StartAnimator != null && !_StartAnimator.enabled)
			{
				_StartAnimator.enabled = true;
				if (_StartStateName != null && _StartStateName != string.Empty && _StartStateName.Length != 0)
				{
					SetPlay(_StartStateName, 0, 0f);
				}
				else
				{
					_StartAnimator.Play(_StartAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash);
				}
			}
			// The hash is a full path under "Base Layer", so only an end state on that layer is
			// matched.
			int endHash = Animator.StringToHash("Base Layer." + _EndAnimName);
			if (_StartAnimator != null && _EndAnimName.Length != 0 && _StartAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash == endHash)
			{
				_isCallBackAnimationName = true;
			}
			if (_StartAnimator != null && _EndAnimName.Length != 0 && _isCallBackAnimationName && _StartAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash != endHash)
			{
				if (_CallBack != null)
				{
					_CallBack.Invoke();
				}
				_isCallBackAnimationName = false;
			}
			// A step is finished when it has no Animator, or when the end state (or any state, if
			// no end name is set) reaches normalized time 1. Example: StartWait 0.5 with no
			// Animator runs CallBack after 0.5 seconds and moves to the next step.
			if (_StartAnimator == null || (_EndAnimName.Length == 0 && _StartAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f) || (_EndAnimName.Length != 0 && _StartAnimator.GetCurrentAnimatorStateInfo(0).IsName(_EndAnimName) && _StartAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f))
			{
				if (_CallBack != null)
				{
					_CallBack.Invoke();
				}
				if (!NextAnim())
				{
					if (_isLoop)
					{
						// Init pops the first step again and disables all Animators, so the loop
						// restarts with its waits intact.
						_CallList = new List<kAnimationTiming>(_loopCopyCallList);
						Init();
						if (_isAnimationEndPassive)
						{
							gameObject.SetActive(false);
						}
					}
					else if (!_WhenEndNoDestroy)
					{
						_Destroy();
					}
					else
					{
						// Disabling stops Update but keeps the component and its last state.
						enabled = false;
					}
				}
				else if (_FirstCallBack != null)
				{
					// Only steps reached from here get their FirstCallBack. The step set up by
					// Init does not.
					_FirstCallBack.Invoke();
				}
			}
		}
	}

	/// <summary>
	/// Adds up length divided by speed for the current state of each layer. Example: a 2-second
	/// state at speed 0.5 counts as 4 seconds.
	/// </summary>
	public float GetAllTime()
	{
		float total = 0f;
		if (_StartAnimator == null || _StartAnimator.layerCount == 0)
		{
			return total;
		}
		for (int i = 0; i < _StartAnimator.layerCount; i++)
		{
			total += _StartAnimator.GetCurrentAnimatorStateInfo(i).length * (1f / _StartAnimator.GetCurrentAnimatorStateInfo(i).speed);
		}
		return total;
	}

	/// <summary>
	/// Matches the parameter by name. A null value fires a trigger, and an int, bool or float sets
	/// that type. Any other runtime type, such as a double, does nothing, as does a name that is
	/// not found.
	/// </summary>
	public void SetParameter(string paramName, object param)
	{
		for (int i = 0; i < _StartAnimator.parameters.Length; i++)
		{
			if (_StartAnimator.parameters[i].name == paramName)
			{
				if (param == null)
				{
					_StartAnimator.SetTrigger(paramName);
				}
				else if (param.GetType() == typeof(int))
				{
					_StartAnimator.SetInteger(paramName, (int)param);
				}
				else if (param.GetType() == typeof(bool))
				{
					_StartAnimator.SetBool(paramName, (bool)param);
				}
				else if (param.GetType() == typeof(float))
				{
					_StartAnimator.SetFloat(paramName, (float)param);
				}
				break;
			}
		}
	}

	public void ResetTrigger(string paramName)
	{
		_StartAnimator.ResetTrigger(paramName);
	}

	/// <summary>
	/// UnityEvent is a reference type, so changing listeners on the copied struct changes the
	/// queued step. With no steps left, the running step's CallBack is used.
	/// </summary>
	public void SetLastCallBack(UnityAction callback)
	{
		if (_CallList.Count > 0)
		{
			kAnimationTiming lastTiming = _CallList[_CallList.Count - 1];
			lastTiming.CallBack.RemoveAllListeners();
			lastTiming.CallBack.AddListener(callback);
		}
		else
		{
			_CallBack.RemoveAllListeners();
			_CallBack.AddListener(callback);
		}
	}

	/// <summary>
	/// Copies the defaultInt, defaultBool or defaultFloat of the named parameter. Returns false for
	/// an unknown name or for a T other than int, bool or float.
	/// </summary>
	public bool GetParameter<T>(string paramName, ref T retObj)
	{
		bool result = false;
		AnimatorControllerParameter[] parameters = _StartAnimator.parameters;
		foreach (AnimatorControllerParameter parameter in parameters)
		{
			if (parameter.name == paramName)
			{
				if (typeof(T) == typeof(int))
				{
					retObj = (T)(object)parameter.defaultInt;
					result = true;
				}
				else if (typeof(T) == typeof(bool))
				{
					retObj = (T)(object)parameter.defaultBool;
					result = true;
				}
				else if (typeof(T) == typeof(float))
				{
					retObj = (T)(object)parameter.defaultFloat;
					result = true;
				}
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Pausing disables the Animator and makes Update return early. Nothing happens while no step
	/// has an Animator.
	/// </summary>
	public void Wait(bool on)
	{
		if (_StartAnimator != null)
		{
			if (on)
			{
				_StartAnimator.enabled = false;
				_isStop = true;
			}
			else
			{
				_isStop = false;
				_StartAnimator.enabled = true;
			}
		}
	}

	public void SetPlay(string playMotionName, int layerNo, float startTime)
	{
		// Playing clears any pause set by Wait and reapplies the stored speed.
		_isStop = false;
		_StartAnimator.Play(playMotionName, layerNo, startTime);
		SetSpeed(_speed);
	}
}
