// Stand-in for Unity's UnityEngine (not Unity): assets read from the Resources folder beside the
// program, and sound that only keeps its state (there is no sound device here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

		private static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		// The path has no extension: a .png gives a Texture2D, a .csv or .txt a TextAsset.
		public static Object Load(string path)
		{
			if (registered.TryGetValue(path, out Object asset)) return asset;
			string folder = Path.GetDirectoryName(Path.Combine(Root, path));
			if (!Directory.Exists(folder)) return null;
			string file = Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path));
			return file == null ? null : FromFile(file);
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string folder = Path.Combine(Root, path);
			if (!Directory.Exists(folder)) return new T[0];
			return Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal).Select(FromFile).Select(asset =>
			{
				if (!(asset is Texture2D tex) || typeof(T) != typeof(Sprite)) return asset;
				Sprite sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
				sprite.name = tex.name;
				return sprite;
			}).OfType<T>().ToArray();
		}

		private static Object FromFile(string file)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			switch (Path.GetExtension(file))
			{
				case ".png":
					byte[] png = File.ReadAllBytes(file);
					return new Texture2D(Png.ReadBigEndian(png, 16), Png.ReadBigEndian(png, 20)) { name = name };
				case ".csv":
				case ".txt":
					return new TextAsset(File.ReadAllText(file, Encoding.UTF8)) { name = name };
			}
			return null;
		}
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public int width { get; private set; }
		public int height { get; private set; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			// Rect and pivot are ignored here; a Unity sprite covers that rect of the texture and
			// turns around that pivot.
			return new Sprite { texture = texture, name = string.Empty };
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }

		public string text { get; private set; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Play only sets the flag, which stays true until Stop, even with no clip; Unity plays the
		/// clip, and isPlaying turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
