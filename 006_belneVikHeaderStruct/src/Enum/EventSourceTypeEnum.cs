/*
 * Where a reported event came from; AddSource defaults to AppOpen.
 */
namespace belneVik.Header.Enum
{
    public enum EventSourceTypeEnum
    {
        AppOpen
    }
}
