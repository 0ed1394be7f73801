/*
 * A dictionary of the properties returned by a search. Its string indexer hides the IDictionary
 * one and returns the values of the named property.
 */
using System.Collections;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    public interface IResultPropertyCollection : IDictionary, ICollection, IEnumerable
    {
        #region IDictionary Members

        new IResultPropertyValueCollection this[string name] { get; }
        #endregion
    }
}
