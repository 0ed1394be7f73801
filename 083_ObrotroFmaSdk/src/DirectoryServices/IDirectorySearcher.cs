/*
 * Describes a configurable directory query. Callers set the filter, the properties to load, the
 * page size and the scope, then call FindAll to run it.
 */
using System;
using System.Collections.Specialized;
using System.DirectoryServices;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    public interface IDirectorySearcher : IDisposable
    {
        string Filter { get; set; }

        StringCollection PropertiesToLoad { get; }

        int PageSize { get; set; }

        SearchScope SearchScope { get; set; }

        ISearchResultCollection FindAll();
    }
}
