/*
 * Drives proxy modules through a ProxyHost and checks the states the host publishes for each start
 * and stop. It also tests the SDK's module loader and each module's config text generation. Each
 * fixture loads one module file once per test class, registering its own tunnel and DNS services
 * in the container so tests can read the tunnel endpoint and DNS list. The helpers note how many
 * states exist before an action and return only the states added after it. Leaf and App test
 * classes share one collection, so xUnit does not run them side by side.
 */
using System.Reflection;
using System.Reflection.Emit;
using belneVik.Header.Enum;
using belneVik.Header.Interface;
using belneVik.Header.Struct;
using belneVik.SDK;
using belneVik.SDK.Extension;
using Host;
using HostStubs;
using static belneVik.Header.Enum.StateEnum;

namespace belneVik.Tests;

/// <summary>
/// A module loaded once for its test class, as the host example loads it: a module keeps its proxy
/// for the whole process.
/// </summary>
public abstract class ModuleFixture(string moduleFile) : IAsyncLifetime
{
    /// <summary>
    /// The same instances the host gets through the container, so tests see what the module did to
    /// the tunnel and DNS.
    /// </summary>
    public ConsoleTunService Tun { get; } = new();
    public MemoryDnsManager Dns { get; } = new();
    /// <summary>
    /// Stays null until InitializeAsync has loaded the module.
    /// </summary>
    public ProxyHost Host { get; private set; } = null!;

    /// <summary>
    /// While set, the host's tunnel refuses to start.
    /// </summary>
    public bool TunRefuses { get; set; }

    /// <summary>
    /// Wraps the fixture's tunnel so a test can make starts fail by flipping TunRefuses without
    /// reloading the module.
    /// </summary>
    private sealed class RefusableTun(ModuleFixture fixture) : ITunService
    {
        /// <summary>
        /// The &amp;&amp; short-circuits, so a refused start never reaches the inner tunnel and
        /// leaves its endpoint as it was.
        /// </summary>
        public async Task<bool> StartAsync(ServerSettingBase serverSetting) => !fixture.TunRefuses && await fixture.Tun.StartAsync(serverSetting);
        public Task StopAsync() => fixture.Tun.StopAsync();
    }

    public async Task InitializeAsync()
    {
        // The wrapper is registered in place of Tun itself, and the DNS manager is registered
        // directly.
        var registry = Entry.CreateContainerRegistry().RegisterInstance<ITunService>(new RefusableTun(this)).RegisterInstance<IDnsManager>(Dns);
        Host = await ProxyHost.LoadAsync(registry, registry.CreateContainerProvider(), Path.Combine(AppContext.BaseDirectory, moduleFile));
    }

    public Task DisposeAsync() => Task.CompletedTask;

    /// <summary>
    /// The states published while the action runs.
    /// </summary>
    public async Task<List<StateEnum>> StatesOf(Func<Task> action)
    {
        // The count is taken before the action, so with 4 states already published and 2 added,
        // Skip(4) returns just those 2.
        var mark = Host.States.Count;
        await action();
        // Copying under a lock on the list keeps the copy from overlapping states appended while
        // it is taken.
        lock (Host.States) return Host.States.Skip(mark).ToList();
    }

    /// <summary>
    /// The states published from a start until it settles, or until the time is up.
    /// </summary>
    public Task<List<StateEnum>> StatesOfStart(Action start, int timeoutMilliseconds = 10000) => StatesOf(async () =>
    {
        start();
        // The start call returns at once; waiting for the settled state is what bounds the states
        // collected.
        await Host.WaitSettledAsync(timeoutMilliseconds);
    });

    /// <summary>
    /// Starts the proxy through send; while it runs, a second start publishes nothing and leaves the
    /// tunnel as it was; then stops it.
    /// </summary>
    public async Task SecondStartChangesNothingAsync(Action<string> send, Action secondStart, StateEnum running, StateEnum stopped)
    {
        send("Start");
        // WaitSettledAsync returns the state the host settled in, which is compared with the
        // running state.
        Assert.Equal(running, await Host.WaitSettledAsync());
        // The endpoint object is kept so Assert.Same can show the second start did not set up the
        // tunnel again.
        var endpoint = Tun.Endpoint;
        // Only 300 ms are allowed because nothing is expected to happen.
        Assert.Empty(await StatesOfStart(secondStart, 300));
        Assert.Same(endpoint, Tun.Endpoint);
        send("Stop");
        Assert.Equal(stopped, await Host.WaitSettledAsync());
    }

    /// <summary>
    /// A start whose tunnel fails ends stopped with the core shut down, so the next start runs the
    /// tunnel again; a start sent as soon as a stop has settled runs it too.
    /// </summary>
    public async Task StartsAgainAfterAFailedTunnelAndAStopAsync(Action<string> send, StateEnum running, StateEnum stopped)
    {
        // With the tunnel refusing, the start must fall back to stopped rather than hang in a
        // running state.
        TunRefuses = true;
        send("Start");
        Assert.Equal(stopped, await Host.WaitSettledAsync());
        TunRefuses = false;
        // Three rounds in a row check that a start sent right after a stop has settled runs the
        // tunnel each time.
        for (var i = 0; i < 3; i++)
        {
            send("Start");
            Assert.Equal(running, await Host.WaitSettledAsync());
            Assert.NotNull(Tun.Endpoint);
            send("Stop");
            Assert.Equal(stopped, await Host.WaitSettledAsync());
        }
    }

    /// <summary>
    /// The states of a start and stop of the server; while the proxy runs, the tunnel points at
    /// its local SOCKS endpoint.
    /// </summary>
    public Task<List<StateEnum>> CycleAsync(Server server, Action? whileRunning = null) => StatesOf(async () =>
    {
        // RunCycleAsync hands each message to this callback and reports whether the cycle
        // succeeded.
        Assert.True(await Host.RunCycleAsync(message =>
        {
            if (message == "Stop")
            {
                // The check runs before Stop is sent, so it sees the tunnel while the proxy still
                // runs.
                Assert.Equal("127.0.0.1", Tun.Endpoint!.Host);
                whileRunning?.Invoke();
            }
            Host.Send(server, message);
        }));
        // Once the cycle is over, the tunnel must have been stopped and its endpoint cleared.
        Assert.Null(Tun.Endpoint);
    });
}

/// <summary>
/// Each fixture differs only in the module file it loads from the test output folder.
/// </summary>
public sealed class LeafModule() : ModuleFixture("belneVik.Plugins.Leaf.dll");
public sealed class AppModule() : ModuleFixture("App.dll");
public sealed class OutlineModule() : ModuleFixture("outline_sdk_windows.dll");

internal static class Servers
{
    /// <summary>
    /// With wsHost left null, the generated config is expected to fall back to the sni as its ws
    /// host.
    /// </summary>
    public static Server Trojan(string? wsHost = null) => new()
    {
        host = "trojan.example.com", port = 443, protocol = "trojan", password = "trojan-pass", sni = "cdn.example.com",
        ws = true, ws_path = "/ws", ws_host = wsHost
    };

    /// <summary>
    /// The ips list is what makes the generators use addresses in place of the host name.
    /// </summary>
    public static Server Ss() => new()
    {
        host = "ss.example.com", port = 8388, protocol = "ss", encrypt_method = "aes-256-gcm", password = "ss-pass",
        ips = ["203.0.113.10", "203.0.113.11"]
    };

    /// <summary>
    /// A null password is used to make an Outline start fail.
    /// </summary>
    public static Server Outline(string? password = "outline-pass") => new()
    {
        host = "outline.example.com", port = 9000, protocol = "outline", encrypt_method = "chacha20-ietf-poly1305", password = password
    };

    public static readonly ServerSettingBase Inbound = new() { Host = "127.0.0.1", Port = 1080 };

    /// <summary>
    /// A complete custom config whose dns-server list and single group Auto the rewrite tests
    /// expect to see routed.
    /// </summary>
    public const string LeafConfig = "[General]\nloglevel = info\ndns-server = 1.1.1.1, 9.9.9.9\n\n[Proxy]\nSS = ss, ss.example.com, 8388, encrypt-method=aes-256-gcm, password=p\n\n[Proxy Group]\nAuto = failover, SS\n\n[Rule]\nFINAL, Auto";
}

public class ModuleLoaderTests
{
    /// <summary>
    /// Records each hook in call order, so the test can check both count and sequence.
    /// </summary>
    private sealed class RecordingModule : IModuleInfo
    {
        public List<string> Calls { get; } = [];
        public Task OnRegisterAsync(IContainerRegistry containerRegistry) { Calls.Add("register"); return Task.CompletedTask; }
        public Task OnInitializeAsync(IContainerProvider containerProvider) { Calls.Add("initialize"); return Task.CompletedTask; }
        public Task OnUninitializedAsync(IContainerProvider containerProvider) { Calls.Add("uninitialize"); return Task.CompletedTask; }
    }

    [Fact]
    public async Task Loader_runs_each_hook_once_after_the_one_before_and_skips_files_that_are_no_modules()
    {
        // The folder mixes a .dll that is not an assembly, a file that is no .dll at all and an
        // assembly whose type cannot load.
        var folder = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(folder, "broken.dll"), "not an assembly");
        File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a module");
        // An assembly whose one type derives from a type of an assembly that is not there.
        var missing = new PersistedAssemblyBuilder(new AssemblyName("Missing"), typeof(object).Assembly).DefineDynamicModule("Missing").DefineType("Base", TypeAttributes.Public);
        // Only Unresolved is saved and Missing never is, so loading Derived fails to resolve its
        // base type.
        var unresolved = new PersistedAssemblyBuilder(new AssemblyName("Unresolved"), typeof(object).Assembly);
        unresolved.DefineDynamicModule("Unresolved").DefineType("Derived", TypeAttributes.Public, missing.CreateType()).CreateType();
        unresolved.Save(Path.Combine(folder, "unresolved.dll"));
        var registry = Entry.CreateContainerRegistry();
        var provider = registry.CreateContainerProvider();
        var loader = provider.Resolve<IModuleLoader>()!;
        var module = new RecordingModule();
        loader.AddFolder(folder);
        // The added file does not exist on disk.
        loader.AddFile(Path.Combine(folder, "missing.dll"));
        loader.AddModule(module);

        // Initialize is called before any registration, and every hook is repeated, so only the
        // first call of each hook in register, initialize, uninitialize order may take effect.
        await loader.InitializeAsync(provider);
        await loader.RegistryAsync(registry);
        await loader.RegistryAsync(registry);
        await loader.InitializeAsync(provider);
        await loader.InitializeAsync(provider);
        await loader.UninitializeAsync(provider);
        await loader.UninitializeAsync(provider);

        Assert.Equal(["register", "initialize", "uninitialize"], module.Calls);
        // A provider built later resolves the same loader, so the loader is held as one instance
        // in the registry.
        Assert.Same(loader, registry.CreateContainerProvider().Resolve<IModuleLoader>());
    }
}

/// <summary>
/// Sharing this collection with AppModuleTests keeps xUnit from running the two classes in
/// parallel.
/// </summary>
[Collection("leaf core")]
public class LeafModuleTests(LeafModule module) : IClassFixture<LeafModule>
{
    private readonly ProxyHost host = module.Host;

    [Fact]
    public async Task Trojan_server_connects_through_the_core_tun_and_dns_then_disconnects()
    {
        Assert.Equal([Connecting, Connected, Disconnecting, DisConnected],
            await module.CycleAsync(Servers.Trojan(), () => Assert.Equal(["8.8.8.8", "4.4.4.4"], module.Dns.Dns)));
        // After a stop from automatic DNS, the DNS is not left set by hand.
        Assert.False(module.Dns.IsManual);
    }

    [Fact]
    public async Task Custom_config_switches_to_its_dns_and_restores_a_manual_dns_on_stop()
    {
        // A manual DNS set before the start must come back once the custom config's own DNS has
        // been undone.
        await module.Dns.SetDnsAsync(["192.0.2.53"]);

        Assert.True(await host.RunCycleAsync(message =>
        {
            if (message == "Stop") Assert.Equal(["1.1.1.1", "9.9.9.9"], module.Dns.Dns);
            host.Send(Servers.LeafConfig, message);
        }));

        Assert.Equal(["192.0.2.53"], module.Dns.Dns);
        // Resetting keeps the manual DNS from leaking into later tests that use the same fixture.
        await module.Dns.ResetDnsToAutomaticAsync();
    }

    [Fact]
    public async Task Config_the_core_refuses_and_a_start_without_server_or_config_end_disconnected()
    {
        // A config with only a General section has no proxy, so the core refuses it after
        // Connecting.
        Assert.Equal([Connecting, DisConnected], await module.StatesOfStart(() => host.Send("[General]\nloglevel = info", "Start")));

        // An empty config is not even tried, so Connecting never appears within the short wait.
        Assert.DoesNotContain(Connecting, await module.StatesOfStart(() => host.Send(string.Empty, "Start"), 300));
        Assert.Null(module.Tun.Endpoint);
    }

    [Fact]
    public async Task Second_start_while_connected_changes_nothing()
    {
        await module.SecondStartChangesNothingAsync(message => host.Send(Servers.Trojan(), message),
            () => host.Send(Servers.Trojan(), "Start"), Connected, DisConnected);
    }

    [Fact]
    public async Task Starts_again_after_a_failed_tunnel_and_right_after_a_stop()
    {
        await module.StartsAgainAfterAFailedTunnelAndAStopAsync(message => host.Send(Servers.Trojan(), message), Connected, DisConnected);
    }

    private static readonly belneVik.Plugins.Leaf.Kernel.ConfigGenerator Generator = new();

    [Fact]
    public async Task Generated_config_for_trojan_with_websocket_falls_back_to_the_sni_as_ws_host()
    {
        var config = await Generator.GenerateClientConfigAsync(Servers.Inbound, Servers.Trojan());

        // ReplaceLineEndings turns the expected CRLF into the platform's newline, matching the
        // generator's output on any OS.
        Assert.Contains("socks-interface = 127.0.0.1\r\nsocks-port = 1080".ReplaceLineEndings(), config);
        // With no ws host given, the sni cdn.example.com is written as ws-host.
        Assert.Contains("proxy_0 = trojan, trojan.example.com, 443, password=trojan-pass, sni=cdn.example.com, ws=true, ws-path=/ws, ws-host=cdn.example.com", config);
        Assert.Contains("ws-host=edge.example.com", await Generator.GenerateClientConfigAsync(Servers.Inbound, Servers.Trojan("edge.example.com")));
    }

    [Fact]
    public async Task Generated_config_for_ss_with_ips_maps_them_to_a_host_tag()
    {
        // Two servers become proxy_0 and proxy_1, in the order given, joined in one random group.
        var config = await Generator.GenerateClientConfigAsync(Servers.Inbound, Servers.Ss(), Servers.Trojan());

        // The ips become a [Host] entry named host_0, and the ss proxy refers to host_0 instead of
        // ss.example.com.
        Assert.Contains("[Host]\r\nhost_0 = 203.0.113.10, 203.0.113.11".ReplaceLineEndings(), config);
        Assert.Contains("proxy_0 = ss, host_0, 8388, encrypt-method=aes-256-gcm, password=ss-pass", config);
        Assert.Contains("proxy_1 = trojan, trojan.example.com,", config);
        Assert.Contains("Random = random, proxy_0, proxy_1", config);
    }

    [Fact]
    public async Task Custom_config_rewrite_points_the_inbound_here_and_routes_its_dns_through_the_first_group()
    {
        // A socks-port = 9 line is inserted ahead of loglevel, and the head of the output must
        // hold only the rewrite's inbound lines and always-fake-ip before loglevel.
        var rewritten = await Generator.GenerateClientCustomConfigAsync(Servers.Inbound, Servers.LeafConfig.Replace("loglevel", "socks-port = 9\nloglevel"));
        Assert.Equal(["[General]", "socks-interface = 127.0.0.1", "socks-port = 1080", "always-fake-ip = *", "loglevel = info"], rewritten.Split(Environment.NewLine)[..5]);
        // Each dns-server address gets a /32 rule to the first group, Auto, placed ahead of the
        // config's own FINAL rule.
        Assert.Contains("[Rule]\nIP-CIDR, 1.1.1.1/32, Auto\nIP-CIDR, 9.9.9.9/32, Auto\nFINAL, Auto".ReplaceLineEndings(), rewritten);

        // A config with neither General nor Rule sections gets both added, with default loglevel
        // and DNS servers.
        var added = (await Generator.GenerateClientCustomConfigAsync(Servers.Inbound, "[Proxy]\nSS = ss, a, 1\n[Proxy Group]\nAuto = failover, SS")).Split(Environment.NewLine);
        Assert.Equal(["[General]", "loglevel = trace", "dns-server = 8.8.8.8, 4.4.4.4", "socks-interface = 127.0.0.1", "socks-port = 1080", "always-fake-ip = *", "[Proxy]"], added[..7]);
        // The last four lines are the added [Rule] header, one rule per default DNS server and a
        // final line naming the group.
        Assert.Equal(["[Rule]", "IP-CIDR, 8.8.8.8/32, Auto", "IP-CIDR, 4.4.4.4/32, Auto", "Auto"], added[^4..]);
    }
}

[Collection("leaf core")]
public class AppModuleTests(AppModule module) : IClassFixture<AppModule>
{
    private readonly ProxyHost host = module.Host;

    [Fact]
    public async Task Ss_server_connects_through_the_core_and_tun_then_stops()
    {
        // This module names its states Starting and Stopping where the Leaf module uses Connecting
        // and Disconnecting.
        Assert.Equal([Starting, Connected, Stopping, Stopped], await module.CycleAsync(Servers.Ss()));
    }

    [Fact]
    public async Task Config_the_core_refuses_stops_and_a_second_start_while_connected_changes_nothing()
    {
        Assert.Equal([Starting, Stopped], await module.StatesOfStart(() => host.Send("[General]\nloglevel = info", "Start")));

        // The proxy is started from the custom config, and the second start with an ss server must
        // not replace it.
        await module.SecondStartChangesNothingAsync(message => host.Send(Servers.LeafConfig, message),
            () => host.Send(Servers.Ss(), "Start"), Connected, Stopped);
    }

    [Fact]
    public async Task Starts_again_after_a_failed_tunnel_and_right_after_a_stop()
    {
        await module.StartsAgainAfterAFailedTunnelAndAStopAsync(message => host.Send(Servers.Ss(), message), Connected, Stopped);
    }

    private static readonly App.Proxy.LeafConfigBuilder Builder = new();

    [Fact]
    public async Task Built_config_uses_the_server_ips_in_place_of_its_host_and_the_sni_as_ws_host()
    {
        var ss = await Builder.SendSettings(Servers.Inbound, Servers.Ss());
        Assert.All(["203.0.113.10, 203.0.113.11", "8388", "aes-256-gcm", "ss-pass", "1080"], part => Assert.Contains(part, ss));
        // With ips present, the host name never appears in the built config.
        Assert.DoesNotContain("ss.example.com", ss);

        var trojan = await Builder.SendSettings(Servers.Inbound, Servers.Trojan());
        Assert.All(["trojan.example.com", "443", "trojan-pass", "/ws"], part => Assert.Contains(part, trojan));
        // Splitting on the text gives one more part than it has matches, so "a cdn b cdn c" gives
        // 3 parts and 2 matches: the sni and the ws host taken from it.
        Assert.Equal(2, trojan.Split("cdn.example.com").Length - 1);
        Assert.Contains("edge.example.com", await Builder.SendSettings(Servers.Inbound, Servers.Trojan("edge.example.com")));
    }

    [Fact]
    public async Task Custom_config_keeps_every_line_and_adds_the_inbound_once_where_the_general_section_ends()
    {
        var lines = (await Builder.SendSettings(Servers.Inbound, Servers.LeafConfig)).Split(Environment.NewLine).ToList();

        // The line ending in 1080 is the added port line; the line before it must be the
        // interface, and [Proxy] must follow.
        var port = lines.FindIndex(l => l.EndsWith("1080"));
        Assert.EndsWith("127.0.0.1", lines[port - 1]);
        Assert.Equal("[Proxy]", lines[port + 1]);
        // Removing the two added lines must leave the original config, with one empty last line
        // because the output ends in a newline.
        lines.RemoveRange(port - 1, 2);
        Assert.Equal(Servers.LeafConfig.Split('\n').Append(string.Empty), lines);
    }
}

/// <summary>
/// This class is in no shared collection, so xUnit may run it alongside the Leaf and App tests.
/// </summary>
public class OutlineModuleTests(OutlineModule module) : IClassFixture<OutlineModule>
{
    private readonly ProxyHost host = module.Host;

    [Fact]
    public async Task Outline_server_runs_through_the_local_transport_and_tun_then_stops()
    {
        Assert.Equal([Starting, Running, Stopping, Stopped], await module.CycleAsync(Servers.Outline()));
    }

    [Fact]
    public async Task Server_without_password_fails_and_the_failed_proxy_can_start_again()
    {
        // Without a password, the start fails before the tunnel is set up, as the null endpoint
        // shows.
        Assert.Equal([Starting, Failed], await module.StatesOfStart(() => host.Send(Servers.Outline(password: null), "Start")));
        Assert.Null(module.Tun.Endpoint);

        // A Failed proxy still takes the next full cycle.
        Assert.Equal([Starting, Running, Stopping, Stopped], await module.CycleAsync(Servers.Outline()));
    }
}
