// The host program's part: it creates the SDK's container, registers its own services (here the
// stand-ins from stubs/), and uses the SDK's services through it. Client data is kept in the
// current folder. Given a module file and an input, it then loads the module and runs its proxy
// through a start and a stop: the input is a server in JSON (a .json file) or a Leaf config.
// Usage: Host [<module file> <server .json or Leaf config>]
using belneVik.Header.Enum;
using belneVik.Header.Interface;
using belneVik.Header.Struct;
using belneVik.SDK;
using belneVik.SDK.Extension;
using Host;
using HostStubs;

var report = new ConsoleReportService();
var registry = Entry.CreateContainerRegistry()
    .RegisterInstance<ITunService>(new ConsoleTunService())
    .RegisterInstance<IDnsManager>(new MemoryDnsManager())
    .RegisterInstance<IReportService>(report);
var provider = registry.CreateContainerProvider();

var clientInfo = provider.Resolve<IClientInfo>()!;
Console.WriteLine($"client id: {clientInfo.ClientGuid}");
Console.WriteLine($"network available: {provider.Resolve<INetwork>()!.IsNetworkAvailable}");

var login = provider.Resolve<ILoginService>()!;
login.AccountStateChanged += (_, e) => Console.WriteLine($"account {e.Action}: {e.Account}, success {e.IsSuccess}");
await login.Login("user@example.com", "password");
await login.Logout();

// The source is reported in the background; the report stand-in prints it.
provider.Resolve<IEventSource>()!.AddSource(EventTypeEnum.WebNavigate, "https://example.com/");
SpinWait.SpinUntil(() => !report.Reports.IsEmpty, TimeSpan.FromSeconds(5));
if (args.Length < 2) return 0;

var host = await ProxyHost.LoadAsync(registry, provider, args[0]);
var input = File.ReadAllText(args[1]);
if (!args[1].EndsWith(".json", StringComparison.OrdinalIgnoreCase))
    return await host.RunCycleAsync(message => host.Send(input, message)) ? 0 : 1;

var server = host.Provider.Resolve<IJsonConverter>()!.Deserialize<Server>(input)!;
if (host.ProxyFor(server.protocol) is null)
{
    Console.WriteLine($"no proxy registered for {server.protocol}");
    return 1;
}
return await host.RunCycleAsync(message => host.Send(server, message)) ? 0 : 1;
