using System;
using System.Collections;

namespace Obrotro.Fma.Sdk
{
    /// <summary>
    /// Base of the thin adapters that put a framework object behind one of this library's
    /// interfaces. Adapters built by <see cref="Wrap{TWrapper,TInner}"/> use their parameterless
    /// constructor and get the wrapped object set afterwards.
    /// </summary>
    public abstract class Wrapper<T>
    {
        protected Wrapper(T wrapped)
        {
            this.Wrapped = wrapped;
        }

        protected internal T Wrapped { get; private set; }

        /// <summary>
        /// Wraps inner in a new TWrapper; a null inner gives null.
        /// </summary>
        public static TWrapper Wrap<TWrapper, TInner>(TInner inner)
            where TWrapper : Wrapper<TInner>, new()
        {
            if (inner == null)
            {
                return null;
            }

            var wrapper = new TWrapper();
            wrapper.Wrapped = inner;
            return wrapper;
        }
    }

    /// <summary>
    /// Adapter that owns the wrapped object: disposing the adapter disposes it.
    /// </summary>
    public abstract class Disposable<T> : Wrapper<T>, IDisposable where T : IDisposable
    {
        protected Disposable(T wrapped) : base(wrapped) { }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && this.Wrapped != null)
            {
                this.Wrapped.Dispose();
            }
        }
    }

    /// <summary>
    /// Adapter over a framework collection whose enumeration gives each TItem wrapped in a new
    /// TWrapper.
    /// </summary>
    public abstract class EnumerableCollection<TCollection, TWrapper, TItem> : Wrapper<TCollection>, IEnumerable
        where TCollection : IEnumerable
        where TWrapper : Wrapper<TItem>, new()
    {
        protected EnumerableCollection(TCollection wrapped) : base(wrapped) { }

        public IEnumerator GetEnumerator()
        {
            foreach (TItem item in this.Wrapped)
            {
                yield return Wrap<TWrapper, TItem>(item);
            }
        }
    }

    /// <summary>
    /// Enumerable adapter that owns the wrapped collection: disposing the adapter disposes it.
    /// </summary>
    public abstract class DisposableCollection<TCollection, TWrapper, TItem> : EnumerableCollection<TCollection, TWrapper, TItem>, IDisposable
        where TCollection : IEnumerable, IDisposable
        where TWrapper : Wrapper<TItem>, new()
    {
        protected DisposableCollection(TCollection wrapped) : base(wrapped) { }

        public void Dispose()
        {
            if (this.Wrapped != null)
            {
                this.Wrapped.Dispose();
            }

            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Adapter over a framework dictionary whose values are TValue; reading a value through the
    /// object indexer or Values gives it wrapped in a new TWrapper, while keys and the remaining
    /// members pass straight through.
    /// </summary>
    public abstract class Dictionary<TDictionary, TWrapper, TValue> : Wrapper<TDictionary>, IDictionary
        where TDictionary : IDictionary
        where TWrapper : Wrapper<TValue>, new()
    {
        protected Dictionary(TDictionary wrapped) : base(wrapped) { }

        object IDictionary.this[object key]
        {
            get => Wrap<TWrapper, TValue>((TValue)this.Wrapped[key]);
            set => this.Wrapped[key] = value;
        }

        public ICollection Keys => this.Wrapped.Keys;

        public ICollection Values
        {
            get
            {
                var values = new ArrayList();
                foreach (TValue value in this.Wrapped.Values)
                {
                    values.Add(Wrap<TWrapper, TValue>(value));
                }

                return values;
            }
        }

        public bool IsReadOnly => this.Wrapped.IsReadOnly;

        public bool IsFixedSize => this.Wrapped.IsFixedSize;

        public int Count => this.Wrapped.Count;

        public bool IsSynchronized => this.Wrapped.IsSynchronized;

        public object SyncRoot => this.Wrapped.SyncRoot;

        public void Add(object key, object value) => this.Wrapped.Add(key, value);

        public void Clear() => this.Wrapped.Clear();

        public bool Contains(object key) => this.Wrapped.Contains(key);

        public IDictionaryEnumerator GetEnumerator() => this.Wrapped.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => this.Wrapped.GetEnumerator();

        public void Remove(object key) => this.Wrapped.Remove(key);

        public void CopyTo(Array array, int index) => this.Wrapped.CopyTo(array, index);
    }
}
