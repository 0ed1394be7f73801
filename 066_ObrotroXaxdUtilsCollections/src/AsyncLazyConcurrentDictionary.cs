/*
 * Caches values produced by an asynchronous generator for each key, so that a key is generated at
 * most once while callers take the lock. GetAsync first reads the concurrent dictionary without
 * locking. On a miss it takes the single-slot semaphore, checks again, runs the generator the
 * constructor supplied and stores the result. ClearAsync empties the cache under the same
 * semaphore.
 */
namespace Obrotro.Xaxd.Utils.Collections {
    using Microsoft.Extensions.Logging;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// This dictionary asynchronously generates values in a multi-thread safe fashion.  Caches all values as long as this object is held.
    /// </summary>
    public sealed class AsyncLazyConcurrentDictionary<TKey, TValue> {
        private readonly ConcurrentDictionary<TKey, TValue> _dictionary;
        private readonly Func<TKey, Task<TValue>> _generateValueAsync;
        private readonly Func<TKey, ILogger, Task<TValue>> _generateValueAsyncWithLogger;
        /// <summary>
        /// The count is one, so locked generation is serialized across all keys, not per key: a
        /// slow generator for one key delays misses on every other key.
        /// </summary>
        private readonly SemaphoreSlim _lockingSemaphore = new SemaphoreSlim(1);

        public AsyncLazyConcurrentDictionary(Func<TKey, Task<TValue>> generateValueAsync) {
            this._generateValueAsync = generateValueAsync ?? throw new ArgumentNullException(nameof(generateValueAsync));
            this._dictionary = new ConcurrentDictionary<TKey, TValue>();
        }

        public AsyncLazyConcurrentDictionary(Func<TKey, ILogger, Task<TValue>> generateValueAsync)
        {
            this._generateValueAsyncWithLogger = generateValueAsync ?? throw new ArgumentNullException(nameof(generateValueAsync));
            this._dictionary = new ConcurrentDictionary<TKey, TValue>();
        }

        public AsyncLazyConcurrentDictionary(IEqualityComparer<TKey> comparer, Func<TKey, Task<TValue>> generateValueAsync) {
            this._generateValueAsync = generateValueAsync ?? throw new ArgumentNullException(nameof(generateValueAsync));
            this._dictionary = new ConcurrentDictionary<TKey, TValue>(comparer);
        }

        /// <summary>
        /// With takeLock false the semaphore is skipped, so concurrent misses on one key can each
        /// run the generator, and the last write wins. The token only cancels the wait for the
        /// semaphore, not the generator.
        /// </summary>
        public async Task<TValue> GetAsync(TKey key, bool takeLock = true, CancellationToken cancellationToken = default, ILogger logger = null)
        {
            if (this._dictionary.TryGetValue(key, out var value)) {
                return value;
            }

            // A cancelled wait throws before the try block, so the finally never releases a slot
            // that was not acquired.
            if (takeLock) { await this._lockingSemaphore.WaitAsync(cancellationToken); }
            try {
                // This second check finds a value stored by another caller while this one waited.
                if (this._dictionary.TryGetValue(key, out value)) {
                    return value;
                }

                // The logger-aware generator is used whenever that constructor was used, receiving
                // the passed logger, which may be null; otherwise the plain generator runs.
                if (this._generateValueAsyncWithLogger != null)
                {
                    value = await this._generateValueAsyncWithLogger(key, logger);
                }
                else
                {
                    value = await this._generateValueAsync(key);
                }

                // If the generator throws, this store is skipped and the key stays uncached, so a
                // later call tries again.
                this._dictionary[key] = value;
                return value;
            } finally {
                if (takeLock) { this._lockingSemaphore.Release(); }
            }
        }

        public async Task ClearAsync(CancellationToken cancellationToken = default) {
            await this._lockingSemaphore.WaitAsync(cancellationToken);
            try {
                _dictionary.Clear();
            } finally {
                this._lockingSemaphore.Release();
            }
        }
    }
}
