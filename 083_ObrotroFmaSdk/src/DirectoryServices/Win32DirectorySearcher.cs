/*
 * Forwards each IDirectorySearcher setting straight to a framework DirectorySearcher, so the
 * values set here shape the query that FindAll runs.
 */
using System.Collections.Specialized;
using System.DirectoryServices;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    internal class Win32DirectorySearcher : Disposable<DirectorySearcher>, IDirectorySearcher
    {
        internal Win32DirectorySearcher(DirectorySearcher inner) : base(inner) { }
        #region IDirectorySearcher Members

        public string Filter { get => Wrapped.Filter; set => Wrapped.Filter = value; }

        /// <summary>
        /// Returns the live framework collection, so adding attribute names here changes what
        /// FindAll loads.
        /// </summary>
        public StringCollection PropertiesToLoad => this.Wrapped.PropertiesToLoad;

        /// <summary>
        /// Zero, the framework default, disables paging. A positive value makes the server send
        /// results in pages of that size, while FindAll still yields all of them.
        /// </summary>
        public int PageSize { get => Wrapped.PageSize; set => Wrapped.PageSize = value; }

        public SearchScope SearchScope { get => Wrapped.SearchScope; set => Wrapped.SearchScope = value; }

        /// <summary>
        /// Each call runs a new query and wraps the framework result collection.
        /// </summary>
        public ISearchResultCollection FindAll() => new Win32SearchResultCollection(this.Wrapped.FindAll());
        #endregion
    }
}
