/*
 * Hooks for the Outline module. Registration and uninitialization do nothing. Initialization
 * resolves the proxy from the default scope and hands it the provider through GetService.
 */
using belneVik.Header.Interface;
using outline_sdk_windows.Kernel;
using rs = outline_sdk_windows.Resource.Strings;

namespace outline_sdk_windows;

/// <summary>
/// The Outline module: its proxy registers itself and listens for requests once initialized.
/// </summary>
class ModuleInfo : IModuleInfo
{
    private static Proxy? _proxy;

    public Task OnRegisterAsync(IContainerRegistry containerRegistry)
    {
        return Task.CompletedTask;
    }

    public Task OnInitializeAsync(IContainerProvider containerProvider)
    {
        // The static field makes later initializations, even through another instance, skip this.
        // A failed resolve leaves it null, so the next call tries again.
        if (_proxy == null && containerProvider.Resolve(typeof(Proxy), rs.General_String_All) is Proxy proxy)
        {
            _proxy = proxy;
            proxy.GetService(containerProvider);
        }
        return Task.CompletedTask;
    }

    public Task OnUninitializedAsync(IContainerProvider containerProvider)
    {
        return Task.CompletedTask;
    }
}
