/*
 * Wraps one framework SearchResult as ISearchResult. Each read of Properties wraps the result's
 * property collection anew through the Wrap helper, so keep the returned object when reading many
 * properties.
 */
using System.DirectoryServices;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    internal class Win32SearchResult : Wrapper<SearchResult>, ISearchResult
    {
        public Win32SearchResult() : base(null) { }
        
        public Win32SearchResult(SearchResult sr) : base(sr) { }

        #region ISearchResult Members

        public IResultPropertyCollection Properties => Wrapper<SearchResult>.Wrap<Win32ResultPropertyCollection, ResultPropertyCollection>(Wrapped.Properties);
        #endregion
    }
}
