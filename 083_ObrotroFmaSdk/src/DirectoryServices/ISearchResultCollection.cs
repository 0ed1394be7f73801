using System;
using System.Collections;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    /// <summary>
    /// Results of a search; enumerating gives <see cref="ISearchResult"/> items. Disposing frees
    /// the results.
    /// </summary>
    public interface ISearchResultCollection : IEnumerable, IDisposable
    {
    }
}
