/*
 * Declares the configuration contracts for this namespace: an updater that supplies directory
 * server settings, accepts replacements and raises property-change notifications, a session with
 * two check methods, a parameter validator that takes such a session, and a reader that returns a
 * value either with or without a parameter.
 */
namespace Account
{
    using belneVik.Header.Struct;
    using belneVik.Header.Interface;
    using System.ComponentModel;


    interface IDirectoryConfigUpdater : IDirectoryServerConfigProvider, INotifyPropertyChanged
    {
        void UpdateDirectoryServerConfig(DirectoryServerConfig directoryServerConfig);
    }


    interface IConfigSession
    {
        bool Check(string SpKey);

        void Check();
    }



    interface IParameterValidator
    {
        bool Validate(ConfigParameter parameter, string arg1, string arg2, string arg3, IConfigSession session);
    }



    interface IConfigValueReader
    {
        string ReadValue();
        string ReadValue(ConfigParameter parameter);
    }
}
