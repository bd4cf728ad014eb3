/*
 * Runs a local forwarder process and a tunnel service as one connection whose state is published
 * on an event bus. Initialize registers this manager under one GUID, then subscribes to two
 * message buses: outbound messages carry a Server and are filtered by that GUID, while inbound
 * messages carry a JSON string and are not. Connect messages pick a free loopback port, build a
 * forwarder config through the settings sender, start the forwarder, then start the tunnel against
 * that loopback endpoint. Disconnect messages stop the forwarder before the tunnel. Every state
 * change goes through SetState, which reports only actual transitions.
 */
using System.Net.NetworkInformation;
using belneVik.Header.Enum;
using belneVik.Header.Struct;
using belneVik.Header.Interface;
using System.Net;
using System.Net.Sockets;
using Localization;

namespace App.Proxy;

internal class ProxyManager
{
    #region Fields
    private readonly IContainerProvider _containerProvider;
    private readonly IServerSettingsSender _forwarderConfigBuilder;
    /// <summary>
    /// Identifies this manager on every bus: it goes into the registrations, is the event name for
    /// state publications, and filters outbound messages.
    /// </summary>
    private readonly string _proxyGuid = Guid.NewGuid().ToString(StringTable.GetString1());
    private StateEnum _state;

    private ITunService _tunService;

    private IEventBus<ProxyStateArgs>? _eventBus;

    private readonly ISystemReportLog? _systemReportLog;

    /// <summary>
    /// One runner is created per manager and reused across every connect and disconnect cycle.
    /// </summary>
    private LeafRunner _forwarderProxy = new();
    #endregion

    public ProxyManager(
        IContainerProvider tunContainerProvider, 
        IServerSettingsSender forwarderConfigBuilder, 
        ITunService tunService
        ){
        _containerProvider = tunContainerProvider;
        _forwarderConfigBuilder = forwarderConfigBuilder;
        _tunService = tunService;
        // Resolved once here; the `as` cast leaves it null if nothing matching is registered,
        // which is why every log call is guarded.
        _systemReportLog = tunContainerProvider.Resolve(typeof(ISystemReportLog), StringTable.GetString0()) as ISystemReportLog;
    }

    public void Initialize(){
        // All three registrations share the same GUID and differ only in ProxyType. If the bus is
        // missing, registration is skipped and initialization continues.
        var bus_registration = _containerProvider.Resolve(typeof(IEventBus<RegisterProxyArgs>), StringTable.GetString0()) as IEventBus<RegisterProxyArgs>;
        if(bus_registration is not null){
            bus_registration.Publish(StringTable.GetString2(), new(){ProxyType = StringTable.GetString3(), ProxyGuid = _proxyGuid, OverrideProxy = false});
            bus_registration.Publish(StringTable.GetString2(), new(){ProxyType = StringTable.GetString4(), ProxyGuid = _proxyGuid, OverrideProxy = false});
            bus_registration.Publish(StringTable.GetString2(), new(){ProxyType = StringTable.GetString5(), ProxyGuid = _proxyGuid, OverrideProxy = false});
        }
        
        // A null bus makes SetState update `_state` without publishing. No message reaches this
        // class until the subscriptions below are made here.
        _eventBus = _containerProvider.Resolve(typeof(IEventBus<ProxyStateArgs>), StringTable.GetString0()) as IEventBus<ProxyStateArgs>;
        if(_containerProvider.Resolve(typeof(IEventBus<ProxyMessage<Server>>), StringTable.GetString0()) is IEventBus<ProxyMessage<Server>> outboundMessageBus){
            outboundMessageBus.Subscribe(StringTable.GetString6(), OutboundMessage_Handle);
        }

        if(_containerProvider.Resolve(typeof(IEventBus<ProxyMessage<string>>), StringTable.GetString0()) is IEventBus<ProxyMessage<string>> inboundMessageBus){
            inboundMessageBus.Subscribe(StringTable.GetString6(), Message_Handle);
        }
    }

    /// <summary>
    /// The inbound path passes no Server, so Message_Connect relies entirely on `args.Args` as the
    /// inner config JSON.
    /// </summary>
    private async void Message_Handle(string name, ProxyMessage<string> args){
        if(name != StringTable.GetString6())
            return;

        if(args.Message == StringTable.GetString35()){
            if(_systemReportLog is not null){
                await _systemReportLog.Log(LogLevelEnum.Info, StringTable.GetString36());
            }
            await Message_Connect(null, args.Args);
        }else if(args.Message == StringTable.GetString37()){
            await Message_Disconnect();
        }
    }

    private async void OutboundMessage_Handle(string name, ProxyMessage<Server> args){
        // Outbound messages meant for another manager's GUID are ignored.
        if(name != StringTable.GetString6() || args.ProxyGuid != _proxyGuid)
            return;

        if(args.Message == StringTable.GetString35()){
            if(_systemReportLog is not null){
                await _systemReportLog.Log(LogLevelEnum.Info, StringTable.GetString38());
            }
            await Message_Connect(args.Args);
        }else if(args.Message == StringTable.GetString37()){
            await Message_Disconnect();
        }
    }

    private async Task Message_Connect(Server? server, string innerConfigJson = ""){
        // Either a Server or a non-empty JSON config is needed; with neither, the state goes to
        // Stopped.
        if(server is null && string.IsNullOrEmpty(innerConfigJson)){
             if(_systemReportLog is not null){
                await _systemReportLog.Log(LogLevelEnum.Info, StringTable.GetString39());
            }
            SetState(StateEnum.Stopped);
            return;
        }

        // An already running forwarder only reports Connected; no new config is built.
        if(_forwarderProxy.IsRunning()){
            SetState(StateEnum.Connected);
            return;
        }
        
        SetState(StateEnum.Starting);
        
        // A result of -1 means no port could be bound, and connecting stops there.
        int portAvailability = GetAvailablePort();
        if(portAvailability < 0){
            if(_systemReportLog is not null){
                await _systemReportLog.Log(LogLevelEnum.Info, StringTable.GetString40());
            }
            SetState(StateEnum.Stopped);
            return;
        }
        
        // The tunnel is later started with this same loopback endpoint, so the forwarder config
        // and the tunnel agree on the port.
        ServerSettingBase innerConfig = new ServerSettingBase(){
            Host = IPAddress.Loopback.ToString(),
            Port = portAvailability
        };

        string config;
        // A non-empty JSON string takes priority over the Server when both are given.
        if(string.IsNullOrEmpty(innerConfigJson)){
            if(server is null){
                SetState(StateEnum.Stopped);
                return;
            }
            config = await _forwarderConfigBuilder.SendSettings(innerConfig, new[]{server});
        }else{
            config = await _forwarderConfigBuilder.SendSettings(innerConfig, innerConfigJson);
        }

        _forwarderProxy.Start(config);
        
        if(_systemReportLog is not null){
            await _systemReportLog.Log(LogLevelEnum.Info, StringTable.GetString41());
        }
        
        // If the forwarder exits within this short wait, the state falls to Stopped and the tunnel
        // is never started.
        await Task.Delay(50);

        if(_forwarderProxy.IsRunning()){
            // The tunnel starts only after this further pause, and only while the forwarder is
            // still running.
            await Task.Delay(500);
            bool result = await _tunService.StartAsync(innerConfig);
            
            if(_systemReportLog is not null){
                await _systemReportLog.Log(LogLevelEnum.Info, StringTable.GetString42());
            }

            if(result){
                if(_systemReportLog is not null){
                    await _systemReportLog.Log(LogLevelEnum.Info, StringTable.GetString43());
                }
                SetState(StateEnum.Connected);
            }else{
                // The tunnel did not start, so the forwarder is shut down again before Stopped.
                await Task.Run(_forwarderProxy.Stop);
                SetState(StateEnum.Stopped);
            }
            
        }else{
            SetState(StateEnum.Stopped);
        }
        
    }
    
    /// <summary>
    /// When the forwarder is not running, the tunnel is not stopped and only Stopped is set.
    /// </summary>
    private async Task Message_Disconnect(){
        if(_forwarderProxy.IsRunning()){
            SetState(StateEnum.Stopping);
            // The blocking Stop runs on the thread pool, and it completes before the tunnel is
            // stopped.
            await Task.Run(_forwarderProxy.Stop);
            await _tunService.StopAsync();
        }
        
        SetState(StateEnum.Stopped);
    }

    private void SetState(StateEnum stateEnum){
        // Repeated calls with the current state do nothing; for example, Disconnect while already
        // Stopped logs and publishes nothing.
        if(_state != stateEnum){
            if(_systemReportLog is not null){
                _systemReportLog.Log(LogLevelEnum.Info, StringTable.GetString7() + stateEnum.ToString());
            }
            _state = stateEnum;
            
            if(_eventBus is not null)
                _eventBus.Publish(_proxyGuid, new(){State = stateEnum});
        }
    }

    /// <summary>
    /// Binding to port 0 makes the OS assign a free ephemeral port on loopback. The port is read
    /// from the listener's endpoint, and the listener is closed so the forwarder can bind it.
    /// </summary>
    private static int GetAvailablePort()
    {
        try{
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }catch{}
        return -1;
    }
}
