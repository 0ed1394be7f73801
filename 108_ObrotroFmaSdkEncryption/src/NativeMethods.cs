/*
 * Declares P/Invoke entry points into a native secret-encryption library: a native state is
 * produced by generating or importing a key, then passed in to export, encrypt, decrypt or hash,
 * and output buffers the library allocates are handed back to it to free.
 */
namespace Obrotro.Fma.Sdk.Encryption
{
    using System;
    using System.Runtime.InteropServices;

    internal static class NativeMethods
    {
        /// <summary>
        /// Each bool return is marshalled as a single byte, so the native side must return a
        /// one-byte bool rather than a four-byte BOOL.
        /// </summary>
        [DllImport("FMACapiSecretEncryption.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool SEncGenerate(IntPtr o_state, bool useAes);

        [DllImport("FMACapiSecretEncryption.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool SEncExport(IntPtr state, IntPtr o_exportData, IntPtr o_exportSize);

        [DllImport("FMACapiSecretEncryption.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool SEncImport(IntPtr importData, uint importSize, IntPtr o_state, IntPtr o_use3des);

        [DllImport("FMACapiSecretEncryption.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool SEncEncrypt(IntPtr state, IntPtr message, uint messageSize, IntPtr o_blob, IntPtr o_blobSize);

        [DllImport("FMACapiSecretEncryption.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool SEncDecrypt(IntPtr state, IntPtr blob, uint blobSize, IntPtr o_message, IntPtr o_messageSize);

        /// <summary>
        /// Unlike the five functions above, these declare no SetLastError, so
        /// Marshal.GetLastWin32Error holds nothing from them.
        /// </summary>
        [DllImport("FMACapiSecretEncryption.dll")]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool SEncGetSHA256Hash(IntPtr state, IntPtr o_hash, IntPtr o_hashSize);

        [DllImport("FMACapiSecretEncryption.dll")]
        public static extern void SEncFreeOutBuf(IntPtr buf);

        [DllImport("FMACapiSecretEncryption.dll")]
        public static extern void SEncZeroFreeOutBuf(IntPtr buf, uint size);

        [DllImport("FMACapiSecretEncryption.dll")]
        public static extern void SEncRelease(IntPtr state);
    }
}
