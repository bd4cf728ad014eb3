/*
 * Records a client event of a type, with an optional parameter and source.
 */
using belneVik.Header.Enum;

namespace belneVik.Header.Interface
{
    public interface IEventSource
    {
        void AddSource(EventTypeEnum eventType, object? param = null, EventSourceTypeEnum eventSourceType = EventSourceTypeEnum.AppOpen);
    }
}
