// Stand-in for Unity's UnityEngine (not Unity): time, input, the application, PlayerPrefs, logging,
// random numbers, the camera, the screen and attributes, made simple. There is no device here:
// frames come from StandIn, the mouse from the host, and OpenURL only prints.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		/// <summary>
		/// The same as Time.time here, the sum of the frame steps; Unity reports real clock time
		/// since launch.
		/// </summary>
		public static float realtimeSinceStartup { get { return time; } }

		internal static void Reset() { deltaTime = 0f; time = 0f; }
		internal static void Advance(float dt) { deltaTime = dt; time += dt; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		private static bool _held, _wasHeld;
		internal static bool nextHeld;
		internal static Vector3 nextPosition;

		public static Vector3 mousePosition { get; private set; }
		public static int touchCount { get { return 0; } }

		/// <summary>
		/// Only the left button (0) is fed, so buttons 1 and 2 always read false, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && _held && !_wasHeld; }
		public static bool GetMouseButton(int button) { return button == 0 && _held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !_held && _wasHeld; }
		public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }

		internal static void Reset() { _held = _wasHeld = nextHeld = false; nextPosition = mousePosition = Vector3.zero; }

		internal static void NextFrame()
		{
			_wasHeld = _held;
			_held = nextHeld;
			mousePosition = nextPosition;
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		/// <summary>
		/// A fixed value; Unity reports the platform the player is running on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		// STANDIN_DATA_PATH, when set, holds what the game saves; else a folder of the user's.
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("STANDIN_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static string temporaryCachePath { get { return Directory.CreateDirectory(Path.Combine(persistentDataPath, "cache")).FullName; } }

		public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
	}

	public static class PlayerPrefs
	{
		private class Store
		{
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
		}

		private static Store _store;

		private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		private static Store Data
		{
			get
			{
				if (_store == null)
				{
					_store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
				}
				return _store;
			}
		}

		internal static void Forget() { _store = null; }

		public static string GetString(string key, string defaultValue = "")
		{
			return Data.strings.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Data.ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) { Data.ints.Remove(key); Data.strings[key] = value; }
		public static void SetInt(string key, int value) { Data.strings.Remove(key); Data.ints[key] = value; }
		public static void DeleteAll() { _store = new Store(); }
		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Data)); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogFormat(string format, params object[] args) { Console.WriteLine(format, args); }
		public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
	}

	public static class Random
	{
		private static System.Random _random = new System.Random();

		public static void InitState(int seed) { _random = new System.Random(seed); }

		// The maximum is excluded.
		public static int Range(int minInclusive, int maxExclusive)
		{
			return maxExclusive <= minInclusive ? minInclusive : _random.Next(minInclusive, maxExclusive);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed portrait size; Unity reports the real screen or window size.
		/// </summary>
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		// A fixed orthographic mapping: 100 screen pixels to a world unit.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return new Vector3(position.x / 100f, position.y / 100f, position.z);
		}
	}

	public static class ScreenCapture
	{
		// No renderer here: writes a blank PNG of the screen's size.
		public static void CaptureScreenshot(string filename)
		{
			string path = Path.Combine(Application.persistentDataPath, filename);
			File.WriteAllBytes(path, Png.Blank(Screen.width, Screen.height));
			Console.WriteLine("[ScreenCapture] " + path);
		}
	}

	internal static class Png
	{
		internal static byte[] Blank(int width, int height)
		{
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				var row = new byte[1 + width * 4];
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var header = new byte[13];
			BigEndian(header, 0, width);
			BigEndian(header, 4, height);
			header[8] = 8;
			header[9] = 6;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		internal static int ReadBigEndian(byte[] data, int at)
		{
			return (data[at] << 24) | (data[at + 1] << 16) | (data[at + 2] << 8) | data[at + 3];
		}

		private static void BigEndian(byte[] data, int at, int value)
		{
			for (int i = 0; i < 4; i++) data[at + i] = (byte)(value >> (24 - 8 * i));
		}

		private static void Chunk(Stream png, string type, byte[] data)
		{
			var body = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
			data.CopyTo(body, 4);
			var number = new byte[4];
			BigEndian(number, 0, data.Length);
			png.Write(number);
			png.Write(body);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			BigEndian(number, 0, (int)~crc);
			png.Write(number);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute
	{
		/// <summary>
		/// The text is dropped; Unity's TooltipAttribute keeps it in its tooltip field.
		/// </summary>
		public TooltipAttribute(string tooltip) { }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
}
