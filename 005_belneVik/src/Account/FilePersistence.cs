using System;
using System.IO;
using belneVik.Header.Interface;
using belneVik.SDK.Model;

namespace Account
{
	/// <summary>
	/// Plain-text storage relative to the current working directory, so the location changes if
	/// that directory changes.
	/// </summary>
	internal class FilePersistence : DataPersistenceBase
	{
		public override string Load(string key)
		{
			string text = Path.Combine(Environment.CurrentDirectory, key);
			bool flag = File.Exists(text);
			bool flag2 = flag;
			string result;
			if (flag2)
			{
				result = File.ReadAllText(text);
			}
			else
			{
				// A missing file loads as an empty string.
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
