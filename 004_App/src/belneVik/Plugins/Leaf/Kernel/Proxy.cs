/*
 * Serves start and stop requests from the event bus for the trojan, ss and outline types. A start
 * builds a leaf config bound to a free loopback port, runs the native core through Interop, starts
 * the tun service against that SOCKS endpoint, and then swaps the system DNS. A stop undoes these
 * steps in order. Init must run first, because it registers the proxy types, resolves the state
 * bus and subscribes the handlers. Every transition is published under proxyGuid.
 */
using System.Net;
using System.Net.Sockets;
using belneVik.Header.Enum;
using belneVik.Header.Interface;
using belneVik.Header.Struct;
using belneVik.Plugins.Leaf.Interface;

namespace belneVik.Plugins.Leaf.Kernel;

class Proxy
{
    /// <summary>
    /// Identifies this instance in registrations and state events, and filters server-based
    /// requests.
    /// </summary>
    private readonly string proxyGuid = Guid.NewGuid().ToString("N");

    private Interop interop = new();
    private readonly IContainerProvider containerProvider;
    private readonly IConfigGenerator configGenerator;

    private StateEnum state;
    private ITunService tunService;
    private readonly IDnsManager dnsManager;
    private IEventBus<ProxyStateArgs> stateEventBus;
    private readonly ISystemReportLog systemReportLog;
    /// <summary>
    /// Together with cacheOldDns, this records how DNS was set before a connect, so that StopAsync
    /// can restore it.
    /// </summary>
    private bool isAutoGetDns = false;
    private string[] cacheOldDns = null;

    public Proxy(IContainerProvider containerProvider,
        IConfigGenerator configGenerator,
        ITunService tunService,
        IDnsManager dnsManager)
    {
        this.containerProvider = containerProvider;
        this.configGenerator = configGenerator;
        this.tunService = tunService;
        this.dnsManager = dnsManager;
        // The log may resolve to null, so every use checks for it first.
        this.systemReportLog = containerProvider.Resolve(typeof(ISystemReportLog), "") as ISystemReportLog;

    }

    /// <summary>
    /// All three types register under the same guid with OverrideProxy false. A missing bus leaves
    /// that step undone without error.
    /// </summary>
    public void Init()
    {
        if (containerProvider.Resolve(typeof(IEventBus<RegisterProxyArgs>), "") is IEventBus<RegisterProxyArgs> registerProxyBus)
        {
            registerProxyBus.Publish("VpnService",new RegisterProxyArgs()
            {
                ProxyType = "trojan",
                ProxyGuid = proxyGuid,
                OverrideProxy = false
            });
            registerProxyBus.Publish("VpnService", new RegisterProxyArgs()
            {
                ProxyType = "ss",
                ProxyGuid = proxyGuid,
                OverrideProxy = false
            });
            registerProxyBus.Publish("VpnService", new RegisterProxyArgs()
            {
                ProxyType = "outline",
                ProxyGuid = proxyGuid,
                OverrideProxy = false
            });
        }

        stateEventBus = containerProvider.Resolve(typeof(IEventBus<ProxyStateArgs>), "") as IEventBus<ProxyStateArgs>;

        if (containerProvider.Resolve(typeof(IEventBus<ProxyMessage<Server>>), "") is IEventBus<ProxyMessage<Server>> proxyBus)
        {
            proxyBus.Subscribe("ProxyRequest", ProxyMessageHandler);
        }
        if (containerProvider.Resolve(typeof(IEventBus<ProxyMessage<string>>), "") is IEventBus<ProxyMessage<string>> customConfigProxyBus)
        {
            customConfigProxyBus.Subscribe("ProxyRequest", CustomConfigProxyMessageHandler);
        }


    }

    /// <summary>
    /// Reacts to any ProxyRequest on this bus, whatever its guid. Being async void, it returns
    /// control to the publisher at its first await.
    /// </summary>
    private async void CustomConfigProxyMessageHandler(string channel, ProxyMessage<string> args)
    {
        if (channel == "ProxyRequest")
        {
            if (args.Message == "Start")
            {
                if (systemReportLog != null)
                    await systemReportLog.Log(LogLevelEnum.Information, "Receiving the start proxy by custom config event");
                await StartAsync(null, args.Args);
            }
            else if (args.Message == "Stop")
            {
                await StopAsync();
            }
        }
    }

    /// <summary>
    /// Only requests carrying this instance's guid are handled.
    /// </summary>
    private async void ProxyMessageHandler(string channel, ProxyMessage<Server> args)
    {
        if (channel == "ProxyRequest" && args.ProxyGuid == proxyGuid)
        {
            if (args.Message == "Start")
            {
                if (systemReportLog != null)
                    await systemReportLog.Log(LogLevelEnum.Information, "Receiving the start proxy event");
                await StartAsync(args.Args, string.Empty);
            }
            else if (args.Message == "Stop")
            {
                await StopAsync();
            }
        }
    }

    /// <summary>
    /// Any failure ends in DisConnected. A start while the core is already running only reports
    /// Connected and does not apply the new settings.
    /// </summary>
    private async Task StartAsync(Server? server, string? customConfig)
    {
        if (server == null && string.IsNullOrEmpty(customConfig))
        {
            if (systemReportLog != null)
                await systemReportLog.Log(LogLevelEnum.Information, "Failed to retrieve the configuration: both the server and custom configuration are null");
            StateChange(StateEnum.DisConnected);
            return;
        }

        if (interop.IsStarted())
        {
            StateChange(StateEnum.Connected);
            return;
        }

        StateChange(StateEnum.Connecting);

        // -1 means no port could be bound.
        var port = FreeTcpPort();
        if (port < 0)
        {
            if (systemReportLog != null)
                await systemReportLog.Log(LogLevelEnum.Information, "Getting free tcp port failed");
            StateChange(StateEnum.DisConnected);
            return;
        }

        var sock5ServerSetting = new ServerSettingBase
        {
            Host = IPAddress.Loopback.ToString(),
            Port = port
        };
        string configString;
        if (string.IsNullOrEmpty(customConfig))
        {
            // Given the first check, this branch always has a server.
            if (server == null)
            {
                StateChange(StateEnum.DisConnected);
                return;
            }

            configString = await configGenerator.GenerateClientConfigAsync(sock5ServerSetting, server);
        }
        else
        {
            configString = await configGenerator.GenerateClientCustomConfigAsync(sock5ServerSetting, customConfig);
        }

       
        // This returns at once; the native run blocks on a background task until shutdown or exit.
        interop.Start(configString);
        if (systemReportLog != null)
            await systemReportLog.Log(LogLevelEnum.Information, "Start the proxy");
        // After 50 ms, IsStarted being false means the core has already returned, for example by
        // rejecting the config.
        await Task.Delay(50);
        if (interop.IsStarted())
        {
            // Gives the core another 500 ms before the tunnel is pointed at its SOCKS port.
            await Task.Delay(500);
            var isTunStarted = await tunService.StartAsync(sock5ServerSetting);
            if (systemReportLog != null)
                await systemReportLog.Log(LogLevelEnum.Information, "Start the sock5 server");
            if (isTunStarted)
            {
                if (systemReportLog != null)
                    await systemReportLog.Log(LogLevelEnum.Information, "The proxy connection was successful");

                // save preset dns
             
                isAutoGetDns = !await dnsManager.IsManualDnsConfiguredAsync();
                // Manually configured DNS is cached so that StopAsync can put it back; automatic
                // DNS needs no cache.
                if (!isAutoGetDns)
                {
                    cacheOldDns = await dnsManager.GetCurrentDnsAsync();
                }
                // remote dns
                var dns = await configGenerator.ReadDnsAsync(configString);
                await dnsManager.SetDnsAsync(dns);
                await dnsManager.ReleaseDnsCacheAsync();
                StateChange(StateEnum.Connected);
                return;
            }
        }

        // Reached if the core exited early or the tunnel failed to start; a core still running
        // because only the tunnel failed is shut down.
        if (interop.IsStarted())
            await Task.Run(interop.Stop);
        StateChange(StateEnum.DisConnected);
    }

    private async Task StopAsync()
    {
        // With no core running, nothing is torn down and only DisConnected is reported.
        if (interop.IsStarted())
        {
            StateChange(StateEnum.Disconnecting);
            //Stop the proxy server
            await Task.Run(interop.Stop);
            await tunService.StopAsync();

            //Recover the dns default config
            if (isAutoGetDns)
            {
                isAutoGetDns = false;
                await dnsManager.ResetDnsToAutomaticAsync();
            }
            else
            {
                // Manual DNS with nothing cached falls back to automatic.
                if (cacheOldDns == null)
                {
                    await dnsManager.ResetDnsToAutomaticAsync();
                }
                else
                {
                    await dnsManager.SetDnsAsync(cacheOldDns);
                    cacheOldDns = null;
                }
            }
                                     
            await dnsManager.ReleaseDnsCacheAsync();
        }

        StateChange(StateEnum.DisConnected);
    }

    /// <summary>
    /// Publishes only on a real change, so repeated DisConnected calls raise one event. The log
    /// call is not awaited.
    /// </summary>
    private void StateChange(StateEnum state)
    {
        if (this.state != state)
        {
            this.systemReportLog?.Log(LogLevelEnum.Information,
                     "The Leaf proxy state is changing to a new state, " + state);
            this.state = state;
            if (stateEventBus != null)
            {
                stateEventBus.Publish(proxyGuid, new ProxyStateArgs
                {
                    State = state
                });
            }
           
        }
    }

    /// <summary>
    /// Binding port 0 lets the OS choose a free loopback port, which is then released for leaf to
    /// bind. Any exception gives -1.
    /// </summary>
    private static int FreeTcpPort()
    {
        try
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
        catch
        {
            // ignored
        }

        return -1;
    }
}
