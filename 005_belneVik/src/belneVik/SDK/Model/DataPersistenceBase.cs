/*
 * Lets subclasses define how a keyed string is loaded and saved, and adds an in-memory queue of
 * values that ExecuteCache writes out through Save.
 */
using System.Collections.Generic;
using belneVik.Header.Interface;

namespace belneVik.SDK.Model
{
	public abstract class DataPersistenceBase : IDataPersistence
	{
		public abstract string Load(string key);

		public abstract void Save(string key, string value);

		public void Cache(string key, string value)
		{
			if (this.cache.ContainsKey(key))
			{
				this.cache[key] = value;
			}
			else
			{
				this.cache.Add(key, value);
			}
		}

		public void DeleteCache(string key)
		{
			if (this.cache.ContainsKey(key))
			{
				this.cache.Remove(key);
			}
		}

		/// <summary>
		/// Entries stay cached after saving, so a later call writes them again.
		/// </summary>
		public void ExecuteCache()
		{
			foreach (KeyValuePair<string, string> keyValuePair in this.cache)
			{
				this.Save(keyValuePair.Key, keyValuePair.Value);
			}
		}

		private readonly Dictionary<string, string> cache = new Dictionary<string, string>();
	}
}
