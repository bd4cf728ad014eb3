namespace belneVik.Header.Interface
{
    /// <summary>
    /// Collects registrations; an empty name is the default scope, any other name a scope of its
    /// own.
    /// </summary>
    public interface IContainerRegistry
    {
        IContainerRegistry RegisterInstance(Type serviceType, object instance, string name);
        IContainerRegistry Register(Type serviceType, Type implementationType, string name);
        IContainerRegistry RegisterSingleton(Type serviceType, Type implementationType, string name);
        IContainerRegistry Register(Type type, string name);
        IContainerProvider CreateContainerProvider();
    }
}
