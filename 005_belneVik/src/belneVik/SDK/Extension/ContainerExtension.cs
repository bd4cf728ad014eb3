/*
 * Adds typed shortcuts over the container interfaces, all in the default (empty-name) scope, and
 * registers the SDK's built-in services. Resolve<T> casts the untyped result with "as", so a
 * missing registration and a wrong type both give null. UseDefault chains the registrations and
 * returns the registry the chain ends with, so a caller can go on chaining its own services.
 */
using Account;
using belneVik.Header.Interface;
using belneVik.Header.SDK.Model;
using belneVik.Header.Struct;
using belneVik.SDK.Model;

namespace belneVik.SDK.Extension;

public static class ContainerExtension
{
    /// <summary>
    /// Resolves from the default scope; null when nothing resolves.
    /// </summary>
    public static T? Resolve<T>(this IContainerProvider containerProvider) where T : class
    {
        return containerProvider.Resolve(typeof(T), string.Empty) as T;
    }

    public static IContainerRegistry RegisterInstance<T>(this IContainerRegistry containerRegistry, T instance) where T : class
    {
        // The instance is registered under its static type T, not its runtime type, so it resolves
        // only as T.
        return containerRegistry.RegisterInstance(typeof(T), instance, string.Empty);
    }

    /// <summary>
    /// Registers the SDK's own services in the default scope. The module loader and the directory
    /// server config are single instances, so they outlive a rebuilt provider.
    /// </summary>
    public static IContainerRegistry UseDefault(this IContainerRegistry containerRegistry)
    {
        // One object serves as both the config provider and the config updater, so changes made
        // through IDirectoryConfigUpdater show through IDirectoryServerConfigProvider.
        var directoryConfig = new DirectoryServerConfigUpdater();
        // The open generic IEventBus<> registration lets closed types such as
        // IEventBus<ProxyStateArgs> be resolved.
        return containerRegistry
            .RegisterSingleton(typeof(ILogger), typeof(ConsoleLogger), string.Empty)
            .RegisterSingleton(typeof(IDataPersistence), typeof(FilePersistence), string.Empty)
            .RegisterSingleton(typeof(IApiKeyProvider), typeof(ApiKeyProvider), string.Empty)
            .RegisterSingleton(typeof(ICategoriesRater), typeof(DefaultCategoriesRater), string.Empty)
            .RegisterSingleton(typeof(ILoginService), typeof(AccountService), string.Empty)
            .RegisterSingleton(typeof(ISignUpService), typeof(SignUpService), string.Empty)
            .RegisterSingleton(typeof(IClientInfo), typeof(ClientInfoProvider), string.Empty)
            .RegisterSingleton(typeof(IEventSource), typeof(EventSourceImp), string.Empty)
            .RegisterSingleton(typeof(INetwork), typeof(NetworkMonitor), string.Empty)
            .RegisterSingleton(typeof(IJsonConverter), typeof(JsonConverter), string.Empty)
            .RegisterSingleton(typeof(IEventBus<>), typeof(EventBus<>), string.Empty)
            .RegisterInstance(typeof(IModuleLoader), new ModuleLoader(), string.Empty)
            .RegisterInstance(typeof(IDirectoryServerConfigProvider), directoryConfig, string.Empty)
            .RegisterInstance(typeof(IDirectoryConfigUpdater), directoryConfig, string.Empty);
    }
}
