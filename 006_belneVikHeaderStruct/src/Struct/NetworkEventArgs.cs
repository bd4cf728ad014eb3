/*
 * Event data for a network availability change: the network and its new availability.
 */
using belneVik.Header.Interface;

namespace belneVik.Header.Struct
{
    public class NetworkEventArgs(INetwork network, bool isAvailable) : EventArgs
    {
        public INetwork Network { get; } = network;
        public bool IsAvailable { get; } = isAvailable;
    }
}
