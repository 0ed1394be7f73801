/*
 * Wraps a stream of file data that is passed to a call.
 */
using System.IO;

namespace Obrotro.Xaxd.Cloud.DocumentStore
{
    public class FileParameter
    {
        public FileParameter(Stream data)
        {
            Data = data;
        }

        public Stream Data { get; }
    }
}
