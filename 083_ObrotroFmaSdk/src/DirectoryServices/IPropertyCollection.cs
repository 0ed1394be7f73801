/*
 * A dictionary of an entry's properties. Its string indexer hides the IDictionary one and returns
 * that property's value collection.
 */
using System.Collections;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    public interface IPropertyCollection : IDictionary
    {
        #region IDictionary Members

        new IPropertyValueCollection this[string propertyName] { get; }
        #endregion
    }
}
