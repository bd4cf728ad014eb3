namespace belneVik.Header.Enum
{
    /// <summary>
    /// Proxy states. The Outline proxy moves through Starting, Running, Stopping and Stopped or
    /// Failed; the Leaf proxies through Connecting, Connected, Disconnecting and DisConnected.
    /// </summary>
    public enum StateEnum
    {
        Stopped,
        Starting,
        Running,
        Stopping,
        Failed,
        Connecting,
        Connected,
        Disconnecting,
        DisConnected
    }
}
