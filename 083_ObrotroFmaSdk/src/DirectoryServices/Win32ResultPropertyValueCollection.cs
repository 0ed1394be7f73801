/*
 * Gives read-only access to one result property's values by forwarding to the framework
 * ResultPropertyValueCollection. IsSynchronized, SyncRoot and CopyTo go through ICollection
 * because its base implements them explicitly.
 */
using System;
using System.Collections;
using System.DirectoryServices;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    internal class Win32ResultPropertyValueCollection : Wrapper<ResultPropertyValueCollection>, IResultPropertyValueCollection
    {
        public Win32ResultPropertyValueCollection(ResultPropertyValueCollection src) : base(src) { }
        public Win32ResultPropertyValueCollection() : base(null) { }

        #region IResultPropertyValueCollection Members
        #region ICollection Members

        public int Count => ((ICollection)Wrapped).Count;

        public bool IsSynchronized => ((ICollection)Wrapped).IsSynchronized;

        public object SyncRoot => ((ICollection)Wrapped).SyncRoot;

        /// <summary>
        /// Values come back typed as object, as the framework stored them, so callers must cast. An
        /// index outside 0 to Count-1 throws.
        /// </summary>
        public object this[int index] => Wrapped[index];

        public IEnumerator GetEnumerator() => ((ICollection)Wrapped).GetEnumerator();

        public void CopyTo(Array array, int index) => ((ICollection)Wrapped).CopyTo(array, index);
        #endregion
        #endregion
    }
}
