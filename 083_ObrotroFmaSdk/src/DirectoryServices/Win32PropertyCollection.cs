/*
 * Adapts an entry's framework PropertyCollection to IPropertyCollection. Dictionary members come
 * from the Dictionary base, and the string indexer wraps each property's value collection.
 */
using System.DirectoryServices;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    internal class Win32PropertyCollection : Dictionary<PropertyCollection, Win32PropertyValueCollection, PropertyValueCollection>, IPropertyCollection
    {
        public Win32PropertyCollection(PropertyCollection src) : base(src) { }
        public Win32PropertyCollection() : base(null) { }

        #region IPropertyCollection Members

        /// <summary>
        /// The framework indexer returns a collection even for a property the entry does not yet
        /// hold, so callers can assign Value and then commit.
        /// </summary>
        public IPropertyValueCollection this[string propertyName] => Wrapper<PropertyCollection>.Wrap<Win32PropertyValueCollection, PropertyValueCollection>(Wrapped[propertyName]);

        #endregion
    }
}
