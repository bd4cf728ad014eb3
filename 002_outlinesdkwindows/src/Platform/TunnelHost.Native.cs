/*
 * Converts a string to NUL-terminated native UTF-8 memory, which the caller must free.
 */
using outline_sdk_windows.Kernel;

namespace Platform
{
    internal partial class TunnelHost
    {
        private static nint ToNativeString(string value) => Interop.ToIntPtr(value);
    }
}
