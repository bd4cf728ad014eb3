namespace outline_sdk_windows.Resource;

/// <summary>
/// The names the proxy uses on the event buses, and its formats.
/// </summary>
internal static class Strings
{
    public const string Format_D = "D";
    /// <summary>
    /// The default scope of the container.
    /// </summary>
    public const string General_String_All = "";
    public const string EB_Start_RegisterProxy = "VpnService";
    public const string Proxy_Enum_Outline = "outline";
    public const string EB_Start_Proxy = "ProxyRequest";
    public const string EB_Start_Proxy_Start = "Start";
    public const string General_String_Colon = ":";
}
