namespace belneVik.Header.Struct
{
    /// <summary>
    /// An endpoint: the local SOCKS inbound a proxy opens, handed on to the tunnel.
    /// </summary>
    public class ServerSettingBase
    {
        public string Host = string.Empty;
        public int Port;
    }
}
