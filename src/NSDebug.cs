/*
 * Wraps Unity's console logging in methods marked Conditional on _NS_ENABLE_CONSOLE_LOG_. In
 * builds that don't define the symbol, calls to them, including the evaluation of their arguments,
 * are removed.
 */
using System;
using System.Diagnostics;
using UnityEngine;

static public class NSDebug
{
	static public readonly bool IsEnable = false;

	[Conditional("_NS_ENABLE_CONSOLE_LOG_")]
	static public void Init()
	{
		if (!IsEnable)
		{
			return;
		}

	}
	[Conditional("_NS_ENABLE_CONSOLE_LOG_")]
	static public void Log(string message)
	{
		UnityEngine.Debug.Log(message);
	}
	[Conditional("_NS_ENABLE_CONSOLE_LOG_")]
	static public void LogWarning(string message)
	{
		UnityEngine.Debug.LogWarning(message);
	}

	[Conditional("_NS_ENABLE_CONSOLE_LOG_")]
	static public void LogError(string message)
	{
		UnityEngine.Debug.LogError(message);
	}

	[Conditional("_NS_ENABLE_CONSOLE_LOG_")]
	static public void LogFormat(string message, params object[] args)
	{
		UnityEngine.Debug.LogFormat(message, args);
	}

	[Conditional("_NS_ENABLE_CONSOLE_LOG_")]
	static public void LogWarningFormat(string message, params object[] args)
	{
		UnityEngine.Debug.LogWarningFormat(message, args);
	}

	/// <summary>
	/// When compiled in, a false condition throws an Exception prefixed with "ASSERT!! : " instead
	/// of logging, which aborts the caller.
	/// </summary>
	[Conditional("_NS_ENABLE_CONSOLE_LOG_")]
	static public void Assert(bool condition, string message)
	{
		if (!condition)
		{
			throw new Exception("ASSERT!! : " + message);
		}
	}

	[Conditional("UNITY_EDITOR")]
	static public void Assert(bool condition)
	{
	}
}
