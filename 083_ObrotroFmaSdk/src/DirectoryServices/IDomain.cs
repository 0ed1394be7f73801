/*
 * A disposable handle to one domain, giving its forest, its name and a directory entry for it.
 */
using System;
using SdcActiveDirectory = System.DirectoryServices.ActiveDirectory;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    public interface IDomain : IDisposable
    {
        IForest Forest { get; }

        string Name { get; }

        IDirectoryEntry GetDirectoryEntry();
    }
}
