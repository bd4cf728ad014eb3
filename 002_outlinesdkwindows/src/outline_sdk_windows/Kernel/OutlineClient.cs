/*
 * Implements IVpsKernel by starting a Shadowsocks tunnel over the local adapter and then sending a
 * request to OutlineService for it. Construction does the heavy work: TapAdapter detects or
 * installs the adapter and the service is started. A missing adapter therefore only surfaces
 * later, when StartAsync checks IsConfigured. StartAsync moves State through Processing to either
 * Processed or Stopped, and each change raises StateChanged.
 */
using belneVik.Header.Enum;
using belneVik.Header.Interface;
using belneVik.Header.Struct;
using belneVik.Header.Struct.ServerSetting;
using outline_sdk_windows.Service;
using Platform;
using Localization;

namespace outline_sdk_windows.Kernel
{
    public sealed class OutlineClient : IVpsKernel
    {
        public string Name => StringTable.CachedString103();

        private StateEnum _state;

        public StateEnum State
        {
            get => _state;
            set
            {
                // StateChanged fires only on an actual change, so setting Stopped twice in a row
                // raises it once.
                if (_state != value)
                {
                    _state = value;
                    StateChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler? StateChanged;

        private readonly ILogger _logger;
        private readonly IJsonConverter _jsonConverter;

        private readonly TapAdapter _tapHelper;
        private readonly OutlineService _outlineService;

        public OutlineClient(ILogger logger, IJsonConverter? jsonConverter) {
            _logger = logger;
            // The null fallback matters only when a caller passes null directly; the
            // single-argument constructor always supplies its own converter.
            _jsonConverter = jsonConverter ?? new JsonConverter();
            _tapHelper = new TapAdapter(logger);
            _outlineService = new OutlineService(logger);
            _outlineService.OnStart();
        }

        public OutlineClient(ILogger logger) : this(logger, new JsonConverter()) { }

        public async Task<bool> StartAsync(ServerSettingBase serverSetting) {
            // Any other setting type is rejected before State is touched, so no StateChanged event
            // is raised.
            if (serverSetting is not ShadowSocksServerSetting svs) return false;

            State = StateEnum.Processing;
            if (!_tapHelper.IsConfigured) {
                _logger.Log(LogLevelEnum.Error, StringTable.CachedString115());
                State = StateEnum.Stopped;
                return false;
            }

            // The adapter's DNS address is reused both in the tunnel settings and in the service
            // request below.
            var ipv4AddressStr = _tapHelper.DnsAddress.ToString();
            Dictionary<string, object> appSettings = new() {
                [StringTable.CachedString116()] = _tapHelper.LocalAddress.ToString(),
                [StringTable.CachedString117()] = ipv4AddressStr,
                [StringTable.CachedString118()] = _tapHelper.NetmaskAddress.ToString(),
                [StringTable.CachedString119()] = _tapHelper.InterfaceName,
                [StringTable.CachedString120()] = _tapHelper.GatewayAddress.ToString(),
                [StringTable.CachedString121()] = svs.Host,
                [StringTable.CachedString122()] = svs.Port,
                [StringTable.CachedString123()] = svs.Password,
                [StringTable.CachedString124()] = svs.EncryptMethod,
                [StringTable.CachedString125()] = svs.PreFix,
                [StringTable.CachedString126()] = StringTable.CachedString127().ToLower(),
                [StringTable.CachedString128()] = false,
                [StringTable.CachedString129()] = false,
                [StringTable.CachedString130()] = false
            };

            // Only the first StartAsync in the process launches the tunnel; afterwards RunTunnel
            // returns at once and these settings are not applied.
            TunnelHost.RunTunnel(_jsonConverter.Serialize(appSettings));
            // The fixed 500 ms pause is the only ordering between tunnel start and the service
            // request; no readiness is checked.
            await Task.Delay(500);

            _outlineService.A(new ServiceRequest() {
                A = StringTable.CachedString5(),
                ck = new Dictionary<string, string>() {
                    [StringTable.CachedString7()] = svs.Host,
                    [StringTable.CachedString8()] = StringTable.CachedString131(),
                    [StringTable.CachedString9()] = _tapHelper.InterfaceName,
                    [StringTable.CachedString10()] = ipv4AddressStr
                }
            });

            State = StateEnum.Processed;
            return true;
        }
        public Task StopAsync() {
            // Sends a request with an empty dictionary and sets Stopped without waiting for any
            // result, so the returned task is already complete.
            _outlineService.A(new ServiceRequest() {
                A = StringTable.CachedString6(),
                ck = new Dictionary<string, string>() { }
            });
            State = StateEnum.Stopped;
            return Task.CompletedTask;
        }
    }
}
