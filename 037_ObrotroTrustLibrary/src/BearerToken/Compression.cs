/*
 * Converts strings to and from base64 text that wraps a gzip stream of their UTF-8 bytes.
 * Compression encodes the gzip output straight from its memory stream. Decompression sizes one
 * buffer from the length stored in the gzip trailer. It falls back to a growing memory stream only
 * when the output outgrows that buffer.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace Obrotro.Trust.Library.BearerToken
{
    /// <summary>
    /// The class provides utility functions to compress and uncompress strings into base64 string
    /// </summary>
    internal static class Compression
    {
        #region Const
        /// <summary>
        /// Caps the up-front decompression buffer; larger or invalid declared sizes use this size
        /// and then continue on the copying path.
        /// </summary>
        private const int DecompressBufferSize = 81920; // 80KB
        #endregion // Const

        #region Uncompression
        /// <summary>
        /// Takes in a base 64 string and returns the string contained within it.
        /// </summary>
        /// <param name="base64String">The base64 string containing a gzipped string</param>
        /// <returns>a string of the ungzipped string</returns>
        internal static string DecompressBase64StringToString(string base64String)
        {
            var bytes = UnzipArraySegmentPayloadFromByte(Convert.FromBase64String(base64String));
            // Only the branch for null input or input of 4 bytes or fewer returns a default
            // segment, so only that input yields an empty string here.
            if (bytes == default(ArraySegment<byte>))
            {
                return string.Empty;
            }

            // Decodes only the segment's range, since the backing array can be longer than the
            // payload.
            return System.Text.Encoding.UTF8.GetString(bytes.Array, bytes.Offset, bytes.Count);
        }
        #endregion // Uncompression

        #region Compression
        /// <summary>
        /// Takes in a string and compresses it into a base 64 string
        /// </summary>
        /// <param name="stringToCompress">The string that you would like to be gzipped</param>
        /// <returns>A string of a base64 string with a gzipped string inside</returns>
        internal static string CompressStringToBase64String(string stringToCompress)
        {
            byte[] arr = System.Text.Encoding.UTF8.GetBytes(stringToCompress);

            using (MemoryStream memoryStream = new MemoryStream(arr))
            using (MemoryStream outMemoryStream = new MemoryStream(arr.Length))
            {
                // The gzip stream must be disposed before the output is read, because disposal
                // writes the last compressed block and the trailer.
                using (GZipStream gzipStream = new GZipStream(outMemoryStream, CompressionMode.Compress))
                {
                    memoryStream.CopyTo(gzipStream);
                }

                // A stream created with a capacity exposes its buffer, so the bytes are encoded
                // without an extra copy; ToArray is the fallback.
                if (outMemoryStream.TryGetBuffer(out var streamSegment))
                {
                    return Convert.ToBase64String(streamSegment.Array, streamSegment.Offset, streamSegment.Count);
                }
                else
                {
                    return Convert.ToBase64String(outMemoryStream.ToArray());
                }
            }
        }
        #endregion // Compression

        #region Compression Helper Methods
        /// <summary>
        /// Uncompression
        /// </summary>
        /// <param name="data"> compressed bytes</param>
        /// <returns>uncompressed bytes, or default (empty) array</returns>
        internal static ArraySegment<byte> UnzipArraySegmentPayloadFromByte(byte[] data)
        {
            if (data != null && data.Length > 4)
            {
                // The +1 keeps a correct size on the fast path: a declared 1000 bytes gives a
                // 1001-byte buffer, the reads stop at 1000, and the next Read returns 0 instead of
                // the buffer filling exactly.
                int uncompressedBufferSize = ReadGzipLengthFromBuffer(data) + 1;
                // A declared size of 2^31 or more turns negative after the int cast, and sizes
                // above the cap are clamped; a declared 200000 uses an 81920-byte buffer.
                bool useDefaultSize = (uncompressedBufferSize <= 0 || uncompressedBufferSize > DecompressBufferSize);
                if (useDefaultSize)
                {
                    uncompressedBufferSize = DecompressBufferSize;
                }

                byte[] bufferArray = new byte[uncompressedBufferSize];
                using (MemoryStream inDataMemory = new MemoryStream(data))
                using (GZipStream decompressionStream = new GZipStream(inDataMemory, CompressionMode.Decompress))
                {
                    int bytesRead, currentPos = 0;
                    do
                    {
                        // A Read may return fewer bytes than requested, so reading repeats until
                        // the stream ends or the buffer is full.
                        bytesRead = decompressionStream.Read(bufferArray, currentPos, bufferArray.Length - currentPos);
                        currentPos += bytesRead;

                    } while (bytesRead > 0 && currentPos < bufferArray.Length);

                    if (bytesRead == 0)
                    {
                        return new ArraySegment<byte>(bufferArray, 0, currentPos);
                    }

                    // The buffer is full and more data may follow, so all of it is written first
                    // and the remaining output is appended chunk by chunk.
                    using (MemoryStream outData = new MemoryStream(uncompressedBufferSize * 2))
                    {
                        outData.Write(bufferArray, 0, bufferArray.Length);
                        while ((bytesRead = decompressionStream.Read(bufferArray, 0, bufferArray.Length)) != 0)
                        {
                            outData.Write(bufferArray, 0, bytesRead);
                        }
                        if (outData.TryGetBuffer(out var streamSegment))
                        {
                            return streamSegment;
                        }
                        else
                        {
                            return new ArraySegment<byte>(outData.ToArray());
                        }
                    }
                }
            }

            return default(ArraySegment<byte>);
        }

        private static int ReadGzipLengthFromBuffer(byte[] data)
        {
            int dataLength = data.Length;
            // Gzip ends with the uncompressed length modulo 2^32 as four little-endian bytes;
            // trailer bytes E8 03 00 00 give 0x000003E8, which is 1000.
            return (int)((((uint)data[dataLength - 1]) << 24) | ((uint)data[dataLength - 2]) << 16 | ((uint)data[dataLength - 3]) << 8 | ((uint)data[dataLength - 4]));
        }
        #endregion // Compression Helper Methods
    }
}
