// Stand-in for the Unity engine: Resources reads Resources/<path>.<any extension> beside the
// running assembly; PlayerPrefs keeps its values in PlayerPrefs.txt in the working directory.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path)
		{
			return Load(path, typeof(TextAsset));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string folder = Path.GetDirectoryName(file);
			if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset)) || !Directory.Exists(folder))
				return null;
			string[] found = Directory.GetFiles(folder, Path.GetFileName(file) + ".*");
			if (found.Length == 0)
				return null;
			TextAsset asset = new TextAsset(File.ReadAllText(found[0]));
			asset.name = Path.GetFileName(file);
			return asset;
		}
	}

	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FileName))
					{
						foreach (string line in File.ReadAllLines(FileName))
						{
							string[] parts = line.Split(new char[] { '\t' }, 2);
							if (parts.Length == 2)
								values[parts[0]] = parts[1];
						}
					}
				}
				return values;
			}
		}

		/// <summary>
		/// Unlike Unity, which keeps ints and strings apart and gives the default when the key
		/// holds a string, a string that parses as an int is returned here.
		/// </summary>
		public static int GetInt(string key, int defaultValue)
		{
			int result;
			return Values.ContainsKey(key) && int.TryParse(Values[key], out result) ? result : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString();
		}

		public static string GetString(string key, string defaultValue)
		{
			return Values.ContainsKey(key) ? Values[key] : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void DeleteAll()
		{
			Values.Clear();
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values)
				lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(FileName, lines);
		}
	}
}
