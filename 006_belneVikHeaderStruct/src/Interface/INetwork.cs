/*
 * Network availability, with an event raised when it changes.
 */
using belneVik.Header.Struct;

namespace belneVik.Header.Interface
{
    public interface INetwork
    {
        bool IsNetworkAvailable { get; }
        event EventHandler<NetworkEventArgs>? NetworkAvailabilityChanged;
    }
}
