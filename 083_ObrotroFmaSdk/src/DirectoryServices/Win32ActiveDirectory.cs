using System.DirectoryServices;
using System.Management;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    using SdcActiveDirectory = System.DirectoryServices.ActiveDirectory;

    /// <summary>
    /// <see cref="IActiveDirectory"/> over System.DirectoryServices and System.Management
    /// (Windows only: elsewhere those calls throw PlatformNotSupportedException).
    /// </summary>
    internal class Win32ActiveDirectory : IActiveDirectory
    {
        public IDomain GetComputerDomain() => new Win32Domain(SdcActiveDirectory.Domain.GetComputerDomain());

        public IDomain GetCurrentDomain() => new Win32Domain(SdcActiveDirectory.Domain.GetCurrentDomain());

        /// <summary>
        /// path must be an entry this class made; the search runs from it downwards.
        /// </summary>
        public IDirectorySearcher CreateSearcher(IDirectoryEntry path) => new Win32DirectorySearcher(((Win32DirectoryEntry)path).SearchHere());

        public IDirectoryEntry CreateDirectoryEntry(string path) => new Win32DirectoryEntry(new DirectoryEntry(path));

        public bool DirectoryEntryExists(string path) => DirectoryEntry.Exists(path);

        public IManagementObject CreateManagementObject(string path) => new Win32ManagementObject(new ManagementObject(path));

        public IDirectoryContext CreateDirectoryContext(SdcActiveDirectory.DirectoryContextType contextType, string name) =>
            new Win32DirectoryContext(new SdcActiveDirectory.DirectoryContext(contextType, name));

        /// <summary>
        /// context must be one that CreateDirectoryContext made.
        /// </summary>
        public IDomain GetDomain(IDirectoryContext context) => new Win32Domain(SdcActiveDirectory.Domain.GetDomain(((Win32DirectoryContext)context).Context));
    }
}
