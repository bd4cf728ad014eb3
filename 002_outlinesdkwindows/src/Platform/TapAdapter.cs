/*
 * Finds a network adapter by its description, or tries to create one through external commands,
 * and exposes its name plus fixed addresses for tunnel configuration. The constructor runs
 * detection synchronously, so once it returns, IsConfigured and InterfaceName hold the final
 * result and nothing later re-checks the adapter. Setup and renaming go through RunCommand, which
 * launches a process and collects its output. It reports success only on a clean exit with an
 * empty error stream.
 */
using belneVik.Header.Enum;
using belneVik.Header.Interface;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using Localization;

namespace Platform
{
    internal class TapAdapter
    {
        private const string NetshCommand = "netsh";
        private const string AdapterName = "belnevik-tap0";
        private const string ComponentId = "tap0901";
        private const string TapDescription = "TAP-Windows Adapter V9";
        private readonly ILogger _logger;

        public string InterfaceName { get; private set; } = string.Empty;

        /// <summary>
        /// Address properties are parsed in initializers, which run before the constructor body; a
        /// malformed table value makes IPAddress.Parse throw and the constructor fail.
        /// </summary>
        public IPAddress LocalAddress { get; private set; } = IPAddress.Parse(StringTable.CachedString105());
        public IPAddress NetmaskAddress { get; private set; } = IPAddress.Parse(StringTable.CachedString106());
        public IPAddress DnsAddress { get; private set; } = IPAddress.Parse(StringTable.CachedString107());

        private readonly IPAddress _gatewayAddress = IPAddress.Parse(StringTable.CachedString104());

        public IPAddress GatewayAddress => _gatewayAddress;

        /// <summary>
        /// Stays false unless detection finds or creates the adapter; callers must check it before
        /// relying on InterfaceName, which is otherwise empty.
        /// </summary>
        public bool IsConfigured { get; private set; } = false;
        public TapAdapter(ILogger logger)
        {
            _logger = logger;
            DetectAdapter();
        }
        private void DetectAdapter()
        {
            // Takes the first interface whose description matches exactly; if several match, the
            // rest are ignored.
            var adapter = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.Description == StringTable.CachedString132())
                .FirstOrDefault();
            if (adapter == default) {
                adapter = InstallAdapter();
                if (adapter == default) {
                    return;
                }
            }
            InterfaceName = adapter.Name;
            IsConfigured = true;
        }
        /// <summary>
        /// Runs a setup command and, only if it succeeds, looks again for an adapter with the
        /// expected description. It then runs a second command built from that adapter's current
        /// name and table values, and searches for the interface by a fixed name. Returns null when
        /// the setup command fails, no adapter appears, or no interface carries the final name.
        /// </summary>
        private NetworkInterface? InstallAdapter()
        {
            var isDependencyExist = RunCommand(
                StringTable.CachedString108(),
                StringTable.CachedString109());
            if (isDependencyExist) {
                var isTapExist = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.Description == StringTable.CachedString132())
                    .FirstOrDefault();
                if (isTapExist != default) {
                    RunCommand(
                        StringTable.CachedString49(),
                        $"{StringTable.CachedString110()}{isTapExist.Name}{StringTable.CachedString111()}{StringTable.CachedString112()}{StringTable.CachedString36()}");
                    // The lookup is by name rather than description, so it succeeds only if the
                    // preceding command left the interface under that exact name; the second
                    // command's own result is not checked.
                    return NetworkInterface.GetAllNetworkInterfaces()
                        .Where(n => n.Name == StringTable.CachedString112())
                        .FirstOrDefault();
                }
            }
            return default;
        }
        private bool UninstallAdapter()
        {
            return RunCommand(
                StringTable.CachedString108(),
                StringTable.CachedString113());
        }
        private bool RunCommand(string fileName, string arguments = "")
        {
            _logger.Log(LogLevelEnum.Debug, StringTable.CachedString63() + fileName + StringTable.CachedString47() + arguments);
            ProcessStartInfo psi = new(fileName)
            {
                Arguments = arguments,
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            };

            using var process = new Process
            {
                StartInfo = psi
            };

            var outputBuilder = new System.Text.StringBuilder();
            var errorBuilder = new System.Text.StringBuilder();
            process.OutputDataReceived += (sender, args) => {
                if (args == default || string.IsNullOrWhiteSpace(args.Data)) return;
                outputBuilder.Append(args.Data);
                _logger.Log(LogLevelEnum.Debug, $"{StringTable.CachedString63()}{fileName}{StringTable.CachedString47()}{arguments}{StringTable.CachedString133()}{args.Data}");
            };
            process.ErrorDataReceived += (sender, args) => {
                if (args == default || string.IsNullOrWhiteSpace(args.Data)) return;
                errorBuilder.Append(args.Data);
                _logger.Log(LogLevelEnum.Debug, $"{StringTable.CachedString63()}{fileName}{StringTable.CachedString47()}{arguments}{StringTable.CachedString133()}{args.Data}");
            };
            process.StartInfo = psi;
            
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            
            // The parameterless WaitForExit also waits for the asynchronous output handlers to
            // finish, so both builders are complete before they are inspected.
            process.WaitForExit();

            // A zero exit code still counts as failure if any non-blank line reached standard
            // error.
            if (process.ExitCode != 0 || errorBuilder.ToString().Length > 0) {
                _logger.Log(LogLevelEnum.Error, $"{StringTable.CachedString64()}{process.ExitCode}{StringTable.CachedString114()}{outputBuilder}{StringTable.CachedString66()}{errorBuilder}{StringTable.CachedString41()}");
                return false;
            }
            return true;
        }
    }
}
