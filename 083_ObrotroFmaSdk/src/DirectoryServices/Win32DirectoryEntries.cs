/*
 * Adapts the framework DirectoryEntries collection to IDirectoryEntries; enumeration comes from
 * the EnumerableCollection base.
 */
using System.DirectoryServices;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    internal class Win32DirectoryEntries : EnumerableCollection<DirectoryEntries, Win32DirectoryEntry, DirectoryEntry>, IDirectoryEntries
    {
        public Win32DirectoryEntries(DirectoryEntries inner) : base(inner) { }
        public Win32DirectoryEntries() : base(null) { }

        #region IDirectoryEntries Members

        /// <summary>
        /// Creates the child through the framework collection and returns it wrapped. The new entry
        /// reaches the directory only after CommitChanges is called on it.
        /// </summary>
        public IDirectoryEntry Add(string name, string schemaClassName) => Wrapper<DirectoryEntries>.Wrap<Win32DirectoryEntry, DirectoryEntry>(Wrapped.Add(name, schemaClassName));
        #endregion
    }
}
