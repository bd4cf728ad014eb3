/*
 * Three connection states; Connected is zero, so default(ConnectionStatus) is Connected.
 */
namespace outline_sdk_windows.Service
{
    public enum ConnectionStatus
    {
        Connected,
        Disconnected,
        Reconnecting
    }
}
