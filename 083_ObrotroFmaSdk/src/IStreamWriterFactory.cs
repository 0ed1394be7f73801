/*
 * Creates a StreamWriter for a path, appending to the file or overwriting it as the flag requests.
 */
using System.IO;

namespace Obrotro.Fma.Sdk
{
    public interface IStreamWriterFactory
    {
        StreamWriter ConstructStreamWriter(string path, bool append);
    }
}
