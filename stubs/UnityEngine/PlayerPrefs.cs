// Stand-in for UnityEngine.PlayerPrefs (Unity can't be had here): the values are kept for real in a
// text file, one "key=value" a line, that Save writes and a later run reads back.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "JingleMoose", "PlayerPrefs.txt");
		static Dictionary<string, int> values;

		// where the values are kept; setting it reads that file anew (a test keeps its own)
		public static string path
		{
			get { return filePath; }
			set { filePath = value; values = null; }
		}

		static Dictionary<string, int> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, int>();
				if (File.Exists(filePath))
				{
					foreach (string line in File.ReadAllLines(filePath))
					{
						int eq = line.LastIndexOf('=');
						int value;
						if (eq > 0 && int.TryParse(line.Substring(eq + 1), out value))
							values[line.Substring(0, eq)] = value;
					}
				}
			}
			return values;
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Values().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Values())
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(filePath, lines);
		}
	}
}
