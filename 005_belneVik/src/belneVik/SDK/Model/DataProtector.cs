/*
 * Saves each value encrypted with Windows DPAPI in a file named key plus .dat, relative to the
 * current directory, and decrypts it on load.
 */
using System.IO;
using belneVik.Header.Interface;
using System.Security.Cryptography;
using System.Text;

namespace belneVik.SDK.Model
{
	public class DataProtector : DataPersistenceBase
	{
		public DataProtector(Encoding encoding)
		{
			this.encoding = encoding;
		}

		public override string Load(string key)
		{
			string path = key + DataFileExtension;
			string text;
			if (File.Exists(path))
			{
				// LocalMachine scope lets any account on this machine decrypt the file; save and
				// load must use the same encoding.
				byte[] bytes = ProtectedData.Unprotect(File.ReadAllBytes(path), null, DataProtectionScope.LocalMachine);
				text = this.encoding.GetString(bytes);
			}
			else
			{
				text = string.Empty;
			}
			return text;
		}

		public override void Save(string key, string value)
		{
			string path = key + DataFileExtension;
			byte[] bytes = this.encoding.GetBytes(value);
			byte[] protectedBytes = ProtectedData.Protect(bytes, null, DataProtectionScope.LocalMachine);
			File.WriteAllBytes(path, protectedBytes);
		}

		private const string DataFileExtension = ".dat";

		private readonly Encoding encoding;
	}
}
