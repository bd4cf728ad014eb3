namespace belneVik.Header.Struct
{
    /// <summary>
    /// A remote proxy server; the lower-case names are the wire format. ips, where given, are
    /// the addresses that stand for host.
    /// </summary>
    public class Server
    {
        public string host = string.Empty;
        public int port;
        public string protocol = string.Empty;
        public string? encrypt_method;
        public string? password;
        public List<string>? ips;
        public string? sni;
        public bool ws;
        public string? ws_path;
        public string? ws_host;
    }
}
