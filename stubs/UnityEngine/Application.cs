// Stand-in for Unity's UnityEngine.Application, Time, Debug, ILogger and RuntimePlatform (headless). Logs go to
// standard output; Debug.logger.logEnabled = false silences them. CaptureScreenshot writes a blank 720x1280 PNG at
// persistentDataPath/file one frame later; OpenURL prints the address (there is no browser here).
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer = 13, Android = 11, IPhonePlayer = 8 }

	public class Application
	{
		public static string persistentDataPath { get { return EngineHost.DataPath; } }
		public static int targetFrameRate { get; set; }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		/// <summary>
		/// Always "1.0" in this stub, where Unity returns the version set in the project's player
		/// settings.
		/// </summary>
		public static string version { get { return "1.0"; } }

		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				// Only Japanese or English, chosen by whether the LANG environment variable starts
				// with "ja" (an unset LANG gives English); Unity reports the device's own
				// language.
				return lang.StartsWith("ja", StringComparison.OrdinalIgnoreCase) ? SystemLanguage.Japanese : SystemLanguage.English;
			}
		}

		public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }

		public static void CaptureScreenshot(string filename)
		{
			EngineHost.screenshots.Add(new System.Collections.Generic.KeyValuePair<string, int>(
				Path.Combine(persistentDataPath, filename), EngineHost.frameCount));
		}

		internal const int ScreenWidth = 720, ScreenHeight = 1280;

		// A minimal valid PNG: 8-bit RGB, every pixel black.
		internal static void WriteBlankPng(string path)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[1 + ScreenWidth * 3];
				for (int y = 0; y < ScreenHeight; y++) z.Write(row, 0, row.Length);
			}
			using (FileStream f = File.Create(path))
			{
				f.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
				byte[] ihdr = new byte[13];
				BigEndian(ihdr, 0, ScreenWidth);
				BigEndian(ihdr, 4, ScreenHeight);
				ihdr[8] = 8; ihdr[9] = 2;
				Chunk(f, "IHDR", ihdr);
				Chunk(f, "IDAT", raw.ToArray());
				Chunk(f, "IEND", new byte[0]);
			}
		}

		static void BigEndian(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
		static void BigEndian(byte[] b, int at, int v) { BigEndian(b, at, (uint)v); }

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			BigEndian(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= i < 8 ? head[i] : data[i - 8];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			byte[] tail = new byte[4];
			BigEndian(tail, 0, ~crc);
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			s.Write(tail, 0, 4);
		}
	}

	// Game time advances by EngineHost.FrameTime each frame.
	public class Time
	{
		public static float deltaTime { get { return EngineHost.FrameTime; } }
		/// <summary>
		/// Read-only and equal to the frame step here, with FixedUpdate run once per frame; in
		/// Unity it is settable (0.02 by default) and independent of the frame rate.
		/// </summary>
		public static float fixedDeltaTime { get { return EngineHost.FrameTime; } }
		public static float time { get { return (float)EngineHost.time; } }
		public static float timeSinceLevelLoad { get { return (float)EngineHost.levelTime; } }
		public static int frameCount { get { return EngineHost.frameCount; } }
	}

	public interface ILogger
	{
		bool logEnabled { get; set; }
	}

	public static class Debug
	{
		sealed class Logger : ILogger { public bool logEnabled { get; set; } }
		static readonly Logger log = new Logger { logEnabled = true };

		public static ILogger logger { get { return log; } }

		internal static void Write(string line) { if (log.logEnabled) Console.WriteLine(line); }

		public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
		public static void LogFormat(string format, params object[] args) { Write(string.Format(format, args)); }
		public static void LogWarning(object message) { Write("Warning: " + message); }
		public static void LogError(object message) { Write("Error: " + message); }
		public static void LogException(Exception exception) { Write("Exception: " + exception); }
	}
}
