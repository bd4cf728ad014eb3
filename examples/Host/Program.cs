// The host program's part: it creates the SDK's container, registers its own services (here the
// stand-ins from stubs/), and uses the SDK's services through it. Client data is kept in the
// current folder.
using belneVik.Header.Enum;
using belneVik.Header.Interface;
using belneVik.SDK;
using belneVik.SDK.Extension;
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
return 0;
