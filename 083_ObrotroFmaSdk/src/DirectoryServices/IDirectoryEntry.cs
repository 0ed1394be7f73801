/*
 * Abstracts one directory object: its identity, location, cached properties and children, plus
 * committing writes, refreshing the cache and deleting its subtree.
 */
using System;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    public interface IDirectoryEntry : IDisposable
    {
        Guid Guid { get; }

        IDirectoryEntry Parent { get; }

        string Path { get; set; }

        IPropertyCollection Properties { get; }

        string Name { get; }

        IDirectoryEntries Children { get; }

        void RefreshCache();

        /// <summary>
        /// Reloads only the named properties into the cache.
        /// </summary>
        void RefreshCache(string[] propertyNames);

        void DeleteTree();

        void Close();

        void CommitChanges();
    }
}
