using outline_sdk_windows.Kernel;

namespace outline_sdk_windows.Model;

/// <summary>
/// The local SOCKS5 transport of the Outline library.
/// </summary>
internal static class Outline
{
    /// <summary>
    /// Starts the transport on the local port towards address ("host:port"); returns the
    /// library's description of it, or an empty string where it could not be made.
    /// </summary>
    public static string CreateTransportConfig(int port, string address, string? cipher, string? secret, string prefix)
    {
        return Interop.StartWithSocks5(port, address, cipher ?? string.Empty, secret ?? string.Empty, prefix, Interop.LogLevelEnum.Info);
    }

    public static void StopService()
    {
        Interop.StopWithSocks5();
    }
}
