/*
 * Registers ConfigGenerator as the singleton IConfigGenerator, then on initialization resolves one
 * Proxy and calls its Init.
 */
using belneVik.Header.Interface;
using belneVik.Plugins.Leaf.Interface;
using belneVik.Plugins.Leaf.Kernel;

namespace belneVik.Plugins.Leaf;

class ModuleInfo :IModuleInfo
{
    /// <summary>
    /// Held statically so that a second initialization skips resolving the Proxy and calling Init
    /// again.
    /// </summary>
    private static Proxy _proxy = null;
    public Task OnRegisterAsync(IContainerRegistry containerRegistry)
    {
        containerRegistry.RegisterSingleton(typeof(IConfigGenerator), typeof(ConfigGenerator), "");

        return Task.CompletedTask;
    }

    public Task OnInitializeAsync(IContainerProvider containerProvider)
    {
        if (_proxy == null)
        {
            if (containerProvider.Resolve(typeof(Proxy), "") is Proxy proxy)
            {
                _proxy = proxy;
                proxy.Init();
            }
        }
        return Task.CompletedTask;
    }

    public Task OnUninitializedAsync(IContainerProvider containerProvider)
    {
        return Task.CompletedTask;
    }
}
