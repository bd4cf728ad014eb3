namespace belneVik.Header.Struct
{
    /// <summary>
    /// A proxy announcing the protocol it serves; OverrideProxy asks to replace one already
    /// registered for that protocol.
    /// </summary>
    public class RegisterProxyArgs
    {
        public string ProxyType = string.Empty;
        public string ProxyGuid = string.Empty;
        public bool OverrideProxy;
    }
}
