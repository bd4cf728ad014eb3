namespace belneVik.Header.Struct
{
    /// <summary>
    /// A request to the proxy registered under ProxyGuid: Message names it ("Start" or "Stop"),
    /// Args carries what a start needs.
    /// </summary>
    public class ProxyMessage<T>
    {
        public string ProxyGuid = string.Empty;
        public string Message = string.Empty;
        public T Args = default!;
    }
}
