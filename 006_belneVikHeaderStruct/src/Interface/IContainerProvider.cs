/*
 * Resolves a service by type and scope name; null when nothing resolves.
 */
namespace belneVik.Header.Interface
{
    public interface IContainerProvider
    {
        object? Resolve(Type type, string name);
    }
}
