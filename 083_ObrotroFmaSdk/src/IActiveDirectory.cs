/*
 * The entry point to directory services: it finds domains; builds entries, searchers, contexts and
 * management objects; and checks whether a path exists.
 */
using Obrotro.Fma.Sdk.DirectoryServices;

namespace Obrotro.Fma.Sdk
{
    using SdcActiveDirectory = System.DirectoryServices.ActiveDirectory;

    public interface IActiveDirectory
    {
        IDomain GetComputerDomain();

        IDomain GetCurrentDomain();

        IDirectorySearcher CreateSearcher(IDirectoryEntry path);

        IDirectoryEntry CreateDirectoryEntry(string path);

        bool DirectoryEntryExists(string path);

        IManagementObject CreateManagementObject(string path);

        /// <summary>
        /// CreateDirectoryContext produces the IDirectoryContext that GetDomain takes, so the two
        /// are used as a pair to reach a named domain.
        /// </summary>
        IDirectoryContext CreateDirectoryContext(SdcActiveDirectory.DirectoryContextType contextType, string name);

        IDomain GetDomain(IDirectoryContext context);
    }
}
