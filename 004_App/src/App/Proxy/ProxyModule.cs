/*
 * Registers the config builder as a named singleton for the settings-sender interface. On
 * initialization, it resolves the proxy manager under the same name and starts it.
 */
using belneVik.Header.Interface;
using System.Threading.Tasks;
using Localization;

namespace App.Proxy;

internal class ProxyModule : IModuleInfo
{
    //静态服务实例
    private static ProxyManager _proxyManager = null;

    public Task OnRegisterAsync(IContainerRegistry containerRegistry)
    {
        containerRegistry.RegisterSingleton(typeof(IServerSettingsSender), typeof(LeafConfigBuilder), StringTable.GetString0());
        return Task.CompletedTask;
    }

    public Task OnInitializeAsync(IContainerProvider containerProvider)
    {
        // The static field lets Initialize run once for all module instances. If the resolve
        // fails, a later call tries again.
        if (_proxyManager == null)
        {
            ProxyManager manager = containerProvider.Resolve(typeof(ProxyManager), StringTable.GetString0()) as ProxyManager;
            if (manager != null)
            {
                _proxyManager = manager;
                manager.Initialize();
            }
        }
        return Task.CompletedTask;
	}

    public Task OnUninitializedAsync(IContainerProvider containerProvider)
	{
		return Task.CompletedTask;
	}
}
