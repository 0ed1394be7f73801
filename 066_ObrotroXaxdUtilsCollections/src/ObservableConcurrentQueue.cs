/*
 * A queue that raises CollectionChanged on the calling thread after each Enqueue and each
 * successful TryDequeue. These methods hide the base methods rather than override them, so calls
 * made through a ConcurrentQueue<T> reference raise no event.
 */
namespace Obrotro.Xaxd.Utils.Collections {
    using System.Collections.Concurrent;
    using System.Collections.Specialized;

    public sealed class ObservableConcurrentQueue<T> : ConcurrentQueue<T>, INotifyCollectionChanged {        
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public new void Enqueue(T item) {
            base.Enqueue(item);
            this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
        }

        public new bool TryDequeue(out T result) {
            if (base.TryDequeue(out result)) {
                this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, result));
                return true;
            }
            return false;
        }
    }
}
