using System.Threading.Channels;
using belneVik.Header.Enum;
using belneVik.Header.Interface;
using belneVik.Header.Struct;
using belneVik.SDK.Extension;

namespace Host;

/// <summary>
/// The host's part for a proxy module: it loads the module through the SDK's module loader, learns
/// each protocol's proxy guid on "VpnService", and starts and stops the proxy on "ProxyRequest".
/// </summary>
public sealed class ProxyHost
{
    private const string VpnService = "VpnService";
    private const string ProxyRequest = "ProxyRequest";

    private readonly Dictionary<string, string> proxies = [];
    private readonly Channel<StateEnum> states = Channel.CreateUnbounded<StateEnum>();

    private ProxyHost(IContainerProvider provider) => Provider = provider;

    /// <summary>
    /// The provider built again after the modules registered their services.
    /// </summary>
    public IContainerProvider Provider { get; }

    /// <summary>
    /// Every state the proxy published, in order.
    /// </summary>
    public List<StateEnum> States { get; } = [];

    public static async Task<ProxyHost> LoadAsync(IContainerRegistry registry, IContainerProvider provider, string moduleFile)
    {
        var loader = provider.Resolve<IModuleLoader>()!;
        loader.AddFile(moduleFile);
        await loader.RegistryAsync(registry);

        var host = new ProxyHost(registry.CreateContainerProvider());
        host.Provider.Resolve<IEventBus<RegisterProxyArgs>>()!.Subscribe(VpnService, host.OnRegisterProxy);
        host.Provider.Resolve<IEventBus<ProxyStateArgs>>()!.Subscribe(string.Empty, host.OnProxyState);
        await loader.InitializeAsync(host.Provider);
        return host;
    }

    /// <summary>
    /// The guid of the proxy registered for the protocol, if any.
    /// </summary>
    public string? ProxyFor(string protocol) => proxies.GetValueOrDefault(protocol);

    public void Send(Server server, string message) =>
        Provider.Resolve<IEventBus<ProxyMessage<Server>>>()!.Publish(ProxyRequest,
            new ProxyMessage<Server> { ProxyGuid = ProxyFor(server.protocol) ?? string.Empty, Message = message, Args = server });

    public void Send(string config, string message) =>
        Provider.Resolve<IEventBus<ProxyMessage<string>>>()!.Publish(ProxyRequest,
            new ProxyMessage<string> { Message = message, Args = config });

    /// <summary>
    /// Starts the proxy, waits for it to run or fail, then stops it and waits for it to stop; true
    /// when the whole cycle completed.
    /// </summary>
    public async Task<bool> RunCycleAsync(Action<string> send)
    {
        send("Start");
        if (await WaitSettledAsync() is not (StateEnum.Running or StateEnum.Connected)) return false;
        send("Stop");
        return await WaitSettledAsync() is StateEnum.Stopped or StateEnum.DisConnected;
    }

    /// <summary>
    /// The next state that ends a step (running, stopped or failed), or null when none comes in
    /// time.
    /// </summary>
    public async Task<StateEnum?> WaitSettledAsync(int timeoutMilliseconds = 10000)
    {
        using var timeout = new CancellationTokenSource(timeoutMilliseconds);
        try
        {
            while (true)
            {
                var state = await states.Reader.ReadAsync(timeout.Token);
                if (state is StateEnum.Running or StateEnum.Connected or StateEnum.Stopped or StateEnum.Failed or StateEnum.DisConnected)
                    return state;
            }
        }
        catch (OperationCanceledException)
        {
            return null;
        }
    }

    private void OnRegisterProxy(string name, RegisterProxyArgs args)
    {
        if (name != VpnService) return;
        // A proxy that asks to override takes the protocol; otherwise the first one keeps it.
        if (args.OverrideProxy || !proxies.ContainsKey(args.ProxyType)) proxies[args.ProxyType] = args.ProxyGuid;
    }

    private void OnProxyState(string proxyGuid, ProxyStateArgs args)
    {
        Console.WriteLine($"state: {args.State}");
        lock (States) States.Add(args.State);
        states.Writer.TryWrite(args.State);
    }
}
