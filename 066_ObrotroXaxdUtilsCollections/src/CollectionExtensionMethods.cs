namespace Obrotro.Xaxd.Utils.Collections
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    public static class CollectionExtensionMethods
    {
        /// <summary>
        /// Order-sensitive hash: for items hashing 1 and 2 the result is (487*31+1)*31+2. A null
        /// item throws.
        /// </summary>
        public static int GetSequenceHashCode<T>(this ICollection<T> sequence) =>
            sequence.Aggregate(487, (current, item) => current * 31 + item.GetHashCode());

        public static ICollection<T> ForEach<T>(this ICollection<T> items, Action<T> action, Action<T, Exception> exceptionHandler = null, Action complete = null) {
            foreach (var item in items) {
                try {
                    action(item);
                } catch (Exception e) {
                    // Without a handler the first failure stops the loop and complete is not
                    // invoked.
                    if (exceptionHandler == null) { throw; }
                    exceptionHandler(item, e);
                }
            }
            complete?.Invoke();
            return items;
        }

        public static async Task<ICollection<T>> ForEachAsync<T>(this ICollection<T> items, Func<T, Task> action, Action<T, Exception> exceptionHandler = null, Action complete = null) {
            foreach (var item in items) {
                try {
                    await action(item).ConfigureAwait(false);
                } catch (Exception e) {
                    if (exceptionHandler == null) { throw; }
                    exceptionHandler(item, e);
                }
            }
            complete?.Invoke();
            return items;
        }

        /// <summary>
        /// Runs eagerly and returns the same sequence, so a lazy source is enumerated again by
        /// whoever uses the result.
        /// </summary>
        public static IEnumerable<T> ForEach<T>(this IEnumerable<T> items, Action<T> action, Action<T, Exception> exceptionHandler = null, Action complete = null) {
            foreach (var item in items) {
                try {
                    action(item);
                } catch (Exception e) {
                    if (exceptionHandler == null) { throw; }
                    exceptionHandler(item, e);
                }
            }
            complete?.Invoke();
            return items;
        }

        public static async Task<IEnumerable<T>> ForEachAsync<T>(this IEnumerable<T> items, Func<T, Task> action, Action<T, Exception> exceptionHandler = null, Action complete = null) {
            foreach (var item in items) {
                try {
                    await action(item).ConfigureAwait(false);
                } catch (Exception e) {
                    if (exceptionHandler == null) { throw; }
                    exceptionHandler(item, e);
                }
            }
            complete?.Invoke();
            return items;
        }

        public static async Task<T[]> ForEachAsync<T>(this T[] items, Func<T, Task> action, Action<T, Exception> exceptionHandler = null, Action complete = null) {
            foreach (var item in items) {
                try {
                    await action(item).ConfigureAwait(false);
                } catch (Exception e) {
                    if (exceptionHandler == null) { throw; }
                    exceptionHandler(item, e);
                }
            }
            complete?.Invoke();
            return items;
        }

        public static T[] ForEach<T>(this T[] items, Action<T> action, Action<T, Exception> exceptionHandler = null, Action complete = null) {
            foreach (var item in items) {
                try {
                    action(item);
                } catch (Exception e) {
                    if (exceptionHandler == null) { throw; }
                    exceptionHandler(item, e);
                }
            }
            complete?.Invoke();
            return items;
        }

        public static ICollection<T> LocateFirst<T>(this ICollection<T> items, Func<T, bool> predicate, Action<T> onFound, Action onNotFound = null) {
            var matches = items.Where(predicate).Take(1).ToList();
            // onFound runs only when an item matched, even if that item equals the default value.
            if (matches.Count > 0) {
                onFound?.Invoke(matches[0]);
            } else {
                onNotFound?.Invoke();
            }
            return items;
        }

        public static IEnumerable<IEnumerable<T>> Batch<T>(this IEnumerable<T> collection, int batchSize) {
            if (collection == null) { throw new ArgumentNullException(nameof(collection)); }
            if (batchSize <= 0) { throw new ArgumentException("Batch size must be greater than zero", nameof(batchSize)); }
            return collection.BatchInternal(batchSize);
        }

        private static IEnumerable<IEnumerable<T>> BatchInternal<T>(this IEnumerable<T> collection, int batchSize) {
            // A collection that fits in one batch is returned as is, not copied, so later changes
            // to it show through the batch.
            if (collection is ICollection<T> list) {
                if (list.Count == 0) { yield break; }
                if (list.Count <= batchSize) {
                    yield return list; // the whole collection fits into a single batch.
                    yield break;
                }
            }

            using (var enumerator = collection.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    int currentBatchSize = batchSize;
                    var batch = new List<T>(currentBatchSize);
                    do {
                        batch.Add(enumerator.Current);
                    } while (--currentBatchSize > 0 && enumerator.MoveNext()); // exit if batch is full or collection is done.
                    yield return batch; // we know batch has at least one entry at this point, no need to check again.
                }
            }
        }

        /// <summary>
        /// Create a batched sequence of the given collection.  This will call takeWhile for every member of the collection until !takeWhile(next, length).  The length is the number of items
        /// already in the current batch (since the member we are looking at has not yet been added too the batch).  So for the first item,
        /// takeWhile will be called with a length of 0, the second item will be called with a length of 1, etc, until all items are taken or !takeWhile.  This function exists because
        /// sometimes it isn't possibly to know when to stop an enumerable (like when batching a network socket read). 
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Batch<T>(this IEnumerable<T> collection, Action batchInitializer, Func<T, int, bool> takeWhile) {
            if (collection == null) { throw new ArgumentNullException(nameof(collection)); }
            if (batchInitializer == null) { throw new ArgumentNullException(nameof(batchInitializer)); }
            if (takeWhile == null) { throw new ArgumentNullException(nameof(takeWhile)); }
            return collection.BatchInternal(batchInitializer, takeWhile);
        }

        public static IEnumerable<IEnumerable<T>> Batch<T>(this IEnumerable<T> collection, Func<T, int, bool> takeWhile) {
            if (collection == null) { throw new ArgumentNullException(nameof(collection)); }
            if (takeWhile == null) { throw new ArgumentNullException(nameof(takeWhile)); }
            return collection.BatchInternal(null, takeWhile);
        }


        private static IEnumerable<IEnumerable<T>> BatchInternal<T>(this IEnumerable<T> collection, Action batchInitializer, Func<T, int, bool> takeWhile) {
            // An empty collection yields no batches at all, whereas an item rejected at length 0
            // throws below.
            if (collection is ICollection<T> list && list.Count == 0) { yield break; }

            var nextBatchSize = 0;
            using (var enumerator = collection.GetEnumerator()) {
                var next = enumerator.MoveNext();
                while (next) {
                    // Capacity starts at the largest batch seen so far; the first batch starts at
                    // zero.
                    var batch = new List<T>(nextBatchSize);
                    int currentBatchSize = 0;
                    batchInitializer?.Invoke();
                    while (next && takeWhile(enumerator.Current, currentBatchSize)) {
                        batch.Add(enumerator.Current);
                        currentBatchSize++;
                        next = enumerator.MoveNext();
                    }

                    if (currentBatchSize > nextBatchSize) {
                        // remember this batch size as we will probably see this request again, and this will allow us to init the List to proper size.
                        nextBatchSize = currentBatchSize;
                    }
                    // If takeWhile rejects an item with length 0 no progress can be made, so this
                    // throws instead of looping forever.
                    yield return currentBatchSize != 0 ? batch : throw new InvalidOperationException("Empty batches are not supported");
                }
            }
        }

        /// <summary>
        /// An ICollection is returned as is; any other sequence is materialized into a list once.
        /// </summary>
        public static ICollection<T> AsCollection<T>(this IEnumerable<T> collection) =>
            collection is null ? Array.Empty<T>() : collection as ICollection<T> ?? collection.ToList();
    }
}
