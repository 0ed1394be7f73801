/*
 * Keeps loaded objects in memory indefinitely and keeps them current through periodic batched
 * refreshes. The settings carry the refresh period, the batch size and a lazily built Polly
 * circuit breaker, and the cache registers itself in them on construction. Lookups use a
 * case-insensitive concurrent dictionary and fall back to the populate function on a miss. A timer
 * calls RefreshAsync every CacheRefreshInSecs, and an interlocked flag stops runs from
 * overlapping. Dispose stops the timer and leaves the items in place.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Obrotro.Xaxd.Rest.Client.Interfaces;
using Polly;

namespace Obrotro.Xaxd.Rest.Client.Core
{
    /// <summary>Settings of a <see cref="PerpetualStoreCache{T, TException}"/>.</summary>
    public class PerpetualStoreCacheSettings<T, TException> : IStoreCacheSettings<T, TException>
        where T : class
        where TException : Exception
    {
        /// <summary>
        /// Built on the first read of Policy from the break settings as they are at that moment;
        /// changing those two properties afterwards does not alter a breaker already built.
        /// </summary>
        private AsyncPolicy _policy;

        public IStoreCache<T, TException> StoreCache { get; set; }

        public IClientBase Client { get; set; }

        /// <summary>
        /// With the defaults, five handled TException throws in a row open the breaker for 30
        /// seconds.
        /// </summary>
        public int DurationOfBreakInSecs { get; set; } = 30;

        public int ExceptionsAllowedBeforeBreaking { get; set; } = 5;

        /// <summary>
        /// Read once, by the cache constructor, as the timer period; values below 1 are raised to 1
        /// second.
        /// </summary>
        public int CacheRefreshInSecs { get; set; } = 60;

        /// <summary>
        /// The batch size for RefreshAsync; values below 1 are treated as 1.
        /// </summary>
        public int MaxItemPerRefresh { get; set; } = 100;

        /// <summary>Gets or sets the policy refreshes run under; by default a circuit breaker on TException.</summary>
        public AsyncPolicy Policy
        {
            get => _policy ??= Polly.Policy.Handle<TException>().CircuitBreakerAsync(ExceptionsAllowedBeforeBreaking, TimeSpan.FromSeconds(DurationOfBreakInSecs));
            set => _policy = value;
        }
    }

    /// <summary>
    /// A cache that keeps every object it ever loaded. A miss is loaded by the populate function (a
    /// null result is kept as the "non-existent" marker); a timer hands the cached keys, in batches,
    /// to the refresh function and applies its answer: Updated replaces an entry, Deleted drops it,
    /// NotChanged and None keep it.
    /// </summary>
    public class PerpetualStoreCache<T, TException> : IStoreCache<T, TException>
        where T : class
        where TException : Exception
    {
        /// <summary>
        /// Keys compare with OrdinalIgnoreCase, so "Key" and "KEY" share one entry, and refresh
        /// answers keyed in any casing update the same item.
        /// </summary>
        private readonly ConcurrentDictionary<string, T> _items = new ConcurrentDictionary<string, T>(StringComparer.OrdinalIgnoreCase);
        private readonly Func<PerpetualStoreCache<T, TException>, string, string, Task<T>> _populateFunc;
        private readonly Func<PerpetualStoreCache<T, TException>, IEnumerable<string>, Task<IDictionary<string, Tuple<T, StoreCacheObjectState>>>> _refreshFunc;
        private readonly Timer _timer;
        private int _refreshing;

        public PerpetualStoreCache(string name,
            Func<PerpetualStoreCache<T, TException>, Task> initialPopulateFunc,
            Func<PerpetualStoreCache<T, TException>, string, string, Task<T>> populateFunc,
            Func<PerpetualStoreCache<T, TException>, IEnumerable<string>, Task<IDictionary<string, Tuple<T, StoreCacheObjectState>>>> refreshFunc,
            PerpetualStoreCacheSettings<T, TException> settings,
            T nonAccessibleObj,
            T nonExistentObj,
            ILogger logger)
        {
            Name = name;
            _populateFunc = populateFunc;
            _refreshFunc = refreshFunc;
            Settings = settings ?? new PerpetualStoreCacheSettings<T, TException>();
            // Sharing one settings object between caches leaves StoreCache pointing at whichever
            // cache was built last.
            Settings.StoreCache = this;
            NonAccessibleObj = nonAccessibleObj;
            NonExistentObj = nonExistentObj;
            Logger = logger;
            if (initialPopulateFunc != null)
            {
                // The initial load runs on the thread pool and is not awaited, so the constructor
                // returns before it finishes and any exception it throws is not observed here.
                _ = Task.Run(() => initialPopulateFunc(this));
            }
            // For example, CacheRefreshInSecs 60 gives a first refresh 60 seconds after
            // construction and then one every 60 seconds; 0 or a negative value becomes 1 second.
            var period = TimeSpan.FromSeconds(Math.Max(1, Settings.CacheRefreshInSecs));
            // The callback discards the task; RefreshAsync catches its own exceptions.
            _timer = new Timer(_ => _ = RefreshAsync(), null, period, period);
        }

        public string Name { get; }

        public StoreCachePolicy CachePolicy { get; } = new StoreCachePolicy { PolicyType = StoreCachePolicyType.Perpetual };

        public IStoreCacheSettings<T, TException> Settings { get; }

        public T NonExistentObj { get; }

        public T NonAccessibleObj { get; }

        public ILogger Logger { get; }

        /// <summary>
        /// Overwrites any existing entry and returns the value stored.
        /// </summary>
        public Task<T> AddAsync(string key, T value) => Task.FromResult(_items[key] = value);

        public async Task<T> GetAsync(string key, string correlationId = default)
        {
            if (_items.TryGetValue(key, out var value))
            {
                return value;
            }
            // A null from populate is stored as NonExistentObj, so the key is cached either way
            // and is not loaded again on the next call.
            value = await _populateFunc(this, key, correlationId).ConfigureAwait(false) ?? NonExistentObj;
            // Two callers that miss the same key at once may both run populate; GetOrAdd keeps the
            // first value stored, and both callers get that value.
            return _items.GetOrAdd(key, value);
        }

        /// <summary>
        /// Never calls populate; a key that was never cached gives null.
        /// </summary>
        public Task<T> GetWithoutPopulationAsync(string key) => Task.FromResult(_items.TryGetValue(key, out var value) ? value : null);

        /// <summary>
        /// After removal, the next GetAsync for the key runs populate again.
        /// </summary>
        public Task<T> RemoveAsync(string key) => Task.FromResult(_items.TryRemove(key, out var value) ? value : null);

        /// <summary>Hands the cached keys to the refresh function, MaxItemPerRefresh at a time, and applies the answers.</summary>
        public async Task RefreshAsync()
        {
            // Exchange sets the flag and returns its old value, so a 1 means a run is already in
            // progress, for example a slow refresh outlasting the timer period, and this call
            // returns at once; without a refresh function nothing is refreshed.
            if (_refreshFunc == null || Interlocked.Exchange(ref _refreshing, 1) == 1)
            {
                return;
            }
            try
            {
                // Keys is a snapshot, so items added during the run wait for the next one; for
                // example, 250 keys with MaxItemPerRefresh 100 go out as batches of 100, 100 and
                // 50.
                foreach (var batch in _items.Keys.Chunk(Math.Max(1, Settings.MaxItemPerRefresh)))
                {
                    var answers = await _refreshFunc(this, batch).ConfigureAwait(false);
                    // A null answer means no changes for that batch, and keys missing from an
                    // answer stay as they are.
                    foreach (var answer in answers ?? new Dictionary<string, Tuple<T, StoreCacheObjectState>>())
                    {
                        if (answer.Value.Item2 == StoreCacheObjectState.Updated)
                        {
                            // Updated can also add a key the cache did not hold, and a null object
                            // is stored as NonExistentObj.
                            _items[answer.Key] = answer.Value.Item1 ?? NonExistentObj;
                        }
                        else if (answer.Value.Item2 == StoreCacheObjectState.Deleted)
                        {
                            _items.TryRemove(answer.Key, out _);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A failure stops the remaining batches of this run; the next tick starts again
                // with all cached keys.
                Logger?.LogWarning($"{Name}: refresh failed, {e.GetType()}: {e.Message}");
            }
            finally
            {
                // The flag is cleared in finally, so a failed run does not block later ones.
                Interlocked.Exchange(ref _refreshing, 0);
            }
        }

        /// <summary>
        /// Stops future ticks; a refresh already running is not cancelled.
        /// </summary>
        public void Dispose() => _timer.Dispose();
    }
}
