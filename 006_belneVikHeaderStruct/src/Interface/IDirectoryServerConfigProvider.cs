/*
 * Exposes the directory server config, which may be null.
 */
using belneVik.Header.Struct;

namespace belneVik.Header.Interface
{
    public interface IDirectoryServerConfigProvider
    {
        DirectoryServerConfig? DirectoryServerConfig { get; }
    }
}
