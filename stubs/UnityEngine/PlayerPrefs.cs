// Stand-in for Unity's UnityEngine.PlayerPrefs (headless): kept in memory, loaded on first use from the plain text
// file persistentDataPath/playerprefs.txt and written back by Save (the host saves at quit, as Unity does). One entry a
// line: key TAB type (int, float or string) TAB value, with backslash, tab, CR and LF escaped as \\ \t \r \n.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class PlayerPrefs
	{
		internal static SortedDictionary<string, KeyValuePair<string, string>> prefs;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

		static SortedDictionary<string, KeyValuePair<string, string>> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new SortedDictionary<string, KeyValuePair<string, string>>(System.StringComparer.Ordinal);
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
					{
						string[] p = line.Split('\t');
						if (p.Length == 3) prefs[Unescape(p[0])] = new KeyValuePair<string, string>(p[1], Unescape(p[2]));
					}
				return prefs;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n"); }

		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					c = n == 't' ? '\t' : n == 'r' ? '\r' : n == 'n' ? '\n' : n;
				}
				b.Append(c);
			}
			return b.ToString();
		}

		static void Set(string key, string type, string value) { Prefs[key] = new KeyValuePair<string, string>(type, value); }

		// A key stored with another type reads as the default, as in Unity.
		static bool TryGet(string key, string type, out string value)
		{
			KeyValuePair<string, string> e;
			value = null;
			if (!Prefs.TryGetValue(key, out e) || e.Key != type) return false;
			value = e.Value;
			return true;
		}

		public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "string", value ?? ""); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			string v;
			return TryGet(key, "int", out v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			string v;
			return TryGet(key, "float", out v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			string v;
			return TryGet(key, "string", out v) ? v : defaultValue;
		}

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { Prefs.Remove(key); }
		public static void DeleteAll() { Prefs.Clear(); }

		public static void Save()
		{
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, KeyValuePair<string, string>> e in Prefs)
				b.Append(Escape(e.Key)).Append('\t').Append(e.Value.Key).Append('\t').Append(Escape(e.Value.Value)).Append('\n');
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, b.ToString(), new UTF8Encoding(false));
		}
	}
}
