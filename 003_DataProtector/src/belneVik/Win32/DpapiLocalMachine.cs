using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace belneVik.Win32
{
    /// <summary>
    /// Provides encryption and decryption for the local machine using the DPAPI.
    /// </summary>
    internal static class DpapiLocalMachine
    {
        #region external methods                             

        [DllImport("crypt32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern bool CryptProtectData(ref DataBlob pDataIn, string szDataDescr, ref DataBlob pOptionalEntropy, IntPtr pvReserved, IntPtr pPromptStruct, uint dwFlags, ref DataBlob pDataOut);

        [DllImport("crypt32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern bool CryptUnprotectData(ref DataBlob pDataIn, IntPtr ppszDataDescr, ref DataBlob pOptionalEntropy, IntPtr pvReserved, IntPtr pPromptStruct, uint dwFlags, ref DataBlob pDataOut);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr LocalFree(IntPtr hMem);
        #endregion

        #region internal structures

        /// <summary>
        /// Field order matches the native DATA_BLOB: byte count, then pointer.
        /// </summary>
        struct DataBlob
        {
            public uint cbData;
            public IntPtr pbData;
        }
        #endregion

        #region private constants

        /// <summary>
        /// Disables the user interface.
        /// </summary>
        private const uint CryptProtectUiForbidden = 0x1;

        /// <summary>
        /// The CRYPTPROTECT_LOCAL_MACHINE prevents the crypto library from using user-based key material. When combined with CRYPTPROTECT_UI_FORBIDDEN it can be used to encrypt/decrypt data in services and in the context of user roaming
        /// </summary>
        private const uint CryptProtectLocalMachine = 0x4;

        #endregion

        #region public methods       

        /// <summary>
        /// The DpapiLocalMachine.Protect method encrypts the data passed to the method using the primary key associated with the current local machine context. Code running on the current machine can decrypt the data.
        /// </summary>
        /// <param name="userData"> A clear text byte array.</param>
        public static byte[] Protect(byte[] userData)
        {
            return Transform(userData, true);
        }

        /// <summary>
        /// The DpapiLocalMachine.Unprotect method decrypts data that was encrypted with by a Protect method.
        /// </summary>
        /// <param name="encryptedData"> A encrypted byte array.</param>
        public static byte[] Unprotect(byte[] encryptedData)
        {
            return Transform(encryptedData, false);
        }

        #endregion

        #region private methods      

        /// <summary>
        /// Transforms the byte array using the DPAPI
        /// </summary>
        /// <param name="inputData">Input data</param>
        /// <param name="protect">true if the data should be encrypted, false if decrypted</param>
        private static byte[] Transform(byte[] inputData, bool protect)
        {
            // An empty array is swapped for a one-byte array so pinning yields a usable address;
            // cbData below stays 0, so DPAPI reads nothing.
            GCHandle inputHandle = GCHandle.Alloc(inputData.Length == 0 ? new byte[1] : inputData, GCHandleType.Pinned);

            try
            {

                DataBlob messageBlob;
                DataBlob cipherBlob = new DataBlob();
                DataBlob entropyBlob = new DataBlob();

                messageBlob.cbData = (uint)inputData.Length;
                messageBlob.pbData = inputHandle.AddrOfPinnedObject();

                // The same flags go both ways: the machine-wide key lets any process on this
                // computer decrypt, and no prompts lets it run in services. The entropy blob is
                // empty, so no extra secret is needed to decrypt.
                if (!(protect ? CryptProtectData(ref messageBlob, null, ref entropyBlob, IntPtr.Zero, IntPtr.Zero, CryptProtectUiForbidden | CryptProtectLocalMachine, ref cipherBlob) : CryptUnprotectData(ref messageBlob, IntPtr.Zero, ref entropyBlob, IntPtr.Zero, IntPtr.Zero, CryptProtectUiForbidden | CryptProtectLocalMachine, ref cipherBlob)))
                {
                    // Valid only because SetLastError is set on the imports and nothing runs
                    // between the call and this read.
                    throw new CryptographicException(Marshal.GetPInvokeErrorMessage(Marshal.GetLastWin32Error()));
                }

                // DPAPI allocates the output buffer; this finally releases it with LocalFree even
                // if the copy throws.
                try
                {
                    byte[] bytes = new byte[(int)cipherBlob.cbData];

                    // Copy is skipped when nothing came back.
                    if (cipherBlob.cbData > 0)
                    {
                        Marshal.Copy(cipherBlob.pbData, bytes, 0, (int)cipherBlob.cbData);
                    }

                    return bytes;
                }

                finally
                {
                    if (cipherBlob.pbData != IntPtr.Zero)
                    {
                        LocalFree(cipherBlob.pbData);
                    }
                }
            }
            finally
            {
                // Unpinned only after the native call is done with the input address.
                inputHandle.Free();
            }
        }
        #endregion
    }
}
