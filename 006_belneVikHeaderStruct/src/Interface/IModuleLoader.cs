/*
 * Collects module files, folders or instances, then runs their hooks. RegistryAsync registers into
 * a registry; InitializeAsync and UninitializeAsync take the provider built after that.
 */
namespace belneVik.Header.Interface
{
    public interface IModuleLoader
    {
        bool IsLoaded { get; }
        bool IsResisted { get; }
        Task RegistryAsync(IContainerRegistry containerRegistry);
        Task InitializeAsync(IContainerProvider containerProvider);
        Task UninitializeAsync(IContainerProvider containerProvider);
        void AddFile(string path);
        void AddFile(FileInfo fileInfo);
        void AddFolder(string path);
        void AddFolder(DirectoryInfo directoryInfo);
        void AddModule(IModuleInfo moduleInfo);
    }
}
