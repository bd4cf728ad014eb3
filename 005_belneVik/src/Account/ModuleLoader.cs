/*
 * Gathers IModuleInfo plugins, either passed in directly or found by scanning files and folders
 * for .dll or .exe assemblies, and runs their lifecycle hooks. RegistryAsync runs once per
 * instance, because IsResisted is never cleared. InitializeAsync runs only after registration and
 * only while not loaded, and UninitializeAsync clears IsLoaded so a later InitializeAsync can run
 * again. Each phase copies the module list and starts every module's hook concurrently, then
 * awaits them all. A module added after RegistryAsync never gets OnRegisterAsync but is still
 * initialized.
 */
using belneVik.Header.Interface;
using belneVik.SDK;
using System.Reflection;

namespace Account;

internal class ModuleLoader : IModuleLoader
{
    private readonly List<IModuleInfo> _moduleInfos = [];
    private bool _isLoaded;
    private bool _isResisted;

    public bool IsLoaded {
        get { return _isLoaded; }
        private set {  _isLoaded = value; }
    }
    public bool IsResisted {
        get { return _isResisted; }
        private set { _isResisted = value; }
    }


    public async Task RegistryAsync(IContainerRegistry containerRegistry)
    {
        // The flag is set before any await, so a second call returns at once, even while the first
        // is still running.
        if (IsResisted) return;
        else IsResisted = true;

        // The copy is taken before any hook starts, so modules added while hooks run are not part
        // of this pass.
        var moduleInfos = new List<IModuleInfo>();
        if (_moduleInfos.Count > 0) moduleInfos.AddRange(_moduleInfos);
                
        if (moduleInfos.Count > 0)
        {
            var tasks = new Task[moduleInfos.Count];
            for (var i = 0; i < moduleInfos.Count; i++)
            {
                tasks[i] = moduleInfos[i].OnRegisterAsync(containerRegistry);
            }

            // WhenAll waits for every hook; if any hook fails, the exception surfaces after all
            // complete, and because the flag is already set, the phase is not retried.
            await Task.WhenAll(tasks);
        }
    }

    public async Task InitializeAsync(IContainerProvider containerProvider)
    {
        // Requires a finished RegistryAsync call and no current load; otherwise the call does
        // nothing.
        if (!IsResisted || IsLoaded) return;
        else IsLoaded = true;

        var moduleInfos = new List<IModuleInfo>();
        if (_moduleInfos.Count > 0) moduleInfos.AddRange(_moduleInfos);
                
        if (moduleInfos.Count > 0)
        {
            var tasks = new Task[moduleInfos.Count];
            for (var i = 0; i < moduleInfos.Count; i++)
            {
                tasks[i] = moduleInfos[i].OnInitializeAsync(containerProvider);
            }

            await Task.WhenAll(tasks);
        }
    }

    public async Task UninitializeAsync(IContainerProvider containerProvider)
    {
        // Does nothing unless initialized; clearing IsLoaded lets InitializeAsync run again later.
        if (!IsLoaded) return;
        else IsLoaded = false;

        var moduleInfos = new List<IModuleInfo>();
        if (_moduleInfos.Count > 0) moduleInfos.AddRange(_moduleInfos);

        if (moduleInfos.Count > 0)
        {
            var tasks = new Task[moduleInfos.Count];
            for (var i = 0; i < moduleInfos.Count; i++)
            {
                tasks[i] = moduleInfos[i].OnUninitializedAsync(containerProvider);
            }

            await Task.WhenAll(tasks);
        }
    }

    public void AddFile(string path)
    {
        // An empty path is ignored; a path to a missing file is rejected later by IsModuleFile.
        if (string.IsNullOrEmpty(path)) return;

        AddFile(new FileInfo(path));
    }

    public void AddFile(FileInfo fileInfo)
    {
        if (!IsModuleFile(fileInfo)) return;

        AddModuleInfo(fileInfo);
    }

    public void AddFolder(string path)
    {
        if (string.IsNullOrEmpty(path)) return;

        AddFolder(new DirectoryInfo(path));
    }

    public void AddFolder(DirectoryInfo directoryInfo)
    {
        if (directoryInfo is null || !directoryInfo.Exists) return;

        // GetFiles lists only the top level of the folder, so subfolders are not scanned.
        foreach (var fileInfo in directoryInfo.GetFiles())
        {
            AddFile(fileInfo);
        }
    }

    private bool IsModuleFile(FileInfo fileInfo)
    {
        // The extension includes its leading dot and is lowercased, so case does not matter; the
        // test uses Contains rather than equality.
        var tagExtension = fileInfo?.Extension.ToLower() ?? string.Empty;

        return fileInfo != null && fileInfo.Exists && (tagExtension.Contains(Constant.ExtensionDLL) || tagExtension.Contains(Constant.ExtensionEXE));
    }

    private void AddModuleInfo(FileInfo file)
    {
        Assembly loadedAssembly;
        // Any assembly that fails to load is skipped without notice.
        try
        {
            loadedAssembly = Assembly.LoadFrom(file.FullName);
        }
        catch (Exception)
        {
            return;
        }

        Type? tagType = null;
        var tagTargetName = typeof(IModuleInfo).FullName;

        if (string.IsNullOrEmpty(tagTargetName))
        {
            return;
        }

        Type?[] types;
        try
        {
            // A ReflectionTypeLoadException still carries the types that did load, so the search
            // below can go on.
            types = loadedAssembly.GetTypes();
        }
        catch (ReflectionTypeLoadException e)
        {
            // Types whose dependencies cannot be resolved come back as null and are passed over.
            types = e.Types;
        }

        // Only the first type that implements IModuleInfo is used; any others in the same assembly
        // are ignored.
        foreach (var type in types)
        {
            if (type?.GetInterface(tagTargetName) != null)
            {
                tagType = type;
                break;
            }
        }
        if (tagType is null || string.IsNullOrEmpty(tagType.FullName))
        {
            return;
        }

        // CreateInstance needs a public parameterless constructor; the "as" cast leaves null when
        // the result is not an IModuleInfo.
        var moduleInfo = loadedAssembly.CreateInstance(tagType.FullName) as IModuleInfo;

        if (moduleInfo is not null)
        {
            _moduleInfos.Add(moduleInfo);
        }
    }

    /// <summary>
    /// 增加模組
    /// </summary>
    /// <param name="moduleInfo"></param>
    public void AddModule(IModuleInfo moduleInfo)
    {
        // Neither null nor duplicate modules are checked, so a module added twice gets each hook
        // twice.
        _moduleInfos.Add(moduleInfo);
    }
}
