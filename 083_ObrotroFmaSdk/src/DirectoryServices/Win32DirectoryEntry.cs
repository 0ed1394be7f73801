/*
 * Exposes a framework DirectoryEntry through IDirectoryEntry, forwarding reads, writes and cache
 * refreshes to it. Parent, Properties and Children build a fresh wrapper on each access, so two
 * reads never return the same object; keep one reference instead of reading the property
 * repeatedly.
 */
using System;
using System.DirectoryServices;
using Obrotro.Fma.Sdk;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    internal class Win32DirectoryEntry : Disposable<DirectoryEntry>, IDirectoryEntry
    {
        public Win32DirectoryEntry(DirectoryEntry inner) : base(inner) { }
        public Win32DirectoryEntry() : base(null) { }

        #region IDirectoryEntry Members

        public Guid Guid => this.Wrapped.Guid;

        /// <summary>
        /// Builds the parent wrapper directly with new, unlike Children and the Add path, which use
        /// other construction routes.
        /// </summary>
        public IDirectoryEntry Parent => new Win32DirectoryEntry(Wrapped.Parent);

        public string Path { get => Wrapped.Path; set => Wrapped.Path = value; }

        public IPropertyCollection Properties => new Win32PropertyCollection(Wrapped.Properties);

        public string Name => Wrapped.Name;

        public IDirectoryEntries Children => new Win32DirectoryEntries(this.Wrapped.Children);

        public void DeleteTree() => Wrapped.DeleteTree();

        /// <summary>
        /// Close ends the wrapper through the base Dispose, so Close and Dispose take the same
        /// path.
        /// </summary>
        public void Close() => base.Dispose();

        public void CommitChanges() => Wrapped.CommitChanges();

        public void RefreshCache() => Wrapped.RefreshCache();

        public void RefreshCache(string[] propertyNames) => Wrapped.RefreshCache(propertyNames);
        #endregion

        /// <summary>
        /// An internal helper that gives a framework searcher rooted at this entry, for code that
        /// needs the unwrapped DirectorySearcher.
        /// </summary>
        internal DirectorySearcher SearchHere() => new DirectorySearcher(this.Wrapped);
    }
}
