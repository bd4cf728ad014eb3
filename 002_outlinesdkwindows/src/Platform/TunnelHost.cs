/*
 * Starts the native tunnel library at most once per process, on a thread-pool task guarded by a
 * double-checked lock.
 */
using System.Runtime.InteropServices;

namespace Platform
{
    internal partial class TunnelHost
    {
        private readonly static object _monitor = new();
        private static Task? _task = null;
        public static void RunTunnel(string configJson)
        {
            if(_task == null) {
                lock (_monitor) {
                    if(_task == null) {
                        // Later calls find _task set and return, so their configJson is never
                        // passed on; the task is not awaited or observed here.
                        _task = Task.Run(() => NativeMethods.Start(ToNativeString(configJson)));
                    }
                }
            }
        }

        private static class NativeMethods
        {
            private const string LibraryName = "outline-go-tun2socks-windows.x64.dll";
            [DllImport(LibraryName, EntryPoint = "Start")]
            public static extern void Start(nint configPointer);
        }
    }
}
