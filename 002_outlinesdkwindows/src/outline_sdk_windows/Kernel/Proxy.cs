/*
 * Runs a local Outline proxy on a free loopback port and routes a tunnel through it, tracking a
 * lifecycle state. GetService registers the proxy under its own GUID, resolves the state bus and
 * subscribes to start and stop messages, ignoring those addressed to other GUIDs. StartAsync
 * builds the transport config, then starts the tunnel pointed at it; StopAsync undoes both. Each
 * state change is raised locally and, once GetService has run, published keyed by the GUID.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using belneVik.Header.Enum;
using belneVik.Header.Interface;
using belneVik.Header.Struct;
using outline_sdk_windows.Model;
using outline_sdk_windows.Service;
using rs = outline_sdk_windows.Resource.Strings;

namespace outline_sdk_windows.Kernel;

public sealed class Proxy
{
    private StateEnum _state = StateEnum.Stopped;
    private readonly ITunService _tunService;
    private IEventBus<ProxyStateArgs>? _eventBus;
    /// <summary>
    /// Fixed for the instance's lifetime, so it ties together the registration, the message filter
    /// and the published states.
    /// </summary>
    private readonly string _proxyGuid = Guid.NewGuid().ToString(rs.Format_D);
    private readonly object _startLock = new();

    public event Action<StateEnum>? StateChanged;
    
    public Proxy(ITunService tunService)
    {
        _tunService = tunService;
    }

    internal void GetService(IContainerProvider containerProvider)
    {
        if (containerProvider.Resolve(typeof(IEventBus<RegisterProxyArgs>), rs.General_String_All) is IEventBus<RegisterProxyArgs> ebRegisterProxy) 
            ebRegisterProxy.Publish(rs.EB_Start_RegisterProxy, new RegisterProxyArgs
            {
                ProxyType = rs.Proxy_Enum_Outline, ProxyGuid = _proxyGuid, OverrideProxy = true
            });
        
        _eventBus = containerProvider.Resolve(typeof(IEventBus<ProxyStateArgs>), rs.General_String_All) as IEventBus<ProxyStateArgs>;
        
        if (containerProvider.Resolve(typeof(IEventBus<ProxyMessage<Server>>), rs.General_String_All) is IEventBus<ProxyMessage<Server>> ebStartProxy) 
            ebStartProxy.Subscribe(rs.EB_Start_Proxy, OnEventBusHandle);
    }
    
    private void OnEventBusHandle(string iid, ProxyMessage<Server> args)
    {
        if (iid != rs.EB_Start_Proxy || args.ProxyGuid != _proxyGuid) return;

        // The work goes to the thread pool so the publisher is not blocked; any message other than
        // start is treated as stop.
        if (args.Message == rs.EB_Start_Proxy_Start) Task.Run(() => StartAsync(args.Args));
        else Task.Run(() => StopAsync());
    }
    
    public async Task StartAsync(Server server)
    {
        // Only Stopped or Failed may start, so a Failed proxy can be retried and a repeated start
        // while Starting, Running or Stopping is ignored. The check and the change share a lock,
        // so of two starts close together only one passes.
        lock (_startLock)
        {
            if (_state is not StateEnum.Stopped and not StateEnum.Failed) return;
        
            ChangeState(StateEnum.Starting);
        }

        var proxyPort = GetAvailablePort();
        // A negative port is GetAvailablePort's sign that no loopback port could be bound.
        if (proxyPort < 0)
        {
            ChangeState(StateEnum.Failed);
            return;
        }

        // A null or empty result counts as failure; the last argument is the first six characters
        // of a fresh GUID.
        if (string.IsNullOrEmpty(Outline.CreateTransportConfig(
                proxyPort,
                string.Concat(server.host , rs.General_String_Colon, server.port), 
                server.encrypt_method, 
                server.password,
                Guid.NewGuid().ToString("D")[..6]
            )))
        {
            ChangeState(StateEnum.Failed);
            return;
        }

        await Task.Delay(500);

        if (await _tunService.StartAsync(new ServerSettingBase
            {
                Host = IPAddress.Loopback.ToString(), Port = proxyPort
            }))
        {
            ChangeState(StateEnum.Running);
            return;
        }

        // The tunnel did not start, so the local proxy is stopped again, freeing its port.
        await Task.Run(Outline.StopService);
        ChangeState(StateEnum.Failed);
    }

    public async Task StopAsync()
    {
        // Only Running can stop, so a stop arriving while Starting is ignored rather than queued.
        if (_state is not StateEnum.Running) return;

        ChangeState(StateEnum.Stopping);

        // The local proxy is stopped before the tunnel that uses it.
        await Task.Run(Outline.StopService);

        await _tunService.StopAsync();

        ChangeState(StateEnum.Stopped);
    }
    
    private void ChangeState(StateEnum state)
    {
        // A repeated state raises nothing, so listeners see only real transitions.
        if (_state == state) return;
        _state = state;
        StateChanged?.Invoke(_state);

        _eventBus?.Publish(_proxyGuid, new ProxyStateArgs
        {
            State = state
        });
    }
    
    private static int GetAvailablePort()
    {
        try
        {
            // Port 0 lets the system choose a free port, and the listener is stopped at once to
            // release it for the proxy.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
        catch
        {
            // ignored
        }

        // Any failure to bind or read the endpoint ends here.
        return -1;
    }
    
    public StateEnum State => _state;
}
