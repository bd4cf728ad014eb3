/*
 * Stores each value as a plain text file named by its key under the current working directory.
 */
using System;
using System.IO;
using belneVik.Header.Interface;
using belneVik.SDK.Model;

namespace Account
{
	internal class FilePersistence : DataPersistenceBase
	{
		public override string Load(string key)
		{
			string path = Path.Combine(Environment.CurrentDirectory, key);
			string result;
			if (File.Exists(path))
			{
				result = File.ReadAllText(path);
			}
			else
			{
				// A missing file loads as an empty string, the same as a saved empty value.
				result = string.Empty;
			}
			return result;
		}

		public override void Save(string key, string value)
		{
			File.WriteAllText(Path.Combine(Environment.CurrentDirectory, key), value);
		}
	}
}
