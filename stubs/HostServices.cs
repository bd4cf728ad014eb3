// Stand-ins for the host program's services that the modules and the SDK take from their host:
// the TUN device (ITunService), the system DNS settings (IDnsManager) and the report service
// (IReportService). Each prints what it is asked; the DNS settings are kept in memory.
using System.Collections.Concurrent;
using belneVik.Header.Interface;
using belneVik.Header.Struct;

namespace HostStubs;

public class ConsoleTunService : ITunService
{
    /// <summary>
    /// The SOCKS endpoint the tunnel was last started towards; null while stopped.
    /// </summary>
    public ServerSettingBase? Endpoint { get; private set; }

    public Task<bool> StartAsync(ServerSettingBase serverSetting)
    {
        Endpoint = serverSetting;
        Console.WriteLine($"[tun stand-in] tunnel to socks5 {serverSetting.Host}:{serverSetting.Port}");
        return Task.FromResult(true);
    }

    public Task StopAsync()
    {
        Endpoint = null;
        Console.WriteLine("[tun stand-in] tunnel stopped");
        return Task.CompletedTask;
    }
}

/// <summary>
/// Automatic DNS unless servers are given, which stand as a manual configuration.
/// </summary>
public class MemoryDnsManager(params string[] manualDns) : IDnsManager
{
    public string[] Dns { get; private set; } = manualDns;

    public bool IsManual { get; private set; } = manualDns.Length > 0;

    public Task<bool> IsManualDnsConfiguredAsync() => Task.FromResult(IsManual);

    public Task<string[]> GetCurrentDnsAsync() => Task.FromResult(Dns);

    public Task SetDnsAsync(string[] dns)
    {
        (Dns, IsManual) = (dns, true);
        Console.WriteLine($"[dns stand-in] dns set to {string.Join(", ", dns)}");
        return Task.CompletedTask;
    }

    public Task ReleaseDnsCacheAsync()
    {
        Console.WriteLine("[dns stand-in] dns cache released");
        return Task.CompletedTask;
    }

    public Task ResetDnsToAutomaticAsync()
    {
        (Dns, IsManual) = ([], false);
        Console.WriteLine("[dns stand-in] dns reset to automatic");
        return Task.CompletedTask;
    }
}

public class ConsoleReportService : IReportService
{
    public ConcurrentQueue<ReportParameter> Reports { get; } = new();

    public Task Report(ReportParameter parameter)
    {
        Reports.Enqueue(parameter);
        foreach (var e in parameter.Events)
            Console.WriteLine($"[report stand-in] client {parameter.ClientId}: source {e.Source} {e.Url} at {e.UtcTime}");
        return Task.CompletedTask;
    }
}
