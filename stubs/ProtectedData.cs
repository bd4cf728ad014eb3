// Stand-in for the DPAPI package's ProtectedData (System.Security.Cryptography.ProtectedData), which
// throws PlatformNotSupportedException off Windows. It hands on to the DataProtector command's
// DpapiLocalMachine, so the SDK and the command share one machine-wide protection.
using belneVik.Win32;

namespace System.Security.Cryptography
{
    internal enum DataProtectionScope
    {
        CurrentUser,
        LocalMachine
    }

    internal static class ProtectedData
    {
        public static byte[] Protect(byte[] userData, byte[]? optionalEntropy, DataProtectionScope scope)
        {
            return DpapiLocalMachine.Protect(userData);
        }

        public static byte[] Unprotect(byte[] encryptedData, byte[]? optionalEntropy, DataProtectionScope scope)
        {
            return DpapiLocalMachine.Unprotect(encryptedData);
        }
    }
}
