/*
 * The kind of event given to IEventSource.AddSource; only WebNavigate exists.
 */
namespace belneVik.Header.Enum
{
    public enum EventTypeEnum
    {
        WebNavigate
    }
}
