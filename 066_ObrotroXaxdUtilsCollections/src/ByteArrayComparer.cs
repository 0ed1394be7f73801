namespace Obrotro.Xaxd.Utils.Collections {
    using System.Collections.Generic;

    /// <summary>
    /// Implements equality and has code comparer for Byte Arrays, to be used with Dictionary key (for example)
    /// </summary>
    public sealed class ByteArrayComparer : IEqualityComparer<byte[]> {
        public bool Equals(byte[] x, byte[] y) {
            if (x == null && y == null) { return true; }
            if (x == null || y == null) { return false; }
            if (x.Length != y.Length) { return false; }
            for (int ix = 0; ix < x.Length; ix++) { if (x[ix] != y[ix]) { return false; } }
            return true;
        }

        /// <summary>
        /// Each byte is shifted into one of four byte lanes by its position mod 4: byte 0 shifts 0,
        /// byte 1 shifts 8, byte 4 shifts 0 again. A null array throws here.
        /// </summary>
        public int GetHashCode(byte[] obj) {
            int result = 0;
            for (int i = 0; i < obj.Length; i++) {
                result ^= obj[i] << ((i & 3) << 3);
            }
            return result;
        }
    }
}
