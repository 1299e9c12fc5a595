// Stand-in for UnityEngine's PlayerPrefs (the engine is not available here): values live in a text file
// named by the environment variable GAME_PLAYERPREFS (default PlayerPrefs.txt beside the program), one "type<TAB>key<TAB>value" a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		private static Dictionary<string, object> s_Values;

		private static Dictionary<string, object> Values
		{
			get
			{
				if (s_Values == null)
				{
					Reload();
				}
				return s_Values;
			}
		}

		private static string FilePath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_PLAYERPREFS");
				return string.IsNullOrEmpty(path) ? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt") : path;
			}
		}

		// Driver: forgets the values held and reads the file the variable names now.
		public static void Reload()
		{
			s_Values = new Dictionary<string, object>();
			string path = FilePath;
			if (!File.Exists(path))
			{
				return;
			}
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
				{
					continue;
				}
				string key = Unescape(parts[1]);
				string text = Unescape(parts[2]);
				if (parts[0] == "i")
				{
					s_Values[key] = int.Parse(text, CultureInfo.InvariantCulture);
				}
				else if (parts[0] == "f")
				{
					s_Values[key] = float.Parse(text, CultureInfo.InvariantCulture);
				}
				else
				{
					s_Values[key] = text;
				}
			}
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Get<int>(key, defaultValue);
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return Get<float>(key, defaultValue);
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value);
		}

		public static string GetString(string key)
		{
			return Get<string>(key, "");
		}

		// The value kept under the key, when it was set with that type; else the default.
		private static T Get<T>(string key, T defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && (value is T) ? (T)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Set(key, value == null ? "" : value);
		}

		public static void Save()
		{
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				string type = (pair.Value is int) ? "i" : ((pair.Value is float) ? "f" : "s");
				string value = (pair.Value is float) ? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				text.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			string path = FilePath;
			string folder = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(folder))
			{
				Directory.CreateDirectory(folder);
			}
			File.WriteAllText(path, text.ToString());
		}

		private static void Set(string key, object value)
		{
			Values[key] = value;
			// Each setter rewrites the whole file at once, whereas Unity keeps changes in memory
			// until Save is called or the application quits.
			Save();
		}

		private static string Escape(string text)
		{
			return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		private static string Unescape(string text)
		{
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '\\' && i + 1 < text.Length)
				{
					i++;
					char next = text[i];
					result.Append(next == 't' ? '\t' : (next == 'n' ? '\n' : (next == 'r' ? '\r' : next)));
				}
				else
				{
					result.Append(c);
				}
			}
			return result.ToString();
		}
	}
}
