using System;
using System.IO;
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

	public void Dispose()
	{
		Console.SetOut(_console);
		GoogleMobileAds.Api.RewardBasedVideoAd.CloseBeforeEnd = false;
		NendUnityPlugin.AD.Native.NativeAdClientFactory.FailLoads = false;
	}
}
