/*
 * The state a proxy publishes; ProxyHost records each one in order.
 */
using belneVik.Header.Enum;

namespace belneVik.Header.Struct
{
    public class ProxyStateArgs
    {
        public StateEnum State;
    }
}
