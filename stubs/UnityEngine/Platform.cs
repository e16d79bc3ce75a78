// Stand-in for Unity's platform services: Time, Screen, Input, Debug, Application, Handheld, Resources,
// PlayerPrefs (kept in a file), textures, the camera and the scripting attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static partial class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return Engine.FrameTime; } }
	}

	public static partial class Screen
	{
		/// <summary>
		/// A fixed 1024 by 768, unlike Unity, which reports the real screen or window size.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public enum KeyCode { None = 0, Escape = 27, Return = 13, Space = 32 }

	/// <summary>The host sets a tap or a key for one frame; the loop clears it after the frame.</summary>
	public static partial class Input
	{
		static bool tapped;
		static KeyCode down, up;
		public static void Tap() { tapped = true; }
		/// <summary>The key goes down this frame and up the next.</summary>
		public static void Press(KeyCode k) { down = k; }
		internal static void Clear() { tapped = false; up = down; down = KeyCode.None; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && tapped; }
		public static bool GetKeyDown(KeyCode k) { return down == k; }
		public static bool GetKeyUp(KeyCode k) { return up == k; }
	}

	public static partial class Debug
	{
		/// <summary>Where Debug.Log writes; nothing when null. Errors always go to standard error.</summary>
		public static TextWriter logWriter;
		public static void Log(object message) { logWriter?.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
	}

	public static partial class Application
	{
		public static bool quitRequested;
		/// <summary>
		/// Always MainMenu, unlike Unity, which gives the name of the scene that is loaded.
		/// </summary>
		public static string loadedLevelName { get { return "MainMenu"; } }
		/// <summary>
		/// Only prints the URL, unlike Unity, which opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open URL: " + url); }
		/// <summary>
		/// Only sets a flag, unlike Unity, which closes the player.
		/// </summary>
		public static void Quit() { quitRequested = true; }
	}

	public static partial class Handheld
	{
		public static int vibrations;
		public static void Vibrate() { vibrations++; }
	}

	public partial class Texture : Object
	{
		public int width, height;
	}

	public enum TextureFormat { ARGB32 = 5, RGB24 = 3, RGBA32 = 4 }

	public partial class Texture2D : Texture
	{
		Color32[] pixels;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width; this.height = height;
			pixels = new Color32[width * height];
		}
		/// <summary>The screen shows nothing here, so the pixels read are black.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			// Ignores the source rect and the destination offset as well.
			for (int i = 0; i < pixels.Length; i++) pixels[i] = new Color32(0, 0, 0, 255);
		}
		public void Apply() { }
		internal void Resize(int w, int h) { width = w; height = h; pixels = new Color32[w * h]; }

		/// <summary>A real PNG (8-bit RGBA, unfiltered rows).</summary>
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++) { Color32 c = pixels[y * width + x]; raw.Write(new[] { c.r, c.g, c.b, c.a }, 0, 4); }
			}
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Fastest, true)) raw.WriteTo(zs);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var header = new MemoryStream();
			header.Write(BigEndian(width), 0, 4); header.Write(BigEndian(height), 0, 4);
			header.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
			Chunk(png, "IHDR", header.ToArray());
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte[] BigEndian(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			s.Write(BigEndian(data.Length), 0, 4);
			s.Write(body, 0, body.Length);
			uint crc = 0xffffffff;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
			}
			s.Write(BigEndian((int)~crc), 0, 4);
		}
	}

	public static partial class Resources
	{
		/// <summary>Loads a placeholder image from the Resources folder beside the program, by path without extension.</summary>
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			string file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault();
			if (file == null) return null;
			var tex = new Texture2D(1, 1) { name = Path.GetFileName(path) };
			return tex;
		}
		public static void UnloadUnusedAssets() { }
	}

	/// <summary>Kept in a JSON file, written on every change; its path is the host's setting.</summary>
	public static partial class PlayerPrefs
	{
		static string file;
		static Dictionary<string, string> values = new Dictionary<string, string>();
		public static string FilePath
		{
			get { return file; }
			set
			{
				file = value;
				values = file != null && File.Exists(file)
					? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
					: new Dictionary<string, string>();
			}
		}
		static void Write() { if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values)); }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void SetString(string key, string value) { values[key] = value; Write(); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
		public static void DeleteKey(string key) { values.Remove(key); Write(); }
	}

	public partial class Camera : Behaviour
	{
		public static Camera main
		{
			// Ignores tags, unlike Unity, which returns the first enabled camera tagged
			// MainCamera. Here any enabled camera on an active object can match.
			get { return Engine.AllObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type type) { m_Type0 = type; }
	}
	public class ExecuteInEditMode : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

namespace UnityEngine
{
	/// <summary>A tap reaches an object only while its collider is enabled.</summary>
	public partial class BoxCollider : Behaviour { }
}
