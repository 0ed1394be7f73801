using System;

namespace Obrotro.Fma.Sdk.Identity
{
    internal static class UnsafeNativeMethods
    {
        /// <summary>
        /// True when both arrays hold the same bytes; a null array counts as an empty one (an
        /// unsigned assembly's public key is empty when loaded, null when read from its file).
        /// </summary>
        internal static bool ByteArrayCompare(byte[] b1, byte[] b2)
        {
            return ((ReadOnlySpan<byte>)b1).SequenceEqual(b2);
        }
    }
}
