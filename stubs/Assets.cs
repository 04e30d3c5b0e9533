// Stand-in for the Unity engine's application, device, asset and media classes (UnityEngine): not the engine, only what the app's scripts call.
// Files come from the folders the host names; what a device would show or open is printed as "device: ...".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum LogType { Error, Assert, Warning, Log, Exception }
	public enum SystemLanguage { Danish, Dutch, English, French, German, Spanish, Unknown }
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		internal static void Raise(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);

		static string s_Data, s_Streaming, s_Persistent;

		// DATA_PATH, else the first "Assets" folder above the current folder (then above the program).
		public static string dataPath { get => s_Data ??= FindData(); set => s_Data = value; }
		public static string streamingAssetsPath
		{
			get => s_Streaming ?? Env("STREAMING_ASSETS_PATH") ?? dataPath + "/StreamingAssets";
			set => s_Streaming = value;
		}
		public static string persistentDataPath
		{
			get
			{
				if (s_Persistent == null) persistentDataPath = Env("PERSISTENT_DATA_PATH") ?? Path.Combine(Path.GetTempPath(), "standin-persistent-data");
				return s_Persistent;
			}
			set { s_Persistent = value; Directory.CreateDirectory(value); }
		}

		static string Env(string name) { var v = Environment.GetEnvironmentVariable(name); return string.IsNullOrEmpty(v) ? null : v; }
		static string FindData()
		{
			var env = Env("DATA_PATH");
			if (env != null) return env;
			foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					var a = Path.Combine(d.FullName, "Assets");
					if (Directory.Exists(a)) return a;
				}
			return Path.Combine(Directory.GetCurrentDirectory(), "Assets");
		}

		public static string loadedLevelName => EngineHost.s_LevelName;
		public static void LoadLevel(string name) => EngineHost.LoadLevel(name);
		/// <summary>
		/// Always false in this stub, whereas Unity gives true when running inside the editor.
		/// </summary>
		public static bool isEditor => false;

		public static void OpenURL(string url)
		{
			// Only records the address and prints a device line, so nothing is opened, unlike
			// Unity, which hands the address to the system.
			EngineHost.LastOpenedUrl = url;
			EngineHost.Device("open url " + url);
		}

		// From the current UI culture.
		public static SystemLanguage systemLanguage
		{
			// Only six languages are mapped and any other culture gives Unknown, where Unity
			// reports many more languages.
			get
			{
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
					case "en": return SystemLanguage.English;
					case "es": return SystemLanguage.Spanish;
					case "da": return SystemLanguage.Danish;
					case "nl": return SystemLanguage.Dutch;
					case "fr": return SystemLanguage.French;
					case "de": return SystemLanguage.German;
					default: return SystemLanguage.Unknown;
				}
			}
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are defaults that the host may set; in Unity they are read-only and report the
		/// real window size.
		/// </summary>
		public static int width { get; set; } = 1920;
		public static int height { get; set; } = 1080;
	}

	public static class Time
	{
		/// <summary>
		/// Always the host's fixed step, where Unity gives the measured time of the last frame.
		/// </summary>
		public static float deltaTime => EngineHost.FixedStep;
	}

	public static class Debug
	{
		public static bool isDebugBuild { get; set; } = true;
		public static void Log(object message) => EngineHost.Log(message, LogType.Log);
		public static void LogError(object message) => EngineHost.Log(message, LogType.Error);
	}

	// Input state is set by the host (EngineHost.SetMouseButton, EngineHost.PressKey).
	public static class Input
	{
		static bool Mouse(int b, bool down, bool edge) =>
			b >= 0 && b < EngineHost.s_Mouse.Length && EngineHost.s_Mouse[b] == down && (!edge || EngineHost.s_MouseFrame[b] == EngineHost.s_Frame);
		public static bool GetMouseButton(int button) => Mouse(button, true, false);
		public static bool GetMouseButtonUp(int button) => Mouse(button, false, true);

		static int Pressed(string key) => EngineHost.s_Keys.TryGetValue(key.ToLowerInvariant(), out var f) ? f : -10;
		public static bool GetKeyUp(string name) => Pressed(name) + 1 == EngineHost.s_Frame;
	}

	public static class Handheld
	{
		// Returns at once; the device would play the movie over the app.
		public static bool PlayFullScreenMovie(string path)
		{
			EngineHost.LastMovie = path;
			EngineHost.Device("play movie " + path);
			return true;
		}
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// Settable and 0 unless set, which isPlaying treats as never ending; in Unity length is
		/// read-only and comes from the audio data.
		/// </summary>
		public float length { get; set; }
	}

	public class TextAsset : Object
	{
		public string text { get; }
		public TextAsset(string text) { this.text = text ?? ""; }
	}

	// A Sprite named after <dataPath>/Resources/<path>.<any extension>; the same sprite comes back for a path.
	public static class Resources
	{
		static readonly Dictionary<string, Sprite> s_Cache = new Dictionary<string, Sprite>();
		internal static void ResetCache() => s_Cache.Clear();

		/// <summary>
		/// Only sprites are made, so asking for any other type, such as TextAsset, gives null,
		/// where Unity loads any asset type.
		/// </summary>
		public static T Load<T>(string path) where T : Object => Load(path) as T;
		static Sprite Load(string path)
		{
			if (string.IsNullOrEmpty(path)) return null;
			string full = Path.Combine(Application.dataPath, "Resources", path);
			string dir = Path.GetDirectoryName(full), stem = Path.GetFileName(full);
			if (!Directory.Exists(dir)) return null;
			string file = null;
			foreach (var f in Directory.GetFiles(dir))
			{
				if (f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) continue;
				var s = Path.GetFileNameWithoutExtension(f);
				if (s == stem) { file = f; break; }
				if (file == null && string.Equals(s, stem, StringComparison.OrdinalIgnoreCase)) file = f;
			}
			if (file == null) return null;
			string name = Path.GetFileNameWithoutExtension(file);
			if (s_Cache.TryGetValue(file, out var o) && o) return o;
			return s_Cache[file] = new Sprite(name);
		}
	}

	// Kept in <persistentDataPath>/PlayerPrefs.txt, one key=value a line, written on every set.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> s_Data;
		static string s_File;

		internal static void ResetCache() { s_Data = null; s_File = null; }

		static Dictionary<string, string> Data
		{
			get
			{
				string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (s_Data != null && s_File == file) return s_Data;
				s_File = file;
				s_Data = new Dictionary<string, string>();
				if (File.Exists(file))
					foreach (var line in File.ReadAllLines(file))
					{
						int i = line.IndexOf('=');
						if (i >= 0) s_Data[Unescape(line.Substring(0, i))] = Unescape(line.Substring(i + 1));
					}
				return s_Data;
			}
		}

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r").Replace("=", "\\e");
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c == 'e' ? '=' : c);
			}
			return sb.ToString();
		}

		static void Save()
		{
			var d = Data;
			Directory.CreateDirectory(Path.GetDirectoryName(s_File));
			File.WriteAllLines(s_File, d.Select(kv => Escape(kv.Key) + "=" + Escape(kv.Value)));
		}
		static void Set(string key, string value) { Data[key ?? ""] = value ?? ""; Save(); }

		public static int GetInt(string key, int defaultValue = 0) =>
			Data.TryGetValue(key ?? "", out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var r) ? r : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
	}

	// A plain path or file:// reads the file at once; http(s) downloads in the background.
	public class WWW
	{
		volatile bool m_Done;
		byte[] m_Bytes;
		string m_Error, m_Text;
		float m_Progress;
		Task m_Fetch;

		public WWW(string url)
		{
			url ??= "";
			if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				m_Fetch = Task.Run(() => Fetch(url));
				return;
			}
			string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? Uri.UnescapeDataString(url.Substring(7)) : url;
			try { m_Bytes = File.ReadAllBytes(path); }
			catch (Exception) { m_Error = "Couldn't open file " + path; }
			m_Progress = 1f;
			m_Done = true;
		}

		async Task Fetch(string u)
		{
			try
			{
				using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
				using var resp = await client.GetAsync(u, HttpCompletionOption.ResponseHeadersRead);
				long? length = resp.Content.Headers.ContentLength;
				using var stream = await resp.Content.ReadAsStreamAsync();
				var ms = new MemoryStream();
				var buf = new byte[16384];
				int n;
				while ((n = await stream.ReadAsync(buf, 0, buf.Length)) > 0)
				{
					ms.Write(buf, 0, n);
					if (length > 0) m_Progress = Math.Min(0.99f, ms.Length / (float)length.Value);
				}
				if (resp.IsSuccessStatusCode) m_Bytes = ms.ToArray();
				else m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
			}
			catch (Exception e) { m_Error = e.InnerException?.Message ?? e.Message; }
			m_Progress = 1f;
			m_Done = true;
		}

		// Frames here take no real time, so a coroutine that yields a download holds the frame
		// until it ends (10 s at most), as if the network were fast.
		internal bool Wait()
		{
			m_Fetch?.Wait(TimeSpan.FromSeconds(10));
			return m_Done;
		}

		public bool isDone => m_Done;
		public float progress => m_Done ? 1f : m_Progress;
		public byte[] bytes => m_Done ? m_Bytes : null;
		public string error => m_Done ? m_Error : null;
		public string text
		{
			get
			{
				var b = bytes;
				if (b == null) return "";
				if (m_Text == null)
				{
					int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
					m_Text = Encoding.UTF8.GetString(b, skip, b.Length - skip);
				}
				return m_Text;
			}
		}
	}

	public class Camera : Behaviour
	{
		float m_Aspect;
		bool m_AspectSet;

		// The first live enabled camera on an active object, in creation order.
		public static Camera main => EngineHost.s_Components.OfType<Camera>().FirstOrDefault(c => c.isActiveAndEnabled);

		public float aspect
		{
			get => m_AspectSet ? m_Aspect : pixelWidth / (float)pixelHeight;
			set { m_Aspect = value; m_AspectSet = true; }
		}
		/// <summary>
		/// Always the whole screen, whereas Unity gives the camera's viewport size, which is
		/// smaller when its rect is.
		/// </summary>
		public int pixelWidth => Screen.width;
		public int pixelHeight => Screen.height;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		[NonSerialized] bool m_Playing;
		[NonSerialized] double m_Start;

		// Until Stop, or until a clip with a length has played through.
		public bool isPlaying => m_Playing && clip && (clip.length <= 0f || EngineHost.s_Time - m_Start < clip.length);

		public void Play()
		{
			if (!clip) return;
			m_Playing = true;
			m_Start = EngineHost.s_Time;
			EngineHost.LastSound = clip.name;
			EngineHost.Device("play sound " + clip.name);
		}
		public void Stop() => m_Playing = false;
	}

	public class AnimationEvent
	{
		public string functionName;
		public float time;
	}

	public class AnimationClip : Object
	{
		readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();
		public float length { get; set; }
		internal List<AnimationEvent> events => m_Events;
		public void AddEvent(AnimationEvent evt) => m_Events.Add(evt);
	}

	// Legacy animation: the playing clip's time advances each frame, firing its events by SendMessage.
	public class Animation : Behaviour
	{
		[SerializeField] AnimationClip m_Clip;
		[SerializeField] List<string> m_Names = new List<string>();
		[SerializeField] List<AnimationClip> m_Clips = new List<AnimationClip>();
		[NonSerialized] AnimationClip m_Playing;
		[NonSerialized] string m_PlayingName;
		[NonSerialized] float m_Time;
		[NonSerialized] bool m_Advanced;
		[NonSerialized] int m_Generation;

		public AnimationClip clip { get => m_Clip; set => m_Clip = value; }
		public bool isPlaying => m_Playing != null;
		public bool IsPlaying(string name) => m_Playing != null && m_PlayingName == name;

		public void AddClip(AnimationClip clip, string newName)
		{
			int i = m_Names.IndexOf(newName);
			if (i >= 0) m_Clips[i] = clip;
			else { m_Names.Add(newName); m_Clips.Add(clip); }
		}
		AnimationClip GetClip(string name) { int i = m_Names.IndexOf(name); return i < 0 ? null : m_Clips[i]; }

		public bool Play() => m_Clip ? Begin(m_Clip, m_Clip.name) : false;
		public bool Play(string animation)
		{
			var c = GetClip(animation);
			return c ? Begin(c, animation) : false;
		}
		bool Begin(AnimationClip c, string name)
		{
			m_Playing = c; m_PlayingName = name; m_Time = 0f; m_Advanced = false; m_Generation++;
			return true;
		}

		internal void Advance(float dt)
		{
			var c = m_Playing;
			if (c == null) return;
			float prev = m_Time;
			bool first = !m_Advanced;
			m_Time += dt;
			m_Advanced = true;
			int gen = m_Generation;
			foreach (var e in c.events.OrderBy(e => e.time))
			{
				if ((e.time > prev && e.time <= m_Time) || (first && e.time == 0f))
				{
					gameObject.SendMessage(e.functionName);
					if (gen != m_Generation || m_Destroyed) return;
				}
			}
			if (m_Time >= c.length) { m_Playing = null; m_PlayingName = null; }
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}
}
