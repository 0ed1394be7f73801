/*
 * Adapts the framework SearchResultCollection that FindAll returns. It has no members of its own
 * and takes all of its behaviour from the DisposableCollection base.
 */
using System.DirectoryServices;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    internal class Win32SearchResultCollection : DisposableCollection<SearchResultCollection, Win32SearchResult, SearchResult>, ISearchResultCollection
    {
        public Win32SearchResultCollection(SearchResultCollection src) : base(src) { }
    }
}
