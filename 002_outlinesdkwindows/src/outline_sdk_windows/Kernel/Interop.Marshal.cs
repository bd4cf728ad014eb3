using System.Runtime.InteropServices;
using System.Text;

namespace outline_sdk_windows.Kernel
{
    partial class Interop
    {
        /// <summary>
        /// A NUL-terminated UTF-8 copy in native memory; the caller frees it with
        /// Marshal.FreeHGlobal.
        /// </summary>
        internal static IntPtr ToIntPtr(string value)
        {
            var bytes = Encoding.UTF8.GetBytes(value);
            var pointer = Marshal.AllocHGlobal(bytes.Length + 1);
            Marshal.Copy(bytes, 0, pointer, bytes.Length);
            Marshal.WriteByte(pointer, bytes.Length, 0);
            return pointer;
        }

        static string ToString(IntPtr pointer)
        {
            return Marshal.PtrToStringUTF8(pointer) ?? string.Empty;
        }
    }
}
