/*
 * Callback for IEventBus, given each publication's name and its value.
 */
namespace belneVik.Header.Struct
{
    public delegate void EventBusHandler<T>(string name, T value);
}
