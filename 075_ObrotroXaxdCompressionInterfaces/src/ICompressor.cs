using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using TransportContext = System.Net.TransportContext;

namespace Obrotro.Xaxd.Compression.Interfaces
{
    /// <summary>
    /// Readonly interface to support implementing Compressor specific to various compression algorithms
    /// </summary>
    public interface ICompressor
    {
        /// <summary>
        /// Encoding Type e.g. Gzip
        /// </summary>
        string EncodingType { get; }
        /// <summary>
        /// Compress the given stream to given destination stream based on the Encoding Type and compression level.
        /// Caller is responsible for closing stream.
        /// </summary>
        /// <param name="source">Source stream</param>
        /// <param name="destination">Destination stream</param>
        Task CompressAsync(Stream source, Stream destination);

        /// <summary>
        /// Compress the given http content to given destination stream based on the Encoding Type and compression level.
        /// Also the embedded <see cref="TransportContext"/> is used.
        /// Caller is responsible for closing stream.
        /// </summary>
        /// <param name="content">http content</param>
        /// <param name="destination">Destination stream</param>
        /// <param name="context">Transport Context</param>
        Task CompressAsync(HttpContent content, Stream destination, TransportContext context);

        /// <summary>
        /// Decompress the given compressed stream and write the decompressed bytes to destination stream.
        /// Caller is responsible for closing stream.
        /// </summary>
        /// <param name="source">Source Compressed Stream</param>
        /// <param name="destination">Destination to write decompressed bytes</param>
        Task DecompressAsync(Stream source, Stream destination);
    }
}
