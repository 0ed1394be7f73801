using System;
using System.Reflection;
using System.IO;

namespace Obrotro.ConfigurationLogging.Sdk
{
    /// <summary>
    /// Reads resources embedded in this assembly only; a null or empty name yields the default
    /// value instead of an error.
    /// </summary>
    public static class EmbeddedResourceLoader
    {
        /// <summary>
        /// Returns the specified resource as a string.
        /// </summary>
        /// <param name="resourceName">The manifest resource name.</param>
        /// <returns>The specificed resource as a string.</returns>
        public static string ToText(string resourceName)
        {
            return ProcessResourceStream(resourceName, reader => reader.ReadToEnd());
        }

        /// <summary>
        /// Returns bytes for contents of the specified resource as a byte array.
        /// </summary>
        /// <param name="resourceName">The manifest resource name.</param>
        /// <returns>The specificed resource as a byte array.</returns>
        public static byte[] ToBytes(string resourceName)
        {
            // The whole stream is read in one call sized from its length, so the resource stream
            // must report a length.
            return ProcessResourceStream(resourceName, reader =>
                                                           {
                                                               var stream = reader.BaseStream;
                                                               var bytes = new byte[stream.Length];
                                                               stream.Read(bytes, 0, (int) stream.Length);
                                                               return bytes;
                                                           });
        }

        private static TReturn ProcessResourceStream<TReturn>(string resourceName, Func<StreamReader, TReturn> processor)
        {
            // A null or empty name returns null for both text and bytes rather than throwing.
            if (string.IsNullOrEmpty(resourceName))
            {
                return default(TReturn);
            }

            Stream stream = null;
            try
            {
                stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                if (stream == null)
                {
                    // A name that is not in this assembly's manifest throws, so callers can tell a
                    // bad name from an empty name.
                    throw new ArgumentException("The specified resource could not be found: " + resourceName);
                }

                using (var reader = new StreamReader(stream))
                {
                    return processor(reader);
                }
            }
            finally
            {
                // Disposing the reader already closes the stream; the second dispose covers a
                // failure before the reader takes ownership.
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
        }
    }
}
