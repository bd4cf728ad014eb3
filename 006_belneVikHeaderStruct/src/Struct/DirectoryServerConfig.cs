/*
 * The directory server config that IDirectoryServerConfigProvider returns; it has no members.
 */
namespace belneVik.Header.Struct
{
    public class DirectoryServerConfig
    {
    }
}
