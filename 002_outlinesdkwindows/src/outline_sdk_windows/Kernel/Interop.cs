/*
 * Wraps a native tunnel library through P/Invoke, turning managed strings into native pointers,
 * calling its exported functions and copying any returned C string back into a managed string.
 * Argument buffers are released with Marshal.FreeHGlobal after the call returns, and returned
 * strings are released with the library's FreeCString after copying. Start runs the native entry
 * point once on a background task, while the other calls are synchronous.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Intrinsics.Arm;
using System.Security.Policy;
using System.Text.Json;
using System.Threading.Tasks;

namespace outline_sdk_windows.Kernel
{
    partial class Interop
    {
        public enum LogLevelEnum
        {
            Debug,
            Info,
            Warn,
            Error,
            None

        }
        /// <summary>
        /// Guards the one-time creation of worker in Start.
        /// </summary>
        static object locker = new object();
        /// <summary>
        /// Set once by Start and never cleared, so later Start calls do nothing.
        /// </summary>
        static Task? worker = null;

        public static void Start(string jsonString)
        {
            // Double-checked test: the outer check skips the lock once the task exists, and the
            // inner one stops two racing callers from both creating it.
            if (worker == null)
            {
                lock (locker)
                {
                    if (worker == null)
                    {
                        worker = Task.Run(() =>
                        {
                            
                            _Interop.Start(ToIntPtr(jsonString));
                        });
                    }
                }
            }
        }


        public static string ParseAccessKey(string accessKey)
        {
            var param = ToIntPtr(accessKey);
            var retPointer = _Interop.ParseAccessKey(param);
            Marshal.FreeHGlobal(param);
            // The text is copied into a managed string before FreeCString releases the native
            // buffer; swapping these two steps would read freed memory.
            var result = ToString(retPointer);
            _Interop.FreeCString(retPointer);
            return result;
        }

        public static string StartWithSocks5(int port, string address, string cipher, string secret, string prefix, LogLevelEnum logLevel)
        {
            var p0 = ToIntPtr(address);
            var p1 = ToIntPtr(cipher);
            var p2 = ToIntPtr(secret);
            var p3 = ToIntPtr(prefix);

            var ll = LogLevelConverter(logLevel);

            var retPointer = _Interop.StartWithSocks5(port, p0, p1, p2, p3, ll);

            Marshal.FreeHGlobal(p0);
            Marshal.FreeHGlobal(p1);
            Marshal.FreeHGlobal(p2);
            Marshal.FreeHGlobal(p3);
            Marshal.FreeHGlobal(ll);
            
            var result = ToString(retPointer);

            // A zero pointer from the library is not handed to FreeCString.
            if (retPointer != IntPtr.Zero)
            {
                _Interop.FreeCString(retPointer);
            }


            return result;
        }

        /// <summary>
        /// Returns a native copy of the lowercase level name, which the caller must free; None and
        /// any undefined enum value map to "none".
        /// </summary>
        static IntPtr LogLevelConverter(LogLevelEnum logLevel)
        {
            switch (logLevel)
            {
                case LogLevelEnum.None:
                default:
                    return ToIntPtr("none");
                case LogLevelEnum.Debug:
                    return ToIntPtr("debug");
                case LogLevelEnum.Info:
                    return ToIntPtr("info");
                case LogLevelEnum.Warn:
                    return ToIntPtr("warn");
                case LogLevelEnum.Error:
                    return ToIntPtr("error");
            }
        }

        public static void StopWithSocks5()
        {
            _Interop.StopWithSocks5();
        }


        static class _Interop
        {
            /// <summary>
            /// Each extern below is resolved from this library file on its first call.
            /// </summary>
            const string sdk_bin = "outline-go-tun2socks-windows.dll";

            [DllImport(sdk_bin)]
            public static extern void Start(IntPtr jsonParam);

            [DllImport(sdk_bin)]
            public static extern IntPtr ParseAccessKey(IntPtr accessKey);

            [DllImport(sdk_bin)]
            public static extern void FreeCString(IntPtr s);

            [DllImport(sdk_bin)]
            public static extern IntPtr StartWithSocks5(int port, IntPtr address, IntPtr cipher, IntPtr secret, IntPtr prefix, IntPtr logLevel);

            [DllImport(sdk_bin)]
            public static extern void StopWithSocks5();
        }
    }
}
