/*
 * Adapts a search result's framework ResultPropertyCollection to IResultPropertyCollection,
 * wrapping the values of each looked-up property in Win32ResultPropertyValueCollection.
 */
using System.DirectoryServices;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    internal class Win32ResultPropertyCollection : Dictionary<ResultPropertyCollection, Win32ResultPropertyValueCollection, ResultPropertyValueCollection>, IResultPropertyCollection
    {
        public Win32ResultPropertyCollection(ResultPropertyCollection src) : base(src) { }
        public Win32ResultPropertyCollection() : base(null) { }

        #region IResultPropertyCollection Members

        /// <summary>
        /// A new wrapper is built on each lookup, so keep the result when reading several values of
        /// the same property.
        /// </summary>
        public IResultPropertyValueCollection this[string name] => Wrapper<ResultPropertyCollection>.Wrap<Win32ResultPropertyValueCollection, ResultPropertyValueCollection>(Wrapped[name]);
        #endregion
    }
}
