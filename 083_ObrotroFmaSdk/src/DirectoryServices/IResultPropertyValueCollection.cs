/*
 * A read-only, index-based view of the values one property had in a search result.
 */
using System.Collections;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    public interface IResultPropertyValueCollection : ICollection
    {
        object this[int index] { get; }
    }
}
