/*
 * Holds the most recent directory server configuration, which stays null until the first update,
 * and lets callers watch it for changes.
 */
using System.ComponentModel;
using Account;
using belneVik.Header.Interface;
using belneVik.Header.Struct;

namespace belneVik.SDK.Model
{
	public class DirectoryServerConfigUpdater : NotifyPropertyChangedBase, IDirectoryConfigUpdater, IDirectoryServerConfigProvider, INotifyPropertyChanged
	{
		private DirectoryServerConfig? directoryServerConfig;

		public DirectoryServerConfig? DirectoryServerConfig
		{
			get
			{
				return this.directoryServerConfig;
			}
		}

		public void UpdateDirectoryServerConfig(DirectoryServerConfig directoryServerConfig)
		{
			// The name passed matches the public property, so the change is reported under
			// DirectoryServerConfig.
			base.SetProperty<DirectoryServerConfig?>(ref this.directoryServerConfig, directoryServerConfig, "DirectoryServerConfig");
		}
	}
}
