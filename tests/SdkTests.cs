/*
 * Tests the SDK's services as resolved from a fresh container built by Entry. They cover the API
 * key, logging, account events, persisted client info, event reporting, the network monitor and
 * its debounce, and the directory server config. Each test gets a new temporary current folder,
 * because the default persistence writes relative to it. Containers built in the same folder share
 * that persisted data.
 */
using System.Net.NetworkInformation;
using System.Reflection;
using belneVik.Header.Enum;
using belneVik.Header.Interface;
using belneVik.Header.Struct;
using belneVik.SDK;
using belneVik.SDK.Extension;
using belneVik.SDK.Model;
using HostStubs;

namespace belneVik.Tests;

/// <summary>
/// The SDK's services through its container, as a caller gets it. The default persistence keeps its
/// files in the current folder, so each test runs in a folder of its own, and the tests that need
/// one stay in this class, which runs them one at a time.
/// </summary>
public class SdkTests
{
    /// <summary>
    /// xUnit constructs the class once per test, so each test gets its own current folder.
    /// </summary>
    public SdkTests() => Environment.CurrentDirectory = Directory.CreateTempSubdirectory().FullName;

    /// <summary>
    /// A given report service is registered before the provider is built, so services resolving
    /// IReportService get it.
    /// </summary>
    private static IContainerProvider NewProvider(IReportService? report = null)
    {
        var registry = Entry.CreateContainerRegistry();
        if (report is not null) registry.RegisterInstance(report);
        return registry.CreateContainerProvider();
    }

    /// <summary>
    /// Returns the live list, so events raised after subscribing show up in it in order.
    /// </summary>
    private static List<AccountEventArgs> Record(Action<EventHandler<AccountEventArgs>> subscribe)
    {
        var events = new List<AccountEventArgs>();
        subscribe((_, e) => events.Add(e));
        return events;
    }

    [Fact]
    public void Api_key_comes_from_the_given_key_else_from_persistence()
    {
        // A key passed to the registry wins over anything persisted.
        Assert.Equal("given", Entry.CreateContainerRegistry("given").CreateContainerProvider().Resolve<IApiKeyProvider>()!.GetApiKey());

        var provider = NewProvider();
        // Without a given key, the value saved under "ApiKey" is used, the same name the
        // DataProtector command writes to.
        provider.Resolve<IDataPersistence>()!.Save("ApiKey", "stored");
        Assert.Equal("stored", provider.Resolve<IApiKeyProvider>()!.GetApiKey());
    }

    [Fact]
    public void Resolve_in_a_scope_never_registered_gives_null()
    {
        var provider = NewProvider();

        Assert.IsType<ConsoleLogger>(provider.Resolve<ILogger>());
        // A named lookup with a name never registered returns null rather than throwing.
        Assert.Null(provider.Resolve(typeof(ILogger), "unregistered"));
    }

    [Fact]
    public void Console_logger_writes_level_and_message()
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            NewProvider().Resolve<ILogger>()!.Log(LogLevelEnum.Warn, "disk almost full");
        }
        finally
        {
            // Restoring in finally keeps later output from going into this writer if logging
            // throws.
            Console.SetOut(console);
        }

        // Expects a bracketed date and time, then the level in brackets, then the message.
        Assert.Matches(@"\[\d{4}-\d\d-\d\d [\d:.]+\]\[Warn\]disk almost full", output.ToString());
    }

    [Fact]
    public async Task Login_and_logout_raise_their_events_with_the_account()
    {
        var login = NewProvider().Resolve<ILoginService>()!;
        var events = Record(h => login.AccountStateChanged += h);

        // Logging out while not logged in raises no event.
        await login.Logout();
        Assert.Empty(events);

        await login.Login("ann@example.com", "pw");
        Assert.True(login.IsLogined);
        await login.Logout();

        Assert.Equal([(true, "ann@example.com", AccountActionEnum.Login), (true, "ann@example.com", AccountActionEnum.Logout)],
            events.Select(e => (e.IsSuccess, e.Account, e.Action)));
        Assert.False(login.IsLogined);
        Assert.Equal(string.Empty, login.CurrentAccount);
    }

    [Fact]
    public async Task Reset_and_forget_password_flows_report_each_step()
    {
        var login = NewProvider().Resolve<ILoginService>()!;
        var events = Record(h => login.AccountStateChanged += h);

        await login.ResetPassword("ann");
        await login.VerificationResetPasswordCode("ann", "123456", "new");
        await login.ResendResetPasswordCode("ann");
        // Each of the six calls raises one event, in call order, and all succeed for the account
        // passed.
        await login.ForgetPassword("ann");
        await login.VerificationForgetPasswordCode("ann", "123456", "new");
        await login.ResendForgetPasswordCode("ann");

        Assert.Equal([AccountActionEnum.ResetPassword, AccountActionEnum.VerificationResetPasswordCode, AccountActionEnum.ResendResetPasswordCode,
            AccountActionEnum.ForgetPassword, AccountActionEnum.VerificationForgetPasswordCode, AccountActionEnum.ResendForgetPasswordCode],
            events.Select(e => e.Action));
        Assert.All(events, e => Assert.Equal((true, "ann"), (e.IsSuccess, e.Account)));
    }

    [Fact]
    public async Task Sign_up_then_verify_and_resend_succeed_for_the_account()
    {
        var signUp = NewProvider().Resolve<ISignUpService>()!;
        var events = Record(h => signUp.AccountStateChanged += h);

        await signUp.SignUp("bob@example.com", "pw");
        // The verify and resend calls take no account, yet report the one given to SignUp.
        await signUp.VerificationSignUpCode("123456");
        await signUp.ResendVerificationCode();

        Assert.Equal([(true, "bob@example.com", AccountActionEnum.SendVerificationCode), (true, "bob@example.com", AccountActionEnum.SignUpAccount),
            (true, "bob@example.com", AccountActionEnum.ResendVerificationCode)], events.Select(e => (e.IsSuccess, e.Account, e.Action)));
    }

    [Fact]
    public async Task Verify_and_resend_without_a_sign_up_fail()
    {
        var signUp = NewProvider().Resolve<ISignUpService>()!;
        var events = Record(h => signUp.AccountStateChanged += h);

        // With no prior sign-up, both calls fail with an empty account.
        await signUp.VerificationSignUpCode("123456");
        await signUp.ResendVerificationCode();

        Assert.Equal([(false, "", AccountActionEnum.SignUpAccount), (false, "", AccountActionEnum.ResendVerificationCode)],
            events.Select(e => (e.IsSuccess, e.Account, e.Action)));
    }

    [Fact]
    public void Client_info_is_kept_across_containers_in_the_same_folder()
    {
        var first = NewProvider();
        var info = first.Resolve<IClientInfo>()!;
        info.SetData("settings");
        info.UpdateFavoriteCategories("news", 3);
        // Updates add up per category: news 3 + 2 = 5, while sports stays at -1.
        info.UpdateFavoriteCategories("news", 2);
        info.UpdateFavoriteCategories("sports", -1);

        // Favourites are cached until the persistence executes its cache.
        var beforeExecute = NewProvider().Resolve<IClientInfo>()!;
        // Guid and data are already visible to a new container, while favourites are not yet.
        Assert.Equal(info.ClientGuid, beforeExecute.ClientGuid);
        Assert.Equal("settings", beforeExecute.Data);
        Assert.Empty(beforeExecute.FavoriteCategories);

        // Running the cache writes the favourites, so the container built next reads them.
        first.Resolve<IDataPersistence>()!.ExecuteCache();
        var second = NewProvider();
        var favourites = second.Resolve<IClientInfo>()!.FavoriteCategories;
        Assert.Equal(new Dictionary<string, int> { ["news"] = 5, ["sports"] = -1 }, favourites);
        // The rate adds each listed category's score: 5 + 5 + (-1), and 0 for unknown, gives 9.
        Assert.Equal(9, second.Resolve<ICategoriesRater>()!.GetRate(favourites, ["news", "news", "sports", "unknown"]));
        Assert.Equal(typeof(Entry).Assembly.GetName().Version, info.SdkVersion);
    }

    [Fact]
    public void Web_navigation_source_reaches_the_report_service_with_the_client_id()
    {
        var report = new ConsoleReportService();
        var provider = NewProvider(report);
        var source = provider.Resolve<IEventSource>()!;

        // The first call passes an int rather than a URL, and only the string one is expected to
        // reach the report.
        source.AddSource(EventTypeEnum.WebNavigate, 42);
        source.AddSource(EventTypeEnum.WebNavigate, "https://example.com/");

        // Reports arrive on another thread, so the test polls for up to five seconds.
        Assert.True(SpinWait.SpinUntil(() => !report.Reports.IsEmpty, TimeSpan.FromSeconds(5)));
        var sent = Assert.Single(report.Reports);
        Assert.Equal(provider.Resolve<IClientInfo>()!.ClientGuid, sent.ClientId);
        var navigation = Assert.Single(sent.Events);
        Assert.Equal(("https://example.com/", (int)EventSourceTypeEnum.AppOpen), (navigation.Url, navigation.Source));
    }

    [Fact]
    public void Network_reports_availability_and_one_event_after_a_burst_of_changes()
    {
        var network = NewProvider().Resolve<INetwork>()!;
        // Availability is recomputed here by the same rule: any non-loopback interface that is Up
        // or Unknown.
        var expected = NetworkInterface.GetAllNetworkInterfaces().Any(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback
            && n.OperationalStatus is OperationalStatus.Up or OperationalStatus.Unknown);
        Assert.Equal(expected, network.IsNetworkAvailable);

        var events = new List<NetworkEventArgs>();
        network.NetworkAvailabilityChanged += (_, e) => { lock (events) events.Add(e); };
        // The monitor's own debounce, as an address change drives it.
        var delay = (DelayAction)network.GetType().GetField("delayAction", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(network)!;
        // Five calls in a row stand for a burst of address changes, which the debounce should
        // merge into one event.
        for (var i = 0; i < 5; i++) delay.DoAction();
        SpinWait.SpinUntil(() => { lock (events) return events.Count > 0; }, TimeSpan.FromSeconds(5));
        // The extra wait gives any second event time to arrive before the single-event check.
        Thread.Sleep(400);

        var changed = Assert.Single(events);
        Assert.Same(network, changed.Network);
        Assert.Equal(expected, changed.IsAvailable);
    }

    [Fact]
    public void Debounce_delivers_a_null_parameter_to_its_callback()
    {
        var delivered = new List<string?>();
        // A 10 ms delay keeps the test short.
        var delay = new DelayAction<string?>(delivered.Add) { DelayMilliseconds = 10 };
        delay.DoAction(null);
        Assert.True(SpinWait.SpinUntil(() => delivered.Count > 0, TimeSpan.FromSeconds(5)));
        Assert.Equal([null], delivered);
    }

    [Fact]
    public void Directory_server_config_update_is_raised_and_read_back()
    {
        var provider = NewProvider();
        var config = new DirectoryServerConfig();
        // The cast reaches the updater's update method and PropertyChanged, which the interface
        // does not expose.
        var updater = (DirectoryServerConfigUpdater)provider.Resolve<IDirectoryServerConfigProvider>()!;
        var changes = new List<string?>();
        updater.PropertyChanged += (_, e) => changes.Add(e.PropertyName);

        updater.UpdateDirectoryServerConfig(config);
        // Passing the same config again raises no second change.
        updater.UpdateDirectoryServerConfig(config);

        Assert.Equal(["DirectoryServerConfig"], changes);
        // A fresh resolve returns the same config, so the updater is held as one instance.
        Assert.Same(config, provider.Resolve<IDirectoryServerConfigProvider>()!.DirectoryServerConfig);
    }
}
