/*
 * Enumerable child entries of a directory entry, which can also create a new child.
 */
using System.Collections;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    public interface IDirectoryEntries : IEnumerable
    {
        IDirectoryEntry Add(string name, string schemaClassName);
    }
}
