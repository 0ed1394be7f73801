/*
 * Forwards every list and collection member of IPropertyValueCollection to a framework
 * PropertyValueCollection. Edits therefore land in the entry's property cache and reach the
 * directory only when the entry commits. Members that CollectionBase implements explicitly, or
 * defines itself, are reached through casts to ICollection, IList or CollectionBase.
 */
using System;
using System.Collections;
using System.DirectoryServices;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    internal class Win32PropertyValueCollection : Wrapper<PropertyValueCollection>, IPropertyValueCollection
    {
        public Win32PropertyValueCollection(PropertyValueCollection src) : base(src) { }
        public Win32PropertyValueCollection() : base(null) { }

        #region IPropertyValueCollection Members
        #region ICollection Members

        public int Count => ((ICollection)Wrapped).Count;

        public bool IsSynchronized => ((ICollection)Wrapped).IsSynchronized;

        public object SyncRoot => ((ICollection)Wrapped).SyncRoot;

        /// <summary>
        /// Reading gives null for no values, the single value for one, or an object array for
        /// several. Writing replaces all values, and writing null clears them.
        /// </summary>
        public object Value { get => Wrapped.Value; set => Wrapped.Value = value; }
        #endregion
        #region IList Members

        public bool IsFixedSize => ((IList)Wrapped).IsFixedSize;

        public bool IsReadOnly => ((IList)Wrapped).IsReadOnly;

        public object this[int index] { get => Wrapped[index]; set => Wrapped[index] = value; }

        /// <summary>
        /// Returns the index at which the value was stored.
        /// </summary>
        public int Add(object value) => Wrapped.Add(value);

        public void Clear() => ((CollectionBase)Wrapped).Clear();

        public bool Contains(object value) => Wrapped.Contains(value);

        public int IndexOf(object value) => Wrapped.IndexOf(value);

        public void Insert(int index, object value) => Wrapped.Insert(index, value);

        public void Remove(object value) => Wrapped.Remove(value);

        /// <summary>
        /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        public void RemoveAt(int index) => ((CollectionBase)Wrapped).RemoveAt(index);

        public void CopyTo(Array array, int index) => ((ICollection)Wrapped).CopyTo(array, index);

        public IEnumerator GetEnumerator() => ((ICollection)Wrapped).GetEnumerator();
        #endregion
        #endregion
    }
}
