// Stand-in for UnityEngine (Unity 4): Application, Debug, Resources (a host registry) and PlayerPrefs (kept in a file).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum SystemLanguage { Chinese, English, Korean }

	public static class Application
	{
		/// <summary>
		/// Always English here, whatever the machine's language, while Unity reports the device's
		/// language.
		/// </summary>
		public static SystemLanguage systemLanguage => SystemLanguage.English;
		public static int targetFrameRate { get; set; } = -1;

		public static void Quit()
		{
			Engine.quit = true;
			foreach (var b in Engine.Behaviours())
				if (!b.destroyed) Engine.Call(b, "OnApplicationQuit", null, false);
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> registry = new Dictionary<string, Object>();

		public static void Register(string path, Object obj) => registry[path] = obj;
		/// <summary>
		/// Only objects put in with Register are found, while Unity loads assets from Resources
		/// folders.
		/// </summary>
		public static Object Load(string path) => registry.TryGetValue(path, out var o) ? o : null;
	}

	// File format: one key a line, "type<TAB>key<TAB>value" (type i, f or s); '\', control and surrogate
	// characters are written as \uXXXX so any string survives. Every change writes the file.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string path;

		static PlayerPrefs()
		{
			string env = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
			FilePath = string.IsNullOrEmpty(env) ? "playerprefs.txt" : env;
		}

		// Setting it loads that file (none: no keys).
		public static string FilePath
		{
			get { return path; }
			set
			{
				path = value;
				prefs.Clear();
				if (!File.Exists(path)) return;
				foreach (var line in File.ReadAllLines(path))
				{
					var p = line.Split('\t');
					if (p.Length != 3) continue;
					string v = Unescape(p[2]);
					prefs[Unescape(p[1])] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
						: p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
				}
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value ?? "");
		public static bool HasKey(string key) => prefs.ContainsKey(key);

		public static void DeleteAll()
		{
			prefs.Clear();
			Save();
		}

		static void Set(string key, object value)
		{
			prefs[key] = value;
			Save();
		}

		public static void Save()
		{
			var lines = new List<string>();
			foreach (var kv in prefs)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				lines.Add(type + "\t" + Escape(kv.Key) + "\t" + Escape(v));
			}
			File.WriteAllLines(path, lines);
		}

		static string Escape(string s)
		{
			var b = new StringBuilder();
			foreach (char c in s)
				if (c == '\\' || c < ' ' || char.IsSurrogate(c)) b.Append("\\u").Append(((int)c).ToString("x4"));
				else b.Append(c);
			return b.ToString();
		}

		static string Unescape(string s)
		{
			var b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
				if (s[i] == '\\')
				{
					b.Append((char)Convert.ToInt32(s.Substring(i + 2, 4), 16));
					i += 5;
				}
				else b.Append(s[i]);
			return b.ToString();
		}
	}
}
