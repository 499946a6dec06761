// Stand-in for the Unity engine: PlayerPrefs, kept in a text file (env PLAYERPREFS, else playerprefs.txt in the working folder).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine {
	public static class PlayerPrefs {
		// One key a line: type (i, f or s), key and value, tab separated, with \ \t \n \r escaped.
		static Dictionary<string, (char type, string value)> prefs;
		static string loadedFrom;
		static bool dirty;

		// Loaded on first use from the file PLAYERPREFS names.
		static Dictionary<string, (char type, string value)> Prefs {
			get {
				if (prefs == null) {
					string name = Environment.GetEnvironmentVariable("PLAYERPREFS");
					loadedFrom = Path.GetFullPath(string.IsNullOrEmpty(name) ? "playerprefs.txt" : name);
					prefs = new Dictionary<string, (char, string)>();
					if (File.Exists(loadedFrom)) {
						foreach (string line in File.ReadAllLines(loadedFrom)) {
							string[] parts = line.Split('\t');
							if (parts.Length == 3 && parts[0].Length == 1) prefs[Unescape(parts[1])] = (parts[0][0], Unescape(parts[2]));
						}
					}
				}
				return prefs;
			}
		}

		public static bool HasKey (string key) { return Prefs.ContainsKey(key); }

		public static int GetInt (string key, int defaultValue = 0) {
			return Prefs.TryGetValue(key, out var p) && p.type == 'i' ? int.Parse(p.value, CultureInfo.InvariantCulture) : defaultValue;
		}
		public static float GetFloat (string key, float defaultValue = 0) {
			return Prefs.TryGetValue(key, out var p) && p.type == 'f' ? float.Parse(p.value, CultureInfo.InvariantCulture) : defaultValue;
		}
		public static string GetString (string key, string defaultValue = "") {
			return Prefs.TryGetValue(key, out var p) && p.type == 's' ? p.value : defaultValue;
		}

		public static void SetInt (string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat (string key, float value) { Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString (string key, string value) { Set(key, 's', value ?? ""); }

		static void Set (string key, char type, string value) {
			Prefs[key] = (type, value);
			dirty = true;
		}

		public static void DeleteKey (string key) { dirty |= Prefs.Remove(key); }

		public static void DeleteAll () {
			Prefs.Clear();
			dirty = true;
		}

		// Called at the end of every frame.
		internal static void WriteIfChanged () {
			// Unity writes prefs on quit or on PlayerPrefs.Save; this stub writes after any frame
			// that changed them.
			if (!dirty || prefs == null) return;
			var text = new StringBuilder();
			foreach (var p in prefs) text.Append(p.Value.type).Append('\t').Append(Escape(p.Key)).Append('\t').Append(Escape(p.Value.value)).Append('\n');
			string temp = loadedFrom + ".tmp";
			File.WriteAllText(temp, text.ToString());
			File.Move(temp, loadedFrom, true);
			dirty = false;
		}

		static string Escape (string s) {
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape (string s) {
			var text = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] != '\\' || i + 1 == s.Length) {
					text.Append(s[i]);
					continue;
				}
				char c = s[++i];
				text.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return text.ToString();
		}
	}
}
