using belneVik.Header.Struct;

namespace belneVik.Header.Interface
{
    /// <summary>
    /// Every handler gets every publication with its name, and filters on the name itself.
    /// </summary>
    public interface IEventBus<T>
    {
        void Publish(string name, T value);
        void Subscribe(string name, EventBusHandler<T> handler);
    }
}
