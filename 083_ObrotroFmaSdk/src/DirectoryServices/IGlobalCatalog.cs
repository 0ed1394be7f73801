using System;
using System.DirectoryServices.ActiveDirectory;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    /// <summary>
    /// Interface representing a service providing ability to carry out read operations against Global objects such as users.
    /// </summary>
    public interface IGlobalCatalog : IDisposable
    {
        /// <summary>
        /// Creates a <see cref="IDirectorySearcher"/> suitable for searches against the GlobalCatalog object.
        /// </summary>
        /// <returns>A <see cref="IDirectorySearcher"/> suitable for searches against the GlobalCatalog object.</returns>
        IDirectorySearcher GetDirectorySearcher();
    }
}
