using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one shared world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts in a new world with its own save folder, and reads what the game printed.
public abstract class World : IDisposable
{
	private readonly TextWriter _console = Console.Out;
	private readonly StringWriter _output = new StringWriter();

	protected World()
	{
		Environment.SetEnvironmentVariable("STANDIN_DATA_PATH", Directory.CreateTempSubdirectory("game-tests").FullName);
		Console.SetOut(_output);
		StandIn.Start(typeof(GodTouches.TitleController).Assembly);
	}

	protected string Output { get { return _output.ToString(); } }

	// What the inspector would set on a serialized private field.
	protected static void Set(object target, string field, object value)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (f != null)
			{
				f.SetValue(target, value);
				return;
			}
		}
		throw new ArgumentException(field);
	}

	public void Dispose()
	{
		Console.SetOut(_console);
		GoogleMobileAds.Api.RewardBasedVideoAd.CloseBeforeEnd = false;
		NendUnityPlugin.AD.Native.NativeAdClientFactory.FailLoads = false;
	}
}
