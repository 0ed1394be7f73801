using System.IO;

namespace Obrotro.Fma.Sdk
{
    /// <summary>
    /// <see cref="IStreamWriterFactory"/> that opens the file itself.
    /// </summary>
    internal class StreamWriterFactory : IStreamWriterFactory
    {
        public StreamWriter ConstructStreamWriter(string path, bool append) => new StreamWriter(path, append);
    }
}
