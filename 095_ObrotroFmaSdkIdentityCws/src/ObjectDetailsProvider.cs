/*
 * Resolves users, machines, domains, forests, containers and sites through CwsHelper calls, and
 * keeps a per-customer forest and domain cache inside Settings. Initialize checks the settings,
 * disposes any previous helpers and timer, and, unless caching is disabled or external, starts a
 * timer that runs DomainRefresh at once and then periodically; DomainRefresh merges fresh
 * discovery results with the previous cache. Most lookups split the identity in
 * GetProperIdentityAndDomainInfo, resolve the domain through GetDomainInfo,
 * CallLocateForestDomain, CachedDomains and LocateDomain, then call the matching CwsHelper method.
 * A one-slot SemaphoreSlim marks a refresh in progress; readers take it and release it at once so
 * they block until the refresh ends. Initialize must run before any other member, because
 * _settings and _cwsHelper are only set there.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.Directory.Api.Client.Models;
using Obrotro.CloudServices.Identity.Api;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using Obrotro.Fma.Sdk.Identity.Interface;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.Transactions;
using JetBrains.Annotations;
using Newtonsoft.Json;
using RequestQueryOptions = Obrotro.CloudServices.Directory.Api.Client.Models.RequestQueryOptions;

namespace Obrotro.Fma.Sdk.Identity.Cws
{
   // sealed to satisfy ca1001 : disposable but uses IDisposable incorrectly
   internal sealed class ObjectDetailsProvider : IDisposable
   {
      /// <summary>
      /// Guards only the semaphore-count check at the top of DomainRefresh, so that a tick finding
      /// a refresh already running logs and returns instead of blocking.
      /// </summary>
      private readonly object _domainRefreshLock = new();
      /// <summary>
      /// Initial count of one: DomainRefresh holds it for its whole run, and CachedForests,
      /// CachedDomains and CallLocateForestDomain take it and release it at once, which makes them
      /// wait until a running refresh has finished.
      /// </summary>
      private readonly SemaphoreSlim _domainRefreshSemaphore = new(1);
      /// <summary>
      /// Serializes Initialize and Shutdown. Initialize calls Shutdown while already holding this
      /// lock, which works because C# lock (Monitor) is reentrant on the same thread.
      /// </summary>
      private readonly object _initLock = new();
      /// <summary>
      /// Earliest UTC time at which PopulateEmptyCache may fetch again once the first refresh has
      /// completed. It starts at construction time, so the first check after that refresh passes at
      /// once and pushes the time _retryIntervalMins ahead.
      /// </summary>
      private DateTime _nextRetryTime = DateTime.UtcNow;
      private readonly object _retryLock = new();
      /// <summary>
      /// UTC time of the last back-off refresh in CallLocateForestDomain. MinValue makes the first
      /// back-off check pass at once.
      /// </summary>
      private DateTime _lastRetryOnFailureTime = DateTime.MinValue;
      private readonly object _retryOnFailureLock = new();
      /// <summary>
      /// Current back-off for forced refreshes triggered by a subscription domain that is missing
      /// from the cache. It doubles after each such forced refresh up to 3600 seconds and resets to
      /// one second when the subscription domain count changes.
      /// </summary>
      private TimeSpan _retryIntervalOnFailureSecs = TimeSpan.FromSeconds(1);
      /// <summary>
      /// Set only by Dispose(bool). The finally block of DomainRefresh reads it to avoid releasing
      /// a semaphore that Dispose has already disposed.
      /// </summary>
      private bool _disposed;
      /// <summary>
      /// Maps a domain string that missed the cache to the UTC time its last forced check began. It
      /// throttles those checks to one per 30 seconds per name. The key is the exact string, so
      /// "corp" and "CORP" are throttled separately, and an entry is removed once a forced refresh
      /// finds the domain.
      /// </summary>
      private readonly ConcurrentDictionary<string, DateTime> _domainsNotFound = new();
      /// <summary>
      /// Separate locks for writing the forest cache and the domain cache. They serialize Add calls
      /// made from this instance only; reads through TryGetValue do not take them.
      /// </summary>
      private readonly object forestCacheLock = new();
      private readonly object domainCacheLock = new();

      /// <summary>
      /// Holds the configuration, the ForestCache and DomainCache stores and the customer id used
      /// in cache keys and log prefixes. Initialize sets it and Shutdown clears it.
      /// </summary>
      [NotNull] private Settings _settings;
      /// <summary>
      /// Periodic refresh timer. It exists only while the domain cache is enabled and not external.
      /// CallLocateForestDomain reschedules it after a forced refresh.
      /// </summary>
      private System.Threading.Timer _domainRefreshTimer;
      private CwsHelper _cwsHelper;
      private TrustHelper _trustHelper;
      /// <summary>
      /// Largest number of filter entries sent in one bulk lookup request. GetDomains also uses it
      /// as the forest count limit when aggregating across forests.
      /// </summary>
      private const int CwsFetchLimit = 100;
      /// <summary>
      /// Cool-down in minutes between fetches made by PopulateEmptyCache once the first refresh has
      /// completed.
      /// </summary>
      private const int _retryIntervalMins = 2;
      /// <summary>
      /// Set in the finally block of DomainRefresh whenever the provider is not disposed, even
      /// after a failed or empty refresh. Until it is set, PopulateEmptyCache fetches on every call
      /// without throttling.
      /// </summary>
      private bool _firstDomainRefreshDone;
      /// <summary>
      /// Subscription domain count seen at the last check. It starts at zero, so the first check
      /// that returns any subscription domains counts as a change and forces a refresh.
      /// </summary>
      private int _subscriptionDomainsCount;

      /// <summary>
      /// Must be called before any lookup. Calling it again tears down the previous helpers and
      /// timer and builds new ones from the given settings.
      /// </summary>
      public void Initialize(Settings settings)
      {
         mtTraceMsg("ObjectDetailsProvider.Initialize: Entry");

         lock (_initLock)
         {
            // Both URIs are required. A missing one throws before anything is torn down, so a
            // failed re-initialization leaves the previous state in place.
            if (string.IsNullOrEmpty(settings.IdentityUri))
            {
               throw new ArgumentNullException(nameof(settings), "The identity uri is missing");
            }

            if (string.IsNullOrEmpty(settings.TicketingUri))
            {
               throw new ArgumentNullException(nameof(settings), "The ticketing uri is missing");
            }

            // Disposes the previous helpers and stops the previous timer before the new ones are
            // created. Shutdown also sets _settings to null, which the assignment below restores.
            Shutdown();

            _cwsHelper = new CwsHelper(settings);
            _trustHelper = new TrustHelper(settings);
            _settings = settings;

            // With the domain cache disabled no timer is created, and CallLocateForestDomain and
            // GetForests fetch from the service on every call.
            if (!settings.DisableDomainCache)
            {
               // With an external cache no timer is started here. The caches are filled on demand
               // by PopulateEmptyCache, or by the forced refresh in CallLocateForestDomain when a
               // domain is missing.
               if (settings.UseExternalCache)
               {
                  mtTraceMsg("ObjectDetailsProvider.Initialize: No background refresh for External cache");
                  return;
               }

               // The timer is created with a due time of zero, so the first DomainRefresh starts
               // on a thread-pool thread right away. Later ticks follow every
               // DomainInfoRefreshIntervalInMins minutes and receive a null state.
               string trace = $"ObjectDetailsProvider.Initialize: Starting Domain refresh thread - Refresh period every {settings.DomainInfoRefreshIntervalInMins} mins.";
               mtTraceMsg(trace);

               // Create a timer thread to do periodic discovery of forests, domains, etc., and cache it locally

               //
               // Since Forests/Domains etc. are discovered only once at startup, we need a periodic refresh mechanism to
               // do re-discovery.
               //
               _domainRefreshTimer = new System.Threading.Timer(DomainRefresh, null, TimeSpan.FromMinutes(0), TimeSpan.FromMinutes(settings.DomainInfoRefreshIntervalInMins));
            }
            else
            {
               mtTraceMsg("ObjectDetailsProvider.Initialize: NOT Starting domain refresh thread, as domain caching is disabled");
            }
         }
      }

      /// <summary>
      /// Disposes both helpers and the timer, and clears _settings. Until Initialize runs again,
      /// GetTenantPrefix returns an empty prefix.
      /// </summary>
      [PublicAPI("Notifies to cleanup objects")]
      private void Shutdown()
      {
         lock (_initLock)
         {
            mtTraceMsg("ObjectDetailsProvider.Shutdown");

            _settings = null;

            if (_cwsHelper != null)
            {
               _cwsHelper.Dispose();
               _cwsHelper = null;
            }

            if (_trustHelper != null)
            {
               _trustHelper.Dispose();
               _trustHelper = null;
            }

            if (_domainRefreshTimer != null)
            {
               // Passing -1 (Timeout.Infinite) as both due time and period stops further callbacks
               // from being scheduled before the timer is disposed.
               _domainRefreshTimer.Change(-1, -1);
               _domainRefreshTimer.Dispose();
               _domainRefreshTimer = null;
            }
         }
      }

      public string RemoveDomainFromIdentityString(string identity)
      {
         int index = identity.IndexOf('\\');
         if (index >= 0)
         {
            identity = identity.Substring(index + 1);
         }

         return identity;
      }

      // Callback to do periodic Domain refresh 
      private void DomainRefresh([CanBeNull] object state)
      {
         // A timer tick that finds the semaphore already taken logs and returns, so a slow refresh
         // does not pile up waiting ticks behind it.
         lock (_domainRefreshLock)
         {
            if (_domainRefreshSemaphore.CurrentCount == 0)
            {
               mtTraceMsg("ObjectDetailsProvider.DomainRefresh: Skipping run, as a Domain refresh is in progress");
               return;
            }
         }

         try
         {
            // Held until the finally block, so readers that wait on the semaphore see the cache
            // only after both caches have been rewritten.
            _domainRefreshSemaphore.Wait();

            // A null state, from timer ticks and from CallLocateForestDomain, means fetch
            // everything from the service now. Otherwise the state must already be a tuple of the
            // same shape: forests, domains, and the names of forests whose domain enumeration
            // failed.
            Tuple<IEnumerable<ApiGetForestResult>, IEnumerable<ApiGetDomainsResult>, ConcurrentDictionary<string, byte>> forestsDomains = state == null
                   ? _cwsHelper.GetAllDomainsAmongKnownForests(null, null, null)
                   : (Tuple<IEnumerable<ApiGetForestResult>, IEnumerable<ApiGetDomainsResult>, ConcurrentDictionary<string, byte>>)state;
            // Returning here still runs the finally block, which releases the semaphore and marks
            // the first refresh as done.
            if (forestsDomains == null)
            {
               mtTraceErr("ObjectDetailsProvider.DomainRefresh: Cannot run as no forest or domains were discovered");
               
               return;
            }

            IEnumerable<ApiGetForestResult> forests = forestsDomains.Item1;
            IEnumerable<ApiGetDomainsResult> domains = forestsDomains.Item2;
            ConcurrentDictionary<string, byte> enumerationFailedForestNames = forestsDomains.Item3;

            // Discover and cache forest list

            //
            // Add/Update the cache with the latest view of forests
            //
            Dictionary<string, ApiGetForestResult> existingFmaForests = _settings.ForestCache.TryGetValue(ForestCacheKey);
            if (existingFmaForests != null)
            {
               mtTraceMsg($"ObjectDetailsProvider.DomainRefresh: Previous cycle Forest Cache had {existingFmaForests.Count} forests. [{string.Join(",", existingFmaForests.Keys)}]");
            }

            // Empty or null discovery leaves an empty dictionary. ToDictionary throws
            // ArgumentException on a repeated ForestName (default case-sensitive comparer); the
            // outer catch then logs it and both caches stay as they were.
            Dictionary<string, ApiGetForestResult> fmaForests = new();
            if (forests != null && forests.Any())
            {
               fmaForests = forests.Where(f => f != null && f.ForestName != null).ToDictionary(k => k.ForestName, v => v);
            }

            mtTraceMsg($"ObjectDetailsProvider.DomainRefresh: Discovered {fmaForests.Count} forests. [{string.Join(",", fmaForests.Keys)}]");

            // Do not let the cache get overwritten by an empty list
            //
            // Copy previous cached results to new list
            //
            if (existingFmaForests != null)
            {
               // New discovery wins for names found in both sets, and forests missing from the new
               // discovery are carried over, so the forest cache never loses entries. Example:
               // previous {A, B} and discovered {A, C} give {A, C, B}, with A taken from the new
               // discovery.
               fmaForests = fmaForests
                  .Concat(existingFmaForests.Where(kvp => !fmaForests.ContainsKey(kvp.Key)))
                  .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            }

            // Writes only a non-empty set, so a cycle that finds nothing and had no earlier cache
            // leaves the cache key absent.
            if (fmaForests.Count != 0)
            {
               AddToForestCache(fmaForests);
            }

            // Re-read after the write, only for the trace below.
            existingFmaForests = _settings.ForestCache.TryGetValue(ForestCacheKey);
            if (existingFmaForests != null)
            {
               mtTraceMsg($"ObjectDetailsProvider.DomainRefresh: Forest cache has {existingFmaForests.Count} forests. [{string.Join(",", existingFmaForests.Keys)}]");
            }

            // Discover and cache domains 

            //
            // Add/Update the cache with the latest view of domains
            //
            Dictionary<string, ApiGetDomainsResult> existingDomains = _settings.DomainCache.TryGetValue(DomainCacheKey);
            if (existingDomains != null)
            {
               mtTraceMsg($"ObjectDetailsProvider.DomainRefresh: Previous cycle Domain cache had {existingDomains.Count} domains: [{string.Join(", ", existingDomains.Values.Select(domain => $"[Name:{domain.Name} NetBiosName:{domain.NetBiosName} SID:{domain.SecurityId}]"))}]");
            }

            // Domains are keyed by SecurityId. An entry is kept only if Name, NetBiosName,
            // ForestName and SecurityId are all set and the SID text parses. A repeated SID makes
            // ToDictionary throw, which the outer catch logs before the domain cache is written.
            Dictionary<string, ApiGetDomainsResult> fmaDomains = new();
            if (domains != null && domains.Any())
            {
               fmaDomains = domains
                  .Where(d => d?.Name != null && d.NetBiosName != null && d.ForestName != null && d.SecurityId != null)
                  .Where(d =>
                  {
                     SecurityIdentifier sidTest = null;
                     try
                     {
                        // SecurityIdentifier throws on malformed SID text. The catch turns that
                        // into a filtered-out entry, so a single bad domain does not abort the
                        // refresh.
                        sidTest = new(d.SecurityId);
                     }
                     catch (Exception ex)
                     {
                        mtTraceErr($"ObjectDetailsProvider.DomainRefresh: Failed while converting SID from text form, Input was '{d.SecurityId}', Exception: {ex}");
                     }

                     return sidTest != null;
                  })
                  .ToDictionary(k => k.SecurityId, v => v);
            }

            mtTraceMsg($"ObjectDetailsProvider.DomainRefresh: Discovered {fmaDomains.Count} domains: [{string.Join(", ", fmaDomains.Values.Select(domain => $"[Name:{domain.Name} NetBiosName:{domain.NetBiosName} SID:{domain.SecurityId}]"))}]");

            //
            // Copy previous cached results to new list
            //
            if (existingDomains != null)
            {
               // Unlike forests, an old domain survives only when it was not rediscovered and its
               // forest is in the enumeration-failed set. Example: previous {S1 in F1, S2 in F2}
               // and discovered {S1}: with F2 failed the result is {S1, S2}; with F2 enumerated
               // normally, S2 is dropped and traced.
               fmaDomains = fmaDomains
                  .Concat(existingDomains
                     .Where(kvp =>
                     {
                        // domains of a forest that failed to enumerate are kept in the cache
                        if (!fmaDomains.ContainsKey(kvp.Key) && enumerationFailedForestNames.ContainsKey(kvp.Value.ForestName))
                        {
                           return true;
                        }

                        if (!fmaDomains.ContainsKey(kvp.Key))
                        {
                           mtTraceMsg(
                              $"Domain[Name:{kvp.Value.Name} NetBiosName:{kvp.Value.NetBiosName} SID:{kvp.Value.SecurityId}]" +
                              $"from previous cache is not retained as the associated forest [{kvp.Value.ForestName}] did not enumerate the domain");
                        }

                        return false;
                     }))
                  .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            }

            // If the merge leaves nothing, for example when discovery returned no domains and no
            // forest failed, the write is skipped and the previous cache remains.
            if (fmaDomains.Count != 0)
            {
               AddToDomainCache(fmaDomains);
            }

            existingDomains = _settings.DomainCache.TryGetValue(DomainCacheKey);
            if (existingDomains != null)
            {
               mtTraceMsg($"ObjectDetailsProvider.DomainRefresh: Domain cache after refresh has {existingDomains.Count} domains: [{string.Join(", ", existingDomains.Values.Select(domain => $"[Name:{domain.Name} NetBiosName:{domain.NetBiosName} SID:{domain.SecurityId}]"))}]");
            }
         }
         catch (Exception ex)
         {
            // Every exception is caught and traced here. This callback runs on a timer thread with
            // no caller to report to, and the finally block must still release the semaphore.
            mtTraceErr($"ObjectDetailsProvider.DomainRefresh: Exception: {ex}");
         }
         finally
         {
            // After disposal the semaphore is gone, so this path neither releases it nor marks the
            // first refresh as done.
            if (_disposed)
            {
               mtTraceMsg($"ObjectDetailsProvider.DomainRefresh: Already Disposed! Exiting!");
            }
            else
            {
               // Set even when the refresh failed, so PopulateEmptyCache switches to its throttled
               // mode after the first attempt of any outcome.
               _firstDomainRefreshDone = true;
               try
               {
                  // Dispose can dispose the semaphore between the _disposed check above and this
                  // call; the ObjectDisposedException that Release then throws is caught and
                  // traced below.
                  _domainRefreshSemaphore?.Release();
               }
               catch (Exception ex)
               {
                  mtTraceErr($"ObjectDetailsProvider.DomainRefresh - Exception on _domainRefreshSemaphore?.Release(): {ex}");
               }
            }
         }
      }

      /// <summary>
      /// Fetches forests and domains directly when the cache is empty and no refresh is running. It
      /// does not take the semaphore. It returns the raw fetched lists, or null during the
      /// cool-down, which the callers turn into an empty list.
      /// </summary>
      private Tuple<IList<ApiGetForestResult>, IList<ApiGetDomainsResult>> PopulateEmptyCache(string transactionId)
      {
         // Before the first refresh completes, every call fetches. After that, at most one fetch
         // per _retryIntervalMins across all callers. Example: a fetch at 10:00 sets the next
         // allowed time to 10:02, so calls at 10:01 return null.
         bool forceRefresh = !_firstDomainRefreshDone;

         if (!forceRefresh)
         {
            lock (_retryLock)
            {
               if (DateTime.UtcNow > _nextRetryTime)
               {
                  forceRefresh = true;
                  // Only the throttled path advances _nextRetryTime. Fetches made before the first
                  // refresh completes leave it unchanged.
                  _nextRetryTime = DateTime.UtcNow.AddMinutes(_retryIntervalMins);
               }
            }
         }

         if (forceRefresh)
         {
            StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("ObjectDetailsProvider.PopulateEmptyCache [{0}]: Forest/Domain Refresh", transactionId);
            Tuple<IEnumerable<ApiGetForestResult>, IEnumerable<ApiGetDomainsResult>, ConcurrentDictionary<string, byte>> forestsDomains = _cwsHelper.GetAllDomainsAmongKnownForests(null, null, transactionId);

            // A null tuple or null forest list leaves fmaForests null, so nothing is cached. The
            // new dictionary replaces the cache entry without merging earlier entries as
            // DomainRefresh does.
            Dictionary<string, ApiGetForestResult> fmaForests = forestsDomains?.Item1?.Where(f => f != null && f.ForestName != null).ToDictionary(k => k.ForestName, v => v);
            if (fmaForests != null && fmaForests.Any())
            {
               StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("ObjectDetailsProvider.PopulateEmptyCache [{0}]: Adding forests to cache", transactionId);
               AddToForestCache(fmaForests);
            }

            // Applies the same field and SID-parse filter as DomainRefresh, keyed by SecurityId,
            // so a repeated SID throws and reaches the caller's catch.
            Dictionary<string, ApiGetDomainsResult> fmaDomains = forestsDomains?.Item2?.Where(d => d?.Name != null && d.NetBiosName != null && d.ForestName != null && d.SecurityId != null)
               .Where(d =>
               {
                  SecurityIdentifier sidTest = null;
                  try
                  {
                     sidTest = new(d.SecurityId);
                  }
                  catch (Exception ex)
                  {
                     mtTraceErr($"ObjectDetailsProvider.PopulateEmptyCache: Failed while converting SID from text form, Input was '{d.SecurityId}', Exception: {ex}");
                  }

                  return sidTest != null;
               })
               .ToDictionary(k => k.SecurityId, v => v);
            if (fmaDomains != null && fmaDomains.Any())
            {
               StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("ObjectDetailsProvider.PopulateEmptyCache [{0}]: Adding domains to cache", transactionId);
               AddToDomainCache(fmaDomains);
            }

            // The returned lists are the unfiltered service results, so they can include entries
            // that the filters above left out of the cache.
            return new Tuple<IList<ApiGetForestResult>, IList<ApiGetDomainsResult>>(forestsDomains?.Item1?.ToList(), forestsDomains?.Item2?.ToList());
         }

         StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("ObjectDetailsProvider.PopulateEmptyCache [{0}]: Retry not attempted due to cool period", transactionId);
         return null;
      }

      /// <summary>
      /// Returns the cached forests. When the cache is empty it either waits for a running refresh
      /// and re-reads the cache, or fetches directly through PopulateEmptyCache.
      /// </summary>
      public IList<ApiGetForestResult> CachedForests()
      {
         Dictionary<string, ApiGetForestResult> fmaForests = null;

         string transactionId = TransactionIdStore.CurrentTransactionId;
         // A fresh GUID stands in when no transaction id is set for the current flow, so the trace
         // lines still share one id.
         transactionId ??= Guid.NewGuid().ToString();
         try
         {
            //
            // Cache contains the latest view of all known forests, if we are not already in the cache, it means we have not found anything yet.
            //
            fmaForests = _settings.ForestCache.TryGetValue(ForestCacheKey);
            if (fmaForests == null || !fmaForests.Any())
            {
               // A count of zero means DomainRefresh holds the semaphore.
               if (_domainRefreshSemaphore.CurrentCount == 0)
               {
                  try
                  {
                     // Acquiring and releasing at once is used only to block until the running
                     // refresh releases the semaphore. The cache is then read again.
                     _domainRefreshSemaphore.Wait();
                  }
                  finally
                  {
                     _domainRefreshSemaphore.Release();
                  }

                  fmaForests = _settings.ForestCache.TryGetValue(ForestCacheKey);
               }
               else
               {
                  // Returns the raw fetched list, or an empty list during the cool-down. Any
                  // exception inside the try is caught below, and the method then returns whatever
                  // fmaForests held, often an empty list.
                  return (PopulateEmptyCache(transactionId)?.Item1 ?? new List<ApiGetForestResult>()).ToList();
               }
            }
         }
         catch (Exception ex)
         {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.CachedForests [{0}]: Unable to get forests from cache due to {1}", transactionId, ex);
         }

         // Always a new list, never null, so callers can iterate it without a null check.
         return (fmaForests ?? new Dictionary<string, ApiGetForestResult>()).Values.ToList();
      }

      /// <summary>
      /// Same flow as CachedForests, applied to the domain cache. CallLocateForestDomain and
      /// GetDirectories depend on it never returning null.
      /// </summary>
      public IList<ApiGetDomainsResult> CachedDomains()
      {
         Dictionary<string, ApiGetDomainsResult> fmaDomains = null;

         string transactionId = TransactionIdStore.CurrentTransactionId;
         transactionId ??= Guid.NewGuid().ToString();
         try
         {
            //
            // Cache contains the latest view of all known domains, if we are not already in the cache, it means we have not found anything yet.
            //
            fmaDomains = _settings.DomainCache.TryGetValue(DomainCacheKey);
            if (fmaDomains == null || !fmaDomains.Any())
            {
               if (_domainRefreshSemaphore.CurrentCount == 0)
               {
                  try
                  {
                     _domainRefreshSemaphore.Wait();
                  }
                  finally
                  {
                     _domainRefreshSemaphore.Release();
                  }

                  fmaDomains = _settings.DomainCache.TryGetValue(DomainCacheKey);
               }
               else
               {
                  return (PopulateEmptyCache(transactionId)?.Item2 ?? new List<ApiGetDomainsResult>()).ToList();
               }
            }
         }
         catch (Exception ex)
         {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ObjectDetailsProvider.CachedDomains [{0}]: Unable to get domains from cache due to {1}", transactionId, ex);
         }

         return (fmaDomains ?? new Dictionary<string, ApiGetDomainsResult>()).Values.ToList();
      }

      /// <summary>
      /// Finds a domain by SID, name, NetBIOS name or any of these, first in the cache or a direct
      /// fetch. With caching enabled, a miss can trigger a throttled forced refresh and a second
      /// search. It returns null or throws, depending on throwExceptionWhenNotFound.
      /// </summary>
      [CanBeNull]
      public ApiGetDomainsResult CallLocateForestDomain(DomainLookupType type, string domain, string adminUserName = null, SecureString adminPassword = null, bool throwExceptionWhenNotFound = false, string loggingId = null)
      {
         ApiGetDomainsResult foundDomain;

         if (string.IsNullOrEmpty(domain))
         {
            throw new IdentityLookupFailureException("Lookup cannot be performed as no domain name was specified");
         }

         IList<ApiGetDomainsResult> domainsToCheck = null;

         // With caching on, the cache is used and admin credentials are ignored. With caching off,
         // every call fetches all forests and domains with those credentials.
         if (!_settings.DisableDomainCache)
         {
            // Check the cache for the latest view...
            domainsToCheck = CachedDomains();
         }
         else
         {
            Tuple<IEnumerable<ApiGetForestResult>, IEnumerable<ApiGetDomainsResult>, ConcurrentDictionary<string, byte>> forestsDomains = _cwsHelper.GetAllDomainsAmongKnownForests(adminUserName, adminPassword, loggingId);
            domainsToCheck = forestsDomains.Item2.ToList();
         }

         // Search for domain..
         foundDomain = LocateDomain(type, domain, domainsToCheck);

         if (foundDomain != null)
         {
            return foundDomain;
         }

         // Only the cached path tries to recover from a miss. With caching disabled, a miss goes
         // straight to the throw-or-null step.
         if (!_settings.DisableDomainCache)
         {
            mtTraceMsg(
               $"ObjectDetailsProvider.CallLocateForestDomain: Domain '{domain}' not found in cache");

            // Throttling mechanism to avoid cws from being hit continuously
            DateTime mostRecentNotFoundDomainTime;
            // A first miss for this name is recorded with MinValue, so the 30-second check below
            // passes at once. AddOrUpdate with (k, v) => v keeps a value another thread may have
            // stored first.
            if (!_domainsNotFound.TryGetValue(domain, out mostRecentNotFoundDomainTime))
            {
               mostRecentNotFoundDomainTime = DateTime.MinValue;
               _domainsNotFound.AddOrUpdate(domain, mostRecentNotFoundDomainTime, (k, v) => v);
            }

            // Per-name throttle. Example: a miss at 12:00:00 starts a check; a miss for the same
            // name at 12:00:20 skips all service calls; one at 12:00:31 checks again. The stored
            // time is updated before the subscription fetch, so concurrent callers are throttled
            // as well.
            if (DateTime.UtcNow > mostRecentNotFoundDomainTime.AddSeconds(30))
            {
               // Mark that we are refreshing the cache 
               _domainsNotFound[domain] = DateTime.UtcNow;

               // Fetch the latest subscription domains and check against it, to figure out if the cache needs to be forced refreshed.
               IList<ApiSubscriptionDomainModel> subscriptionCurrentDomains = _cwsHelper.GetSubscriptionDomains(loggingId).ToList();

               //
               // After subscription, domains are added to Orgs for Ticketing; Trying to resolve these domains will result
               // in a FMA domain lookup error. We therefore compare against the current list of domains in cache...
               // if any domain is not found in cache, it means a new domain has been added or an existing domain was updated
               // (probably re-created by the customer).
               // We also check against forest to detect incorrectly mapped domains.
               //
               ApiSubscriptionDomainModel subscriptionDomainNotFound = subscriptionCurrentDomains.FirstOrDefault(subscriptionDomainModel => domainsToCheck.All(by => !by.SecurityId.Equals(subscriptionDomainModel.SecurityId, StringComparison.OrdinalIgnoreCase) || !by.ForestName.Equals(subscriptionDomainModel.ForestName, StringComparison.OrdinalIgnoreCase)));

               // The subscription domain picked just above is the first one whose SID and forest
               // name, compared case-insensitively, match no cached domain. A change in the
               // subscription domain count forces a refresh on its own and is remembered. Example:
               // the stored count starts at 0, so the first check returning 3 domains forces a
               // refresh and stores 3.
               bool subscriptionCountChanged = _subscriptionDomainsCount != subscriptionCurrentDomains.Count;
               bool forceRefresh = subscriptionCountChanged;
               if (subscriptionCountChanged)
               {
                  mtTraceMsg($"ObjectDetailsProvider.CallLocateForestDomain: Subscription Domain count has changed to {subscriptionCurrentDomains.Count} from {_subscriptionDomainsCount} - forcing a refresh");
                  _subscriptionDomainsCount = subscriptionCurrentDomains.Count; // track current count to see if it changes later
               }
               else if (subscriptionDomainNotFound != null)
               {
                  // A mismatch without a count change refreshes only once the back-off interval
                  // has elapsed since the last such refresh. A last-retry time in the future, for
                  // example after the clock moved back, also allows it. Example: with a 4 s
                  // interval and the last retry at 12:00:00, 12:00:03 is skipped and 12:00:05
                  // refreshes.
                  mtTraceMsg($"ObjectDetailsProvider.CallLocateForestDomain: Domain {subscriptionDomainNotFound.DomainName} missing in cache - refresh with back-off");

                  // throttle for 1 sec
                  lock (_retryOnFailureLock)
                  {
                     // check straight away when going from 0 -> 1 sec
                     if (_lastRetryOnFailureTime > DateTime.UtcNow || DateTime.UtcNow > _lastRetryOnFailureTime + _retryIntervalOnFailureSecs)
                     {
                        forceRefresh = true;
                        _lastRetryOnFailureTime = DateTime.UtcNow;
                     }
                  }
               }

               if (forceRefresh)
               {
                  // Runs the refresh synchronously on this thread. If another refresh holds the
                  // semaphore, this call returns at once, and the wait below then blocks until
                  // that refresh ends. The timer is then pushed a full interval ahead to avoid an
                  // immediate repeat.
                  DomainRefresh(null);
                  _domainRefreshTimer?.Change(TimeSpan.FromMinutes(_settings.DomainInfoRefreshIntervalInMins), TimeSpan.FromMinutes(_settings.DomainInfoRefreshIntervalInMins));
                  try
                  {
                     _domainRefreshSemaphore.Wait();
                  }
                  finally
                  {
                     _domainRefreshSemaphore.Release();
                  }

                  // Applied whether or not the domain is then found. A count change resets the
                  // back-off to 1 s; otherwise it doubles up to one hour. Example: 1, 2, 4 ...
                  // 2048 s, then 3600 s instead of 4096.
                  _retryIntervalOnFailureSecs = subscriptionCountChanged ? TimeSpan.FromSeconds(1) : TimeSpan.FromSeconds(Math.Min(_retryIntervalOnFailureSecs.TotalSeconds * 2, 3600));
                  // The search is repeated on the refreshed cache.
                  domainsToCheck = CachedDomains();
                  foundDomain = LocateDomain(type, domain, domainsToCheck);
                  if (foundDomain != null)
                  {
                     // Dropping the throttle entry lets a later miss of the same name start a
                     // check at once instead of waiting 30 seconds.
                     _domainsNotFound.TryRemove(domain, out mostRecentNotFoundDomainTime);
                     return foundDomain;
                  }
               }
               else
               {
                  // log why we didn't retry
                  if (subscriptionDomainNotFound != null)
                  {
                     mtTraceMsg($"ObjectDetailsProvider.CallLocateForestDomain: Domain Refresh is skipped, Next Refresh Time {_lastRetryOnFailureTime + _retryIntervalOnFailureSecs}");
                  }
                  else
                  {
                     mtTraceMsg($"ObjectDetailsProvider.CallLocateForestDomain: No new subscription domains to force domain refresh");
                  }
               }
            }
         }

         // The message lists every domain that was searched, with name, NetBIOS name and SID, so
         // the log shows what the cache held at the time.
         if (throwExceptionWhenNotFound)
         {
            string message = GetTenantPrefix() + "Specified domain '" + domain + "' was not found in: ";
            message = domainsToCheck.Aggregate(message, (current, dn) => current + $"[Name:{dn.Name} NetBiosName:{dn.NetBiosName} SID:{dn.SecurityId}]");
            throw new IdentityNotFoundException(message);
         }

         return null;
      }

      /// <summary>
      /// Returns the first matching entry in list order, or null. Name and NetBIOS comparisons
      /// ignore case.
      /// </summary>
      [CanBeNull]
      public ApiGetDomainsResult LocateDomain(DomainLookupType type, string value, IList<ApiGetDomainsResult> domainsToCheck)
      {
         switch (type)
         {
            case DomainLookupType.Sid:
               // The value must be SID text, since the constructor throws on malformed input. Only
               // its account-domain part is compared, so a user SID such as S-1-5-21-1-2-3-1104
               // matches the domain whose SecurityId is S-1-5-21-1-2-3.
               var domainSid = new SecurityIdentifier(value).AccountDomainSid;
               foreach (ApiGetDomainsResult domain in domainsToCheck.Where(domain => domain.SecurityId.Equals(domainSid.Value, StringComparison.OrdinalIgnoreCase)))
               {
                  return domain;
               }

               break;
            case DomainLookupType.Name:
               foreach (ApiGetDomainsResult domain in domainsToCheck.Where(domain => domain.Name.Equals(value, StringComparison.OrdinalIgnoreCase)))
               {
                  return domain;
               }

               break;
            case DomainLookupType.NetBiosName:
               foreach (ApiGetDomainsResult domain in domainsToCheck.Where(domain => domain.NetBiosName.Equals(value, StringComparison.OrdinalIgnoreCase)))
               {
                  return domain;
               }

               break;
            case DomainLookupType.Any:
               // Any matches name or NetBIOS name ignoring case, but compares the SID with ==
               // (ordinal, case-sensitive). The value is also not reduced to its account-domain
               // part as in the Sid case.
               foreach (ApiGetDomainsResult domain in domainsToCheck.Where(domain => domain.Name.Equals(value, StringComparison.OrdinalIgnoreCase) || domain.NetBiosName.Equals(value, StringComparison.OrdinalIgnoreCase) || domain.SecurityId == value))
               {
                  return domain;
               }

               break;
            // A lookup type not listed above returns null without searching.
            default:
               return null;
         }

         return null;
      }

      /// <summary>
      /// Returns a single user only when the search finds exactly one. None or several matches are
      /// traced and give null. An exception gives a User marked PossibleLookupFailure, so callers
      /// can tell a failed lookup from one that found nothing.
      /// </summary>
      public User GetUniversalClaimsUser([CanBeNull] RequestQueryOptions queryOptions, [CanBeNull] DirectoryContext directoryContext, bool includeGroupInfo, string loggingId, string tenantId = null, ServiceKeyParameters? tenantServiceKeyParameters = null)
      {
         // tenantId and tenantServiceKeyParameters must be given together or not at all; either
         // one alone throws ArgumentException.
         if (!String.IsNullOrEmpty(tenantId) && !tenantServiceKeyParameters.HasValue)
         {
            throw new ArgumentException("tenantServiceKeyParameters must be provided with tenantId");
         }
         if (tenantServiceKeyParameters.HasValue && String.IsNullOrEmpty(tenantId))
         {
            throw new ArgumentException("tenantId must be provided with tenantServiceKeyParameters");
         }
   
         // A missing logging id is replaced with a new GUID, so every trace line of this call
         // carries the same id.
         if (String.IsNullOrEmpty(loggingId))
         {
            loggingId = Guid.NewGuid().ToString();
         }
         
         if (directoryContext != null)
         {
            try
            {
               var users = GetUniversalClaimsUsers(queryOptions, directoryContext, includeGroupInfo, loggingId, tenantId, tenantServiceKeyParameters);
               if (users?.Any() == true)
               {
                  if (users.Count() == 1)
                  {
                     return users.FirstOrDefault();
                  }

                  mtTraceErr(
                     $"ObjectDetailsProvider.GetUniversalClaimUser: TransactionId [{loggingId}] Multiple user identities (universal claims) found for {queryOptions.Filter} in '{directoryContext.IdentityProvider}' '{directoryContext.TenantId}' '{directoryContext.Forest}' '{directoryContext.Domain}'");
               }
               else
               {
                  mtTraceErr(
                     $"ObjectDetailsProvider.GetUniversalClaimUser: TransactionId [{loggingId}] No user identity (universal claims) found for {queryOptions.Filter} in '{directoryContext.IdentityProvider}' '{directoryContext.TenantId}' '{directoryContext.Forest}' '{directoryContext.Domain}'");
               }
               return null;
            }
            catch (Exception ex)
            {
               mtTraceErr($"ObjectDetailsProvider.GetUniversalClaimUser: TransactionId [{loggingId}] Exception during user identity (universal claims) for {queryOptions.Filter} in '{directoryContext.IdentityProvider}' '{directoryContext.TenantId}' '{directoryContext.Forest}' '{directoryContext.Domain}', Exception: {ex}");
               return new User()
               {
                  PossibleLookupFailure = true
               };
            }
         }

         mtTraceMsg("ObjectDetailsProvider.GetUniversalClaimUser: Failed to find the universalClaim - directoryContext is null");
         return null;
      }

      /// <summary>
      /// Searches one directory, or every known directory when IdentityProvider is All, and
      /// converts the results to User objects. It returns null when nothing is found and a
      /// one-element list marked PossibleLookupFailure when the search throws.
      /// </summary>
      [CanBeNull]
      public IEnumerable<User> GetUniversalClaimsUsers([CanBeNull] RequestQueryOptions queryOptions, [CanBeNull] DirectoryContext directoryContext, bool includeGroupInfo, string loggingId, string tenantId = null, ServiceKeyParameters? tenantServiceKeyParameters = null)
      {
         if (!String.IsNullOrEmpty(tenantId) && !tenantServiceKeyParameters.HasValue)
         {
            throw new ArgumentException("tenantServiceKeyParameters must be provided with tenantId");
         }
         if (tenantServiceKeyParameters.HasValue && String.IsNullOrEmpty(tenantId))
         {
            throw new ArgumentException("tenantId must be provided with tenantServiceKeyParameters");
         }
   
         if (string.IsNullOrEmpty(loggingId))
         {
            loggingId = Guid.NewGuid().ToString();
         }
         
         if (directoryContext != null)
         {
            try
            {
               List<UserModel> searchResults = new();
               if (directoryContext.IdentityProvider.Equals(IdentityProviderType.All))
               {
                  // Recreate directoryContext by trying all identity providers in CCD start
                  mtTraceMsg($"ObjectDetailsProvider.GetUniversalClaimsUsers: Recreating directoryContext by calling all Identity Providers (AD and AzureAD)");
                  // Each directory from GetDirectories is queried in parallel. Results are merged
                  // under a lock on the shared list, and a failing directory is traced and skipped
                  // so the others still contribute.
                  Parallel.ForEach(GetDirectories(loggingId), (dc, pls) =>
                  {
                     mtTraceMsg($"ObjectDetailsProvider.GetUniversalClaimsUsers: Getting users for provider '{dc.IdentityProvider}', forest '{dc.Forest}', tenantId '{dc.TenantId}', includeGroupInfo '{includeGroupInfo}': TransactionId [{loggingId}]");
                     try
                     {
                        var foundUsers = _cwsHelper.GetUniversalClaimsUsers(queryOptions, dc, includeGroupInfo, tenantId, tenantServiceKeyParameters, loggingId);
                        if (foundUsers?.Count > 0)
                        {
                           lock (searchResults)
                           {
                              searchResults.AddRange(foundUsers);
                           }
                        }
                     }
                     catch (Exception ex)
                     {
                        mtTraceErr($"ObjectDetailsProvider.GetUniversalClaimsUsers: Queried users for provider '{dc.IdentityProvider}', Exception: {ex} : TransactionId [{loggingId}]");
                     }
                  });
                  // Recreate directoryContext by trying all identity providers in CCD end
               }
               else
               {
                  mtTraceMsg($"ObjectDetailsProvider.GetUniversalClaimsUsers: Getting users for provider '{directoryContext.IdentityProvider}', forest '{directoryContext.Forest}', tenantId '{directoryContext.TenantId}', includeGroupInfo '{includeGroupInfo}': TransactionId [{loggingId}]");
                  // Replaces the list with the helper's result, which may be null. The
                  // null-conditional count below then yields null, and a null count is not greater
                  // than zero.
                  searchResults = _cwsHelper.GetUniversalClaimsUsers(queryOptions, directoryContext, includeGroupInfo, tenantId, tenantServiceKeyParameters, loggingId);
               }

               int? userIdsCount = searchResults?.Count;
               if (userIdsCount > 0)
               {
                  mtTraceMsg($"ObjectDetailsProvider.GetUniversalClaimsUsers: TransactionId [{loggingId}] Found {userIdsCount} users from CC - DirectoryService.");

                  var users = new List<User>();

                  foreach (UserModel userSearchResult in searchResults)
                  {
                     if (userSearchResult != null)
                     {
                        try
                        {
                           // A result that fails conversion is traced and left out. The others are
                           // still returned.
                           users.Add(ExtensionMethods.ConvertToXdUserModel(userSearchResult, this));
                        }
                        catch (Exception ex)
                        {
                           mtTraceErr($"ObjectDetailsProvider.GetUniversalClaimsUsers: TransactionId [{loggingId}] Failed to convert CC user model to XD user model Exception: {ex.Message}");
                        }
                     }
                  }

                  return users;
               }

               mtTraceErr(
                  $"ObjectDetailsProvider.GetUniversalClaimsUsers: TransactionId [{loggingId}] No user identity (universal claims) found after {queryOptions.Filter} in '{directoryContext.IdentityProvider}' '{directoryContext.TenantId}' '{directoryContext.Forest}' '{directoryContext.Domain}'");
               return null;
            }
            catch (Exception ex)
            {
               mtTraceErr($"ObjectDetailsProvider.GetUniversalClaimsUsers: TransactionId [{loggingId}] Exception during user identity (universal claims) for {queryOptions.Filter} '{directoryContext.IdentityProvider}' '{directoryContext.TenantId}' '{directoryContext.Forest}' '{directoryContext.Domain}', Exception: {ex}");
               return new List<User>
               {
                  new()
                  {
                     PossibleLookupFailure = true
                  }
               };
            }
         }

         mtTraceMsg("ObjectDetailsProvider.GetUniversalClaimUsers: Failed to find the universalClaim - directoryContext is null");
         return null;
      }

      /// <summary>
      /// Gathers one DirectoryContext per cached AD domain, per Azure AD tenant, and for Okta and
      /// Google when configured, using four parallel tasks. The bag does not keep any order.
      /// Parallel.Invoke waits for all four tasks and rethrows their exceptions as an
      /// AggregateException.
      /// </summary>
      public IEnumerable<DirectoryContext> GetDirectories(string transactionId = null)
      {
         if (string.IsNullOrEmpty(transactionId))
         {
            transactionId = Guid.NewGuid().ToString();
         }

         var directoryContextBag = new ConcurrentBag<DirectoryContext>();
         Parallel.Invoke(
            () =>
            {
               // CachedDomains may block here until a running DomainRefresh finishes, or may fetch
               // directly when the cache is empty.
               foreach (ApiGetDomainsResult domain in CachedDomains())
               {
                  mtTraceMsg($"ObjectDetailsProvider.GetDirectories Adding AD forest: {domain.ForestName} domain: {domain.DomainName}");
                  directoryContextBag.Add(new DirectoryContext
                  {
                     IdentityProvider = IdentityProviderType.AD,
                     Forest = domain.ForestName,
                     Domain = domain.DomainName
                  });
               }
            },
            () =>
            {
               foreach (string tenant in _cwsHelper.GetAzureAdTenants(transactionId))
               {
                  mtTraceMsg($"ObjectDetailsProvider.GetDirectories Adding AzureAD tenant {tenant}");
                  directoryContextBag.Add(new DirectoryContext
                  {
                     IdentityProvider = IdentityProviderType.AzureAD,
                     TenantId = tenant
                  });
               }
            },
            () =>
            {
               var oktaDomain = _cwsHelper.TryGetOktaDomain(transactionId);
               if (!string.IsNullOrEmpty(oktaDomain))
               {
                  mtTraceMsg($"ObjectDetailsProvider.GetDirectories Adding OktaDomain {oktaDomain}");
                  directoryContextBag.Add(new DirectoryContext
                  {
                     IdentityProvider = IdentityProviderType.Okta,
                     Domain = oktaDomain
                  });
               }
            },
            () =>
            {
               if (_cwsHelper.TryGetIsGoogleConfgured(null))
               {
                  mtTraceMsg($"ObjectDetailsProvider.GetDirectories Adding Google");
                  directoryContextBag.Add(new DirectoryContext
                  {
                     IdentityProvider = IdentityProviderType.Google
                  });
               }
            });

         return directoryContextBag;
      }

      /// <summary>
      /// Looks up a user or machine when no forest is given. A resolvable domain delegates to the
      /// forest-and-domain overload. An identity containing '@' that is looked up as a User is
      /// searched per forest, and anything else is searched per cached domain. No match throws
      /// IdentityNotFoundException.
      /// </summary>
      [CanBeNull]
      public object Get<T>(string identity,
                           ulong propertiesToRetrieve,
                           [CanBeNull] string adminUserName,
                           [CanBeNull] SecureString adminPassword,
                           [CanBeNull] string directoryServerHint,
                           [CanBeNull] string resourceLocation,
                           [CanBeNull] string loggingId = null) where T : class
      {
         // Returns the resolved domain, or null when the identity carries no domain prefix or SID,
         // together with the identity without any DOMAIN\ prefix. An unknown domain prefix throws
         // here.
         Tuple<ApiGetDomainsResult, string> identityInfo = GetProperIdentityAndDomainInfo(identity, null, adminUserName, adminPassword, loggingId);
         ApiGetDomainsResult foundDomain = identityInfo.Item1;
         string identityToLookup = identityInfo.Item2;

         User foundUser = null;
         Machine foundMachine = null;
         // Passing the domain's forest and name makes the other overload resolve the domain again.
         // Its identity argument is already stripped of any prefix.
         if (foundDomain != null)
         {
            return this.Get<T>(foundDomain.ForestName, foundDomain.Name, identityToLookup, propertiesToRetrieve, adminUserName, adminPassword, directoryServerHint, resourceLocation, loggingId);
         }

         // Bit 0x8000000 of propertiesToRetrieve selects nested group expansion. The same test
         // appears in the other Get overload.
         bool includeNestedGroups = (propertiesToRetrieve & 0x8000000) == 0x8000000;

         // The identity on which we are searching does not include a domain, this has a couple of implications
         // 1. We may not get all the users. CWS seems to handle this case specially by giving more precedence to the domain of the CallerContext (the domain of xd controller doing the search).
         // This is partly why the code is trying to parse an identity that holds an '@'.
         // Note that XD used to just send the entire name to LSA, most likely LSA would parse it and see that there is a domain. If LSA could not handle it, most likely it would map it over to userPrincipalName or something like that.
         // LSA would then send it off to the domain controllers. Thus in this case, finding the first user with the name would still not guarantee that it matches the identity.
         // In theory on the cloud that one needs to iterate over every domain/forest that we have locally to find if there is a user that matches that identity, similar to how dispatcher/virtualagent are doing it.
         // A possible shortcut here would be find the UPN suffix which is almost to the right of "@" sign and then loop through every forest and see if there are domains registered in that forest with the given suffix.
         // 2. While the guid of the user is part of the attribute list, the main thing is to figure out whether CWS recognizes a user with the same name as different if belonging to different domains.
         // One way to test for this would be to pass "administrator" as the username and CWS would probably give you a user that shows up later on.
         // The thing to remember is that the DDCs are in the cloud, so doing a linear search for the first result should find the one that matches the domain in one of the passes.
         // It is worth noting that the underlying CWS API does in fact return back the domain in each of the results, per or our previous design there shouldnt have been a need for this.
         // Its just the lookup APIs seem to have figured out a smarter way to do it per the documentation.
         if (typeof(T) == typeof(User) && identity.IndexOf('@') >= 0)
         {
            // Each cached forest is searched in parallel, and a hit calls Stop. Stop prevents new
            // iterations from starting, but iterations already running still finish, so when
            // several forests match, the user returned is the last one assigned.
            IList<ApiGetForestResult> forestList = CachedForests();
            mtTraceMsg($"ObjectDetailsProvider.Get: Searching across {forestList.Count} forests");

            Parallel.ForEach(forestList, (forest, pls) =>
            {
               User foundSubUser = null;
               mtTraceMsg($"ObjectDetailsProvider.Get: Searching for user '{identity}' in forest '{forest.ForestName}'");

               try
               {
                  foundSubUser = _cwsHelper.CallGetForestUser(forest.ForestName,
                                                              identity,
                                                              adminUserName,
                                                              adminPassword,
                                                              directoryServerHint,
                                                              includeNestedGroups,
                                                              loggingId)
                     .ConvertToUserIdentity((UserProperties)propertiesToRetrieve, this);
               }
               catch (Exception ex)
               {
                  mtTraceErr($"ObjectDetailsProvider.Get: TransactionId [{loggingId}] Exception during user identity lookupin forest '{forest.ForestName}', Exception: {ex}");
               }

               if (foundSubUser == null || foundSubUser.PossibleLookupFailure)
               {
                  mtTraceErr($"ObjectDetailsProvider.Get: TransactionId [{loggingId}] Unable to locate user identity '{identity}' under forest '{forest.ForestName}'");
                  return;
               }

               mtTraceMsg($"ObjectDetailsProvider.Get: Found user identity '{identity}' under forest '{forest.ForestName}'");
               pls.Stop();
               foundUser = foundSubUser;
            });

            if (foundUser != null)
            {
               return foundUser;
            }

            // Unlike the final throw below, this message has no tenant prefix or transaction id.
            throw new IdentityNotFoundException("Specified identity '" + identity + "' was not found");
         }

         // A machine identity that is a virtual computer SID is resolved by TrustHelper, with no
         // domain search. A null or unconverted SID sends the identity down the domain search
         // instead.
         SecurityIdentifier possibleVirtualComputerSid = identityToLookup.ToSid();
         bool identityIsVirtualComputerSid = possibleVirtualComputerSid != null && Utilities.Sids.ComputerAccountVirtualSid.IsVirtualComputerSid(possibleVirtualComputerSid);

         // Special case code to determine anonymous (virtual sid) machines without an AD domain.
         if (typeof(T) == typeof(Machine) && identityIsVirtualComputerSid)
         {
            // If TrustHelper finds nothing or throws, foundMachine stays null and the call ends at
            // the final IdentityNotFoundException.
            mtTraceMsg($"ObjectDetailsProvider.Get: TransactionId [{loggingId}] There are no domains. Using FMATrust to lookup non domain joined machines.");
            Machine foundAnonymousMachine = null;
            try
            {
               foundAnonymousMachine = _trustHelper.GetMachine(identityToLookup);
               if (foundAnonymousMachine == null)
               {
                  mtTraceErr($"ObjectDetailsProvider.Get: TransactionId [{loggingId}] Machine identity lookup failed with NO domain via TrustHelper");
               }
               else
               {
                  return foundAnonymousMachine;
               }
            }
            catch (Exception ex)
            {
               mtTraceErr($"ObjectDetailsProvider.Get: TransactionId [{loggingId}] Exception during machine identity lookup with NO domain via TrustHelper, Exception: {ex}");
            }
         }
         else
         {
            // Every cached domain is searched in parallel with the same Stop semantics as the
            // forest search. When T is neither User nor Machine, each iteration does nothing and
            // the call ends at the final throw.
            IList<ApiGetDomainsResult> domainList = CachedDomains();
            mtTraceMsg($"ObjectDetailsProvider.Get: TransactionId [{loggingId}] Searching across {domainList.Count} domains");
            
            Parallel.ForEach(domainList, (domain, pls) =>
            {
               if (typeof(T) == typeof(User))
               {
                  User foundSubUser = null;
                  try
                  {
                     foundSubUser = _cwsHelper.CallGetForestDomainUser(domain.ForestName,
                                                                       domain.Name,
                                                                       identityToLookup,
                                                                       adminUserName,
                                                                       adminPassword,
                                                                       directoryServerHint,
                                                                       includeNestedGroups,
                                                                       loggingId)
                        .ConvertToUserIdentity((UserProperties)propertiesToRetrieve, this);
                  }
                  catch (Exception ex)
                  {
                     mtTraceErr($"ObjectDetailsProvider.Get: TransactionId [{loggingId}] Exception during user identity lookup in domain '{domain.Name}', Exception: {ex}");
                  }

                  if (foundSubUser == null || foundSubUser.PossibleLookupFailure)
                  {
                     mtTraceErr($"ObjectDetailsProvider.Get: TransactionId [{loggingId}] Unable to locate user identity '{identityToLookup}' in domain '{domain.Name}' under forest '{domain.ForestName}'");
                  }
                  else
                  {
                     mtTraceMsg($"ObjectDetailsProvider.Get: Found user identity '{identityToLookup}' under domain '{domain.Name}' in forest '{domain.ForestName}'");
                     pls.Stop();
                     foundUser = foundSubUser;
                  }
               }

               if (typeof(T) == typeof(Machine))
               {
                  Machine foundSubMachine = null;
                  try
                  {
                     foundSubMachine = _cwsHelper.CallGetForestDomainMachine(domain.ForestName,
                                                                             domain.Name,
                                                                             identityToLookup,
                                                                             adminUserName,
                                                                             adminPassword,
                                                                             directoryServerHint,
                                                                             resourceLocation,
                                                                             false,
                                                                             loggingId)
                        .ConvertToMachineIdentity((MachineProperties)(uint)propertiesToRetrieve, this);
                  }
                  catch (Exception ex)
                  {
                     mtTraceErr($"ObjectDetailsProvider.Get: TransactionId [{loggingId}] Exception during machine identity lookup in domain '{domain.Name}', Exception: {ex}");
                  }

                  if (foundSubMachine == null || foundSubMachine.PossibleLookupFailure)
                  {
                     mtTraceErr($"ObjectDetailsProvider.Get: TransactionId [{loggingId}] Unable to locate machine identity '{identityToLookup}' in domain '{domain.Name}' under forest '{domain.ForestName}'");
                  }
                  else
                  {
                     mtTraceMsg($"ObjectDetailsProvider.Get: Found machine identity '{identityToLookup}' under domain '{domain.Name}' in forest '{domain.ForestName}'");
                     pls.Stop();
                     foundMachine = foundSubMachine;
                  }
               }
            });
         }

         if (typeof(T) == typeof(User) && foundUser != null)
         {
            return foundUser;
         }

         if (typeof(T) == typeof(Machine) && foundMachine != null)
         {
            return foundMachine;
         }

         throw new IdentityNotFoundException($"{GetTenantPrefix()}Specified identity '{identity}' was not found : TransactionId [{loggingId}]");
      }

      /// <summary>
      /// Looks up a user or machine within a named forest. With a resolved domain it calls the
      /// domain-level service methods; otherwise it calls forest-wide ones. Any miss, or a T that
      /// is neither User nor Machine, throws IdentityNotFoundException.
      /// </summary>
      [CanBeNull]
      public object Get<T>(string forest,
                           string domain,
                           string identity,
                           ulong propertiesToRetrieve,
                           [CanBeNull] string adminUserName,
                           [CanBeNull] SecureString adminPassword,
                           [CanBeNull] string directoryServerHint,
                           [CanBeNull] string resourceLocation,
                           [CanBeNull] string loggingId = null)
      {
         // The forest is required even when the identity itself names a domain.
         if (string.IsNullOrEmpty(forest))
         {
            throw new IdentityLookupFailureException(GetTenantPrefix() + "Lookup cannot be performed as no forest name was specified");
         }

         // The domain can come from a DOMAIN\ prefix, from the account-domain part of a SID, or
         // from the domain parameter. A prefix or SID that contradicts the parameter throws.
         Tuple<ApiGetDomainsResult, string> identityInfo = GetProperIdentityAndDomainInfo(identity, domain, adminUserName, adminPassword, loggingId);
         ApiGetDomainsResult foundDomain = identityInfo.Item1;
         string identityToLookup = identityInfo.Item2;

         bool includeNestedGroups = (propertiesToRetrieve & 0x8000000) == 0x8000000;

         // No domain could be worked out, so the forest-wide lookup methods are used with the bare
         // identity.
         if (foundDomain == null)
         {
            if (typeof(T) == typeof(User))
            {
               var user = _cwsHelper.CallGetForestUser(forest, identityToLookup, adminUserName, adminPassword, directoryServerHint, includeNestedGroups, loggingId)
                  .ConvertToUserIdentity((UserProperties)propertiesToRetrieve, this);

               if (user == null || user.PossibleLookupFailure)
               {
                  throw new IdentityNotFoundException(GetTenantPrefix() + "Unable to locate user identity '" + identityToLookup + "' in forest '" + forest + "' : TransactionId [" + loggingId + "]");
               }

               return user;
            }

            if (typeof(T) == typeof(Machine))
            {
               var machine = _cwsHelper.CallGetForestMachine(forest, identityToLookup, adminUserName, adminPassword, directoryServerHint, false, loggingId)
                  .ConvertToMachineIdentity((MachineProperties)(uint)propertiesToRetrieve, this);

               if (machine == null || machine.PossibleLookupFailure)
               {
                  throw new IdentityNotFoundException(GetTenantPrefix() + "Unable to locate machine identity '" + identityToLookup + "' in forest '" + forest + "' : TransactionId [" + loggingId + "]");
               }

               return machine;
            }
         }
         else
         {
            if (typeof(T) == typeof(User))
            {
               var user = _cwsHelper.CallGetForestDomainUser(forest, foundDomain.Name, identityToLookup, adminUserName, adminPassword, directoryServerHint, includeNestedGroups, loggingId)
                  .ConvertToUserIdentity((UserProperties)propertiesToRetrieve, this);

               if (user == null || user.PossibleLookupFailure)
               {
                  throw new IdentityNotFoundException(GetTenantPrefix() +
                                                      "Unable to locate user identity '" + identityToLookup + "' in forest '" + forest + "' and domain '" +
                                                      foundDomain.Name + "' : TransactionId [" + loggingId + "]");
               }

               //CWS does not return builtin and/or generated global group guids. Therefore the only group SIDs we have are the
               //domain local group SIDs. CWS team suggests we can do a refresh and retrieve the group SIDs.
               if (!string.IsNullOrEmpty(_settings.DomainLocalGroupsDomain) && !string.IsNullOrEmpty(user.PrincipalName))
               {
                  // When a domain for local groups is configured and the user has a principal
                  // name, that domain is located by name through the cache, and its local group
                  // SIDs are merged into the user. Union drops duplicates. A domain that cannot be
                  // located leaves the group list unchanged.
                  foundDomain = CallLocateForestDomain(DomainLookupType.Name, _settings.DomainLocalGroupsDomain, null, null);
                  if (foundDomain != null)
                  {
                     var localGroupSids = _cwsHelper.CallGetForestDomainLocalGroups(new Domain { Forest = foundDomain.ForestName, Name = foundDomain.DomainName },
                                                                                    user.PrincipalName,
                                                                                    adminUserName,
                                                                                    adminPassword,
                                                                                    loggingId);
                     if (localGroupSids?.Count > 0)
                     {
                        user.GroupSids = user.GroupSids?.Count > 0 ? user.GroupSids.ToList().Union(localGroupSids).ToList() : localGroupSids.ToList();
                     }
                  }
               }

               return user;
            }

            if (typeof(T) == typeof(Machine))
            {
               var machine = _cwsHelper.CallGetForestDomainMachine(forest,
                                                                   foundDomain.Name,
                                                                   identityToLookup,
                                                                   adminUserName,
                                                                   adminPassword,
                                                                   directoryServerHint,
                                                                   resourceLocation,
                                                                   false,
                                                                   loggingId)
                  .ConvertToMachineIdentity((MachineProperties)(uint)propertiesToRetrieve, this);

               if (machine == null || machine.PossibleLookupFailure)
               {
                  throw new IdentityNotFoundException(GetTenantPrefix() +
                                                      "Unable to locate machine identity '" + identityToLookup + "' in forest '" + forest + "' and domain '" +
                                                      foundDomain.Name + "' : TransactionId [" + loggingId + "]");
               }

               return machine;
            }
         }

         // Reached only when T is neither User nor Machine. Every other path returns or throws
         // above.
         throw new IdentityNotFoundException($"{GetTenantPrefix()}Unknown identity '{identity}' : TransactionId [{loggingId}]");
      }

      /// <summary>
      /// Verifies a password. Without a resolvable domain, each cached forest is tried in parallel
      /// and any one success is accepted; otherwise the resolved domain is asked directly. A null
      /// result throws InvalidCredentials.
      /// </summary>
      public User Authenticate(string domain, string identity, SecureString password, UserProperties propertiesToRetrieve, string directoryServerHint, string loggingId)
      {
         Tuple<ApiGetDomainsResult, string> identityInfo = GetProperIdentityAndDomainInfo(identity, domain, null, null, loggingId);
         ApiGetDomainsResult foundDomain = identityInfo.Item1;
         string identityToLookup = identityInfo.Item2;

         ApiGetUsersResult userDetails = null;
         if (foundDomain == null)
         {
            mtTraceMsg("ObjectDetailsProvider.Authenticate: Trying to locate user across all forests '" + identity + "', as not enough info provided on domain to authenticate against");
            // A forest that throws is traced and skipped. If every forest fails or rejects the
            // password, userDetails stays null and the credentials error below is thrown.
            Parallel.ForEach(CachedForests(), (forest, pls) =>
            {
               mtTraceMsg($"ObjectDetailsProvider.Authenticate: Validating user '{identity}' in forest '{forest.ForestName}' : TransactionId [{loggingId}]");
               try
               {
                  ApiGetUsersResult foundUserDetails = _cwsHelper.CallForestAuthenticate(forest.ForestName, identityToLookup, password, directoryServerHint, loggingId);
                  if (foundUserDetails != null)
                  {
                     mtTraceMsg($"ObjectDetailsProvider.Authenticate: User '{identity}' validated in forest '{forest.ForestName}'");
                     pls.Stop();
                     userDetails = foundUserDetails;
                  }
               }
               catch (Exception ex)
               {
                  mtTraceErr($"ObjectDetailsProvider.Authenticate: Authentication failed for user '{identity}' in forest '{forest.ForestName}', Exception: {ex} : TransactionId [{loggingId}]");
               }
            });
         }

         // This path passes foundDomain.DomainName, while the forest overload below passes
         // foundDomain.Name.
         if (userDetails == null && foundDomain != null)
         {
            userDetails = _cwsHelper.CallForestDomainAuthenticate(foundDomain.ForestName, foundDomain.DomainName, identityToLookup, password, directoryServerHint, loggingId);
         }

         User userIdentity = userDetails.ConvertToUserIdentity(propertiesToRetrieve, this);
         if (userDetails != null)
         {
            // On success the converted user's DenyOnlySids is always replaced with an empty list.
            userIdentity.DenyOnlySids = new List<string>();
         }
         else
         {
            throw new IdentityCredentialsException(CredentialError.InvalidCredentials, "Invalid user credentials");
         }

         return userIdentity;
      }

      /// <summary>
      /// Uses the given forest directly, with no search across cached forests. The domain-level
      /// call is used only when a domain could be worked out from the identity or the domain
      /// parameter.
      /// </summary>
      public User Authenticate(string forest, string domain, string identity, SecureString password, UserProperties propertiesToRetrieve, string directoryServerHint, string loggingId)
      {
         Tuple<ApiGetDomainsResult, string> identityInfo = GetProperIdentityAndDomainInfo(identity, domain, null, null, loggingId);
         ApiGetDomainsResult foundDomain = identityInfo.Item1;
         string identityToLookup = identityInfo.Item2;

         ApiGetUsersResult userDetails = foundDomain == null
            ? _cwsHelper.CallForestAuthenticate(forest, identityToLookup, password, directoryServerHint, loggingId)
            : _cwsHelper.CallForestDomainAuthenticate(forest, foundDomain.Name, identityToLookup, password, directoryServerHint, loggingId);

         User userIdentity = userDetails.ConvertToUserIdentity(propertiesToRetrieve, this);
         if (userDetails != null)
         {
            userIdentity.DenyOnlySids = new List<string>();
         }
         else
         {
            throw new IdentityCredentialsException(CredentialError.InvalidCredentials, "Invalid user credentials");
         }

         return userIdentity;
      }

      /// <summary>
      /// The identity or domain must resolve to a known domain, because its Name is always passed.
      /// The forest falls back to that domain's forest only when none is given.
      /// </summary>
      public void ResetPassword(string forest, string domain, string identity, SecureString oldPassword, SecureString newPassword, string adminUserName, SecureString adminPassword, string directoryServerHint, string loggingId = null)
      {
         Tuple<ApiGetDomainsResult, string> identityInfo = GetProperIdentityAndDomainInfo(identity, domain, adminUserName, adminPassword, loggingId);
         ApiGetDomainsResult foundDomain = identityInfo.Item1;
         string identityToLookup = identityInfo.Item2;

         string domainToLookup = string.IsNullOrEmpty(forest)
            ? foundDomain.ForestName // Search across the forest the domain was apparrently discovered at
            : forest; // Otherwise use the forest that was explicitly passed in

         _cwsHelper.CallForestDomainResetPassword(domainToLookup, foundDomain.Name, identityToLookup, oldPassword, newPassword, adminUserName, adminPassword, directoryServerHint, loggingId);
      }

      /// <summary>
      /// Without a domain, the whole forest is queried. With one, the domain is resolved first,
      /// which throws if unknown, and its canonical Name is sent.
      /// </summary>
      public IEnumerable<User> GetUsers(string forest,
                                        string domain,
                                        Guid parentou,
                                        string name,
                                        UserType type,
                                        UserProperties propertiesToRetrieve,
                                        PatternMatchType patternMatchType,
                                        bool recursive,
                                        int skip,
                                        int limit,
                                        string adminUserName,
                                        SecureString adminPassword,
                                        string directoryServerHint,
                                        [CanBeNull] string loggingId = null)
      {
         List<ApiGetUsersResult> outputList = new();

         if (string.IsNullOrEmpty(domain))
         {
            outputList.AddRange(_cwsHelper.CallGetForestUsers(forest, parentou, name, type, patternMatchType, recursive, skip, limit, adminUserName, adminPassword, directoryServerHint, loggingId));
         }
         else
         {
            ApiGetDomainsResult foundDomain = GetDomainInfo(domain, adminUserName, adminPassword, true, loggingId);
            IEnumerable<ApiGetUsersResult> foundUsers = _cwsHelper.CallGetForestDomainUsers(forest, foundDomain.Name, parentou, name, type, patternMatchType, recursive, skip, limit, adminUserName, adminPassword, directoryServerHint, loggingId);
            if (foundUsers != null)
            {
               outputList.AddRange(foundUsers);
            }
         }

         // Users without a SecurityId are dropped. The result is a lazy query, so conversion runs
         // each time the caller enumerates it.
         return outputList.Where(user => !string.IsNullOrEmpty(user.SecurityId)).Select(user => user.ConvertToUserIdentity(propertiesToRetrieve, this));
      }

      /// <summary>
      /// Looks up many users or groups by exact match. The filters are split into comma-joined
      /// batches of at most CwsFetchLimit entries, which are queried in parallel. The merged list
      /// does not keep input order.
      /// </summary>
      [CanBeNull]
      public ICollection<User> LookupUsersOrGroupsInBulk([CanBeNull] string forest,
                                                         [CanBeNull] string domain,
                                                         Guid parentOu,
                                                         [NotNull] ICollection<string> filterArray,
                                                         UserType type,
                                                         UserProperties propertiesToRetrieve,
                                                         bool recursive,
                                                         int skip,
                                                         int limit,
                                                         [NotNull] string adminUserName,
                                                         [CanBeNull] SecureString adminPassword,
                                                         string loggingId = null)
      {
         const PatternMatchType patternMatchType = PatternMatchType.Equals;

         // A null or empty filter collection throws instead of sending an empty query.
         if (filterArray == null || filterArray.Count == 0)
         {
            throw new IdentityLookupFailureException("Lookup cannot be performed as no search filter was provided.");
         }

         List<string> filterFetches = new();

         // Batching example: 250 filters give batches of 100, 100 and 50. The current batch is
         // flushed when the 101st entry arrives, and the final partial batch is flushed after the
         // loop. Exactly 200 gives 100 and 100, and the leftover batch is never empty.
         if (filterArray.Count <= CwsFetchLimit)
         {
            filterFetches.Add(string.Join(",", filterArray));
         }
         else
         {
            List<string> fetchSubArray = new List<string>(CwsFetchLimit);
            foreach (string filter in filterArray)
            {
               if (fetchSubArray.Count == CwsFetchLimit)
               {
                  string lookupArray = string.Join(",", fetchSubArray);
                  filterFetches.Add(lookupArray);
                  fetchSubArray.Clear();
               }

               fetchSubArray.Add(filter);
            }

            // Process leftovers
            string leftOvers = string.Join(",", fetchSubArray);
            filterFetches.Add(leftOvers);
         }

         var fmaCompleteUserList = new ConcurrentBag<User>();
         // Batches run in parallel. Any exception, including a rethrown conversion failure,
         // surfaces from Parallel.ForEach as an AggregateException after the running batches
         // complete.
         Parallel.ForEach(filterFetches, filterBatch =>
         {
            EntityUsersResult batchResult = _cwsHelper.CallGetDomainEntityUsers(forest, domain, parentOu, filterBatch, type, propertiesToRetrieve, patternMatchType,
                                                                                       recursive, skip, limit, adminUserName, adminPassword, loggingId);
            foreach (EntityUser batchUser in batchResult.Items)
            {
               try
               {
                  string message = string.Format(CultureInfo.InvariantCulture, "Converting User: {0}", JsonConvert.SerializeObject(batchUser));
                  mtTraceMsg(message);
                  User fmaUserIdentity = batchUser.ConvertToUserIdentity(propertiesToRetrieve, this);
                  
                  fmaCompleteUserList.Add(fmaUserIdentity);
               }
               catch (Exception e)
               {
                  string message = string.Format(CultureInfo.InvariantCulture, "Error while converting to FMA User object. Error: {0}", e);
                  mtTraceMsg(message);
                  // The conversion failure is traced and rethrown, so a single bad entry fails the
                  // whole bulk lookup.
                  throw;
               }
            }
         });

         return fmaCompleteUserList.ToList();
      }

      /// <summary>
      /// Same batching and parallel flow as LookupUsersOrGroupsInBulk, applied to computer objects.
      /// It takes an optional directory server hint.
      /// </summary>
      [CanBeNull]
      public ICollection<Machine> LookupMachinesInBulk([CanBeNull] string forest,
                                                       [CanBeNull] string domain,
                                                       Guid parentOu,
                                                       [NotNull] ICollection<string> filterArray,
                                                       MachineProperties propertiesToRetrieve,
                                                       bool recursive,
                                                       int skip,
                                                       int limit,
                                                       [NotNull] string adminUserName,
                                                       [CanBeNull] SecureString adminPassword,
                                                       string loggingId = null,
                                                       [CanBeNull]string directoryServerHint = null)
      {
         const PatternMatchType patternMatchType = PatternMatchType.Equals;

         if (filterArray == null || filterArray.Count == 0)
         {
            throw new IdentityLookupFailureException("Bulk machine lookup cannot be performed as no search filter was provided.");
         }

         List<string> filterFetches = new();

         if (filterArray.Count <= CwsFetchLimit)
         {
            filterFetches.Add(string.Join(",", filterArray));
         }
         else
         {
            List<string> fetchSubArray = new List<string>(CwsFetchLimit);
            foreach (string filter in filterArray)
            {
               if (fetchSubArray.Count == CwsFetchLimit)
               {
                  string lookupArray = string.Join(",", fetchSubArray);
                  filterFetches.Add(lookupArray);
                  fetchSubArray.Clear();
               }

               fetchSubArray.Add(filter);
            }

            // Process leftovers
            string leftOvers = string.Join(",", fetchSubArray);
            filterFetches.Add(leftOvers);
         }

         var fmaCompleteMachineList = new ConcurrentBag<Machine>();

         Parallel.ForEach(filterFetches, filterBatch =>
         {
            EntityComputersResult batchResult =
               _cwsHelper.CallGetForestDomainEntityComputers(forest,
                                                             domain,
                                                             parentOu,
                                                             filterBatch,
                                                             propertiesToRetrieve,
                                                             patternMatchType,
                                                             recursive,
                                                             skip,
                                                             limit,
                                                             adminUserName,
                                                             adminPassword,
                                                             loggingId,
                                                             directoryServerHint);
            foreach (EntityComputer batchMachine in batchResult.Items)
            {
               try
               {
                  Machine fmaMachineIdentity = batchMachine.ConvertToMachineIdentity(propertiesToRetrieve, this);
                  fmaCompleteMachineList.Add(fmaMachineIdentity);
               }
               catch (Exception e)
               {
                  string message = string.Format(CultureInfo.InvariantCulture, "Error while converting to FMA User object. Error: {0}", e);
                  mtTraceMsg(message);
                  // A single unconvertible machine is traced and rethrown, failing the whole bulk
                  // call.
                  throw;
               }
            }
         });

         return fmaCompleteMachineList.ToList();
      }

      /// <summary>
      /// Like GetUsers, but with no SecurityId filter. The paging arguments are optional and are
      /// passed on unchanged.
      /// </summary>
      public IEnumerable<Machine> GetMachines(string forest,
                                              string domain,
                                              Guid parentou,
                                              string name,
                                              MachineProperties propertiesToRetrieve,
                                              PatternMatchType patternMatchType,
                                              bool? recursive,
                                              int? skip,
                                              int? limit,
                                              string adminUserName,
                                              SecureString adminPassword,
                                              string directoryServerHint,
                                              [CanBeNull] string loggingId = null)
      {
         List<ApiGetComputersResult> outputList = new();

         if (string.IsNullOrEmpty(domain))
         {
            outputList.AddRange(_cwsHelper.CallGetForestMachines(forest, parentou, name, patternMatchType, recursive, skip, limit, adminUserName, adminPassword, directoryServerHint, loggingId));
         }
         else
         {
            ApiGetDomainsResult foundDomain = GetDomainInfo(domain, adminUserName, adminPassword, true, loggingId);

            IEnumerable<ApiGetComputersResult> foundComputers =
               _cwsHelper.CallGetForestDomainMachines(forest,
                                                      foundDomain.Name,
                                                      parentou,
                                                      name,
                                                      patternMatchType,
                                                      recursive,
                                                      skip,
                                                      limit,
                                                      adminUserName,
                                                      adminPassword,
                                                      directoryServerHint,
                                                      loggingId);
            if (foundComputers != null)
            {
               outputList.AddRange(foundComputers);
            }
         }

         return outputList.Select(machineDetails => machineDetails.ConvertToMachineIdentity(propertiesToRetrieve, this));
      }

      /// <summary>
      /// Creates a computer account in the resolved domain. The account name always ends in exactly
      /// one '$': "PC01" and "PC01$$" both become "PC01$", and the bare identity is passed
      /// alongside it.
      /// </summary>
      public Machine NewMachine(string forest,
                                string domain,
                                string parentou,
                                string identity,
                                SecureString password,
                                string adminUserName,
                                SecureString adminPassword,
                                MachineProperties propertiesToRetrieve,
                                Guid? resourceLocationId,
                                [CanBeNull] string loggingId = null)
      {
         Tuple<ApiGetDomainsResult, string> identityInfo = GetProperIdentityAndDomainInfo(identity, domain, adminUserName, adminPassword, loggingId);
         ApiGetDomainsResult foundDomain = identityInfo.Item1;
         string identityToLookup = identityInfo.Item2;

         // An explicit forest wins; otherwise the forest of the resolved domain is used. The
         // domain must resolve in either case, because its Name is passed.
         string domainToLookup = string.IsNullOrEmpty(forest)
            ? foundDomain.ForestName
            : forest;

         return _cwsHelper.CallForestDomainCreateComputer(domainToLookup, foundDomain.Name, parentou, identityToLookup, identityToLookup.TrimEnd('$') + '$', password, adminUserName, adminPassword, resourceLocationId, loggingId)
            .ConvertToNewMachineIdentity(propertiesToRetrieve, this);
      }

      /// <summary>
      /// Same domain and forest resolution as NewMachine. The call targets the '$'-suffixed account
      /// name and returns the service's boolean result.
      /// </summary>
      public bool RemoveMachine(string forest,
                                string domain,
                                string identity,
                                string adminUserName,
                                SecureString adminPassword,
                                string directoryServerHint,
                                [CanBeNull] string loggingId = null)
      {
         Tuple<ApiGetDomainsResult, string> identityInfo = GetProperIdentityAndDomainInfo(identity, domain, adminUserName, adminPassword, loggingId);
         ApiGetDomainsResult foundDomain = identityInfo.Item1;
         string identityToLookup = identityInfo.Item2;

         string domainToLookup = string.IsNullOrEmpty(forest)
            ? foundDomain.ForestName
            : forest;

         return _cwsHelper.CallForestDomainDeleteComputer(domainToLookup, foundDomain.Name, identityToLookup.TrimEnd('$') + '$', adminUserName, adminPassword, directoryServerHint, loggingId);
      }

      /// <summary>
      /// Same resolution and account-name rule as RemoveMachine, applied to enabling the computer
      /// account.
      /// </summary>
      public bool EnableMachine(string forest,
                                string domain,
                                string identity,
                                string adminUserName,
                                SecureString adminPassword,
                                string directoryServerHint,
                                [CanBeNull] string loggingId = null)
      {
         Tuple<ApiGetDomainsResult, string> identityInfo = GetProperIdentityAndDomainInfo(identity, domain, adminUserName, adminPassword, loggingId);
         ApiGetDomainsResult foundDomain = identityInfo.Item1;
         string identityToLookup = identityInfo.Item2;

         string domainToLookup = string.IsNullOrEmpty(forest)
            ? foundDomain.ForestName
            : forest;

         return _cwsHelper.CallForestDomainEnableComputer(domainToLookup, foundDomain.Name, identityToLookup.TrimEnd('$') + '$', adminUserName, adminPassword, directoryServerHint, loggingId);
      }

      /// <summary>
      /// Same resolution and account-name rule as RemoveMachine, applied to disabling the computer
      /// account.
      /// </summary>
      public bool DisableMachine(string forest,
                                 string domain,
                                 string identity,
                                 string adminUserName,
                                 SecureString adminPassword,
                                 string directoryServerHint,
                                 [CanBeNull] string loggingId = null)
      {
         Tuple<ApiGetDomainsResult, string> identityInfo = GetProperIdentityAndDomainInfo(identity, domain, adminUserName, adminPassword, loggingId);
         ApiGetDomainsResult foundDomain = identityInfo.Item1;
         string identityToLookup = identityInfo.Item2;

         string domainToLookup = string.IsNullOrEmpty(forest)
            ? foundDomain.ForestName
            : forest;

         return _cwsHelper.CallForestDomainDisableComputer(domainToLookup, foundDomain.Name, identityToLookup.TrimEnd('$') + '$', adminUserName, adminPassword, directoryServerHint, loggingId);
      }

      /// <summary>
      /// Same resolution and account-name rule as RemoveMachine. The old and new passwords are
      /// passed through unchanged.
      /// </summary>
      public bool SetMachinePassword(string forest,
                                     string domain,
                                     string identity,
                                     SecureString oldPassword,
                                     SecureString newPassword,
                                     string adminUserName,
                                     SecureString adminPassword,
                                     string directoryServerHint,
                                     [CanBeNull] string loggingId = null)
      {
         Tuple<ApiGetDomainsResult, string> identityInfo = GetProperIdentityAndDomainInfo(identity, domain, adminUserName, adminPassword, loggingId);
         ApiGetDomainsResult foundDomain = identityInfo.Item1;
         string identityToLookup = identityInfo.Item2;

         string domainToLookup = string.IsNullOrEmpty(forest)
            ? foundDomain.ForestName
            : forest;

         return _cwsHelper.CallForestDomainSetComputerPassword(domainToLookup, foundDomain.Name, identityToLookup.TrimEnd('$') + '$', oldPassword, newPassword, adminUserName, adminPassword, directoryServerHint, loggingId);
      }

      /// <summary>
      /// Trim('$') also strips leading '$' characters, so "$PC01" becomes "PC01$". True means the
      /// update call returned an object.
      /// </summary>
      public bool SetMachineUserCertificate(string forest,
                                            string domain,
                                            string identity,
                                            string adminUserName,
                                            SecureString adminPassword,
                                            string adminPasswordKey,
                                            string userCertificate,
                                            string directoryServerHint,
                                            [CanBeNull] string loggingId = null)
      {
         Tuple<ApiGetDomainsResult, string> identityInfo = GetProperIdentityAndDomainInfo(identity, domain, adminUserName, adminPassword, loggingId);
         ApiGetDomainsResult foundDomain = identityInfo.Item1;
         string identityToLookup = identityInfo.Item2;

         string domainToLookup = string.IsNullOrEmpty(forest)
            ? foundDomain.ForestName
            : forest;

         return _cwsHelper.CallForestDomainUpdateComputer(domainToLookup, foundDomain.Name, identityToLookup.Trim('$') + '$', adminUserName, adminPassword, adminPasswordKey, userCertificate, directoryServerHint,
                                                                 loggingId) != null;
      }

      /// <summary>
      /// The domain is resolved through the cache and accepted only if its forest matches, ignoring
      /// case. On a mismatch, GetForest runs first, so an unknown forest surfaces as a
      /// forest-not-located error rather than the mismatch error.
      /// </summary>
      public Domain GetDomain(string forest,
                              string domain,
                              DomainProperties propertiesToRetrieve,
                              string adminUserName,
                              SecureString adminPassword,
                              string loggingId = null)
      {
         if (string.IsNullOrEmpty(forest))
         {
            throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
         }

         if (string.IsNullOrEmpty(domain))
         {
            throw new IdentityLookupFailureException("Lookup cannot be performed as no domain name was specified");
         }

         ApiGetDomainsResult foundDomain = GetDomainInfo(domain, adminUserName, adminPassword, true, loggingId);

         if (foundDomain.ForestName.Equals(forest, StringComparison.OrdinalIgnoreCase))
         {
            return ExtensionMethods.ConvertToDomainIdentity(foundDomain, propertiesToRetrieve, _cwsHelper, adminUserName, adminPassword);
         }

         GetForest(forest, ForestProperties.Name, adminUserName, adminPassword, loggingId);
         throw new IdentityNotFoundException($"Domain '{domain}' cannot be located in forest '{forest}'");
      }

      /// <summary>
      /// Resolves by any identifier through the cache, which throws when unknown, and converts the
      /// result.
      /// </summary>
      public Domain GetDomain(string domain,
                              DomainProperties propertiesToRetrieve,
                              string adminUserName,
                              SecureString adminPassword,
                              string loggingId = null)
      {
         if (string.IsNullOrEmpty(domain))
         {
            throw new IdentityLookupFailureException("Lookup cannot be performed as no domain name was specified");
         }

         return GetDomainInfo(domain, adminUserName, adminPassword, true, loggingId).ConvertToDomainIdentity(propertiesToRetrieve, _cwsHelper, adminUserName, adminPassword);
      }

      /// <summary>
      /// skip and limit are passed to the service call and are applied again to the sorted list
      /// here. Any sort order other than Ascending sorts descending by name.
      /// </summary>
      public IEnumerable<Domain> GetDomains(string forest,
                                            string parent,
                                            DomainProperties propertiesToRetrieve,
                                            SortOrder sortOrder,
                                            bool recursive,
                                            int skip,
                                            int limit,
                                            string adminUserName,
                                            SecureString adminPassword,
                                            string loggingId = null)
      {
         if (string.IsNullOrEmpty(forest))
         {
            throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
         }

         IEnumerable<ApiGetDomainsResult> domains = _cwsHelper.CallGetForestDomains(forest, parent, recursive, skip, limit, adminUserName, adminPassword, loggingId);

         IList<Domain> sortedDomains =
            sortOrder == SortOrder.Ascending
               ? domains.OrderBy(domain => domain.Name).Select(domain => domain.ConvertToDomainIdentity(propertiesToRetrieve, _cwsHelper, adminUserName, adminPassword))
                  .Skip(skip).Take(limit)
                  .ToList()
               : domains.OrderByDescending(domain => domain.Name).Select(domain => domain.ConvertToDomainIdentity(propertiesToRetrieve, _cwsHelper, adminUserName, adminPassword))
                  .Skip(skip).Take(limit)
                  .ToList();

         mtTraceMsg($"ObjectDetailsProvider.GetDomains: Found {sortedDomains.Count} domains for forest '{forest}'");

         return sortedDomains;
      }

      /// <summary>
      /// Aggregates domains over at most CwsFetchLimit forests in name order, and stops once limit
      /// domains are collected. Example: with limit 10, a first forest giving 6 leaves 4 for the
      /// next. Sorting applies within each forest, not across them, and a forest that fails is
      /// traced and skipped.
      /// </summary>
      public IEnumerable<Domain> GetDomains(DomainProperties propertiesToRetrieve,
                                            SortOrder sortOrder,
                                            bool recursive,
                                            int skip,
                                            int limit,
                                            string adminUserName,
                                            SecureString adminPassword,
                                            string loggingId = null)
      {
         List<Domain> resultDomains = new();

         int remainingLimit = limit;

         // go through each of the forest and aggregate the results across them
         foreach (Forest forest in GetForests(SortOrder.None, 0, CwsFetchLimit, adminUserName, adminPassword, loggingId))
         {
            // Each forest gets its own fresh transaction id, so its trace lines are not tied to
            // loggingId.
            string transactionId = Guid.NewGuid().ToString();
            if (remainingLimit <= 0)
            {
               break;
            }

            try
            {
               List<Domain> sortedDomains = GetDomains(forest.Name, null, propertiesToRetrieve, sortOrder, recursive, 0, remainingLimit, adminUserName, adminPassword, transactionId).ToList();
               remainingLimit -= sortedDomains.Count;
               resultDomains.AddRange(sortedDomains);
            }
            catch (Exception ex)
            {
               mtTraceErr($"ObjectDetailsProvider.GetDomains: Failed to enumerate domain under forest {forest.Name}, Exception: {ex} :  TransactionId [{transactionId}]");
            }
         }

         return resultDomains;
      }

      /// <summary>
      /// Builds Forest objects from the cached lists, or from a direct fetch when caching is
      /// disabled, and attaches the names of domains whose forest matches ignoring case. RootDomain
      /// is the forest name, and Sites and TrustedForests are empty arrays.
      /// </summary>
      public IEnumerable<Forest> GetForests(SortOrder sortOrder, int skip, int limit, string adminUserName, SecureString adminPassword, string loggingId = null)
      {
         List<Forest> resultForests = new();

         IList<ApiGetForestResult> forests = null;
         IList<ApiGetDomainsResult> domains = null;

         if (_settings.DisableDomainCache)
         {
            Tuple<IEnumerable<ApiGetForestResult>, IEnumerable<ApiGetDomainsResult>, ConcurrentDictionary<string, byte>> forestsDomains =
               _cwsHelper.GetAllDomainsAmongKnownForests(adminUserName, adminPassword, loggingId);
            forests = forestsDomains.Item1.ToList();
            domains = forestsDomains.Item2.ToList();
         }
         else
         {
            forests = CachedForests();
            domains = CachedDomains();
         }

         foreach (ApiGetForestResult forest in forests)
         {
            Forest identityForest = new()
            {
               Sites = Array.Empty<string>(),
               Name = forest.ForestName,
               PossibleLookupFailure = false,
               TrustedForests = Array.Empty<string>(),
               RootDomain = forest.ForestName,
               PropertiesFetched = ForestProperties.Name | ForestProperties.RootDomain | ForestProperties.Sites | ForestProperties.TrustedForest | ForestProperties.Domains,
               Domains = domains.Where(domain => domain.ForestName.Equals(forest.ForestName, StringComparison.OrdinalIgnoreCase)).Select(domain => domain.Name).ToArray()
            };
            resultForests.Add(identityForest);
         }

         mtTraceMsg($"ObjectDetailsProvider.GetForests: Found {resultForests.Count} forest");

         // Only Descending sorts descending. Ascending, None and any other value sort ascending,
         // then skip and limit are applied.
         return sortOrder == SortOrder.Descending
            ? resultForests.OrderByDescending(forest => forest.Name).Skip(skip).Take(limit)
            : resultForests.OrderBy(forest => forest.Name).Skip(skip).Take(limit);
      }

      /// <summary>
      /// The forest name must match exactly, case-sensitively. This differs from the
      /// case-insensitive domain matching elsewhere.
      /// </summary>
      public Forest GetForest(string forestName, ForestProperties propertiesToRetrieve, string adminUserName, SecureString adminPassword, string loggingId = null)
      {
         if (string.IsNullOrEmpty(forestName))
         {
            throw new IdentityLookupFailureException("Forest cannot be looked up as no forest name was specified");
         }

         foreach (Forest forest in GetForests(SortOrder.Ascending, 0, int.MaxValue, adminUserName, adminPassword, loggingId).Where(forest => forest.Name.Equals(forestName)))
         {
            return forest;
         }

         throw new IdentityLookupFailureException("Specified forest '" + forestName + "' cannot be located");
      }

      /// <summary>
      /// Without a domain the forest is searched; with one, the domain is resolved first and its
      /// Name is used. A null or failed result throws IdentityNotFoundException.
      /// </summary>
      public Container GetContainer(string forest,
                                    string domain,
                                    string dn,
                                    ContainerProperties propertiesToRetrieve,
                                    string adminUserName,
                                    SecureString adminPassword,
                                    string directoryServerHint,
                                    [CanBeNull] string loggingId = null)
      {
         Container foundContainer;

         if (string.IsNullOrEmpty(domain))
         {
            foundContainer = _cwsHelper.CallGetForestContainer(forest, dn, adminUserName, adminPassword, directoryServerHint, loggingId)
               .ConvertToContainerIdentity(propertiesToRetrieve);
         }
         else
         {
            ApiGetDomainsResult fmaDomain = GetDomainInfo(domain, adminUserName, adminPassword, true, loggingId);
            foundContainer = _cwsHelper.CallGetForestDomainContainer(forest, fmaDomain.Name, dn, adminUserName, adminPassword, directoryServerHint, loggingId)
               .ConvertToContainerIdentity(propertiesToRetrieve);
         }

         if (foundContainer == null || foundContainer.PossibleLookupFailure)
         {
            throw new IdentityNotFoundException($"Unable to locate container '{dn}' in domain '{domain}' and forest '{forest}'");
         }

         return foundContainer;
      }

      /// <summary>
      /// Same forest-or-domain split as GetUsers. A null result for the domain case adds nothing
      /// instead of failing.
      /// </summary>
      public IEnumerable<Container> GetContainers(string forest,
                                                  string domain,
                                                  Guid parentContainerGuid,
                                                  string name,
                                                  ContainerType type,
                                                  ContainerProperties propertiesToRetrieve,
                                                  PatternMatchType patternMatchType,
                                                  bool recursive,
                                                  int skip,
                                                  int limit,
                                                  string adminUserName,
                                                  SecureString adminPassword,
                                                  string directoryServerHint,
                                                  [CanBeNull] string loggingId = null)
      {
         List<ApiGetContainersResult> outputList = new();

         if (string.IsNullOrEmpty(domain))
         {
            outputList.AddRange(_cwsHelper.CallGetForestContainers(forest, parentContainerGuid, name, patternMatchType, recursive, skip, limit, adminUserName, adminPassword, directoryServerHint,
                                                                          loggingId));
         }
         else
         {
            ApiGetDomainsResult fmaDomain = GetDomainInfo(domain, adminUserName, adminPassword, true, loggingId);

            IEnumerable<ApiGetContainersResult> foundContainers =
               _cwsHelper.CallGetForestDomainContainers(forest, fmaDomain.Name, parentContainerGuid, name, patternMatchType, recursive, skip, limit, adminUserName, adminPassword,
                                                        directoryServerHint, loggingId);
            if (foundContainers != null)
            {
               outputList.AddRange(foundContainers);
            }
         }

         return outputList.Select(containerDetails => containerDetails.ConvertToContainerIdentity(propertiesToRetrieve));
      }

      /// <summary>
      /// Every failure, including the "Not Found" thrown for a null conversion, is rethrown as
      /// IdentityNotFoundException. The caught exception's inner exception is used when it has one,
      /// and the exception itself otherwise.
      /// </summary>
      public Site GetSite(string forest, string domain, string nameOrId, string adminUserName, SecureString adminPassword, SiteProperties propertiesToRetrieve, string loggingId = null)
      {
         try
         {
            ApiGetSiteResult foundSite = _cwsHelper.CallGetForestDomainSite(forest, domain, nameOrId, adminUserName, adminPassword, loggingId);

            return foundSite.ConvertToSiteIdentity(propertiesToRetrieve, this) ?? throw new IdentityNotFoundException("Not Found");
         }
         catch (Exception ex)
         {
            throw new IdentityNotFoundException($"Unable to locate site for '{nameOrId}' in forest '{forest}'", ex.InnerException ?? ex);
         }
      }

      /// <summary>
      /// A null result or null Items list yields an empty list.
      /// </summary>
      public IEnumerable<Site> GetSites(string forest, string domain, int skip, int limit, string filter, string adminUserName, SecureString adminPassword, SiteProperties propertiesToRetrieve,
                                        string loggingId = null)
      {
         List<Site> outputList = new();

         ApiGetSitesResult foundSites = _cwsHelper.CallGetForestDomainSites(forest, domain, skip, limit, filter, adminUserName, adminPassword, loggingId);
         if (foundSites != null)
         {
            outputList.AddRange(foundSites.Items?.Select(siteDetails => siteDetails.ConvertToSiteIdentity(propertiesToRetrieve, this)) ?? Enumerable.Empty<Site>());
         }

         return outputList;
      }

      public string GetServiceDetails(string serviceName, string requestJson, string transactionId)
      {
         return _cwsHelper.GetServiceDetails(serviceName, requestJson, transactionId);
      }

      /// <summary>
      /// Both trace helpers prefix the message with the tenant prefix, so every line can be tied to
      /// a customer.
      /// </summary>
      internal void mtTraceMsg(string message)
      {
         StaticLogHelper<StaticFmaLogBuilder>.TraceMsg(GetTenantPrefix() + message);
      }

      internal void mtTraceErr(string message)
      {
         StaticLogHelper<StaticFmaLogBuilder>.TraceErr(GetTenantPrefix() + message);
      }

      /// <summary>
      /// Example: customer id "abc" gives "[abc] ". A null id, or the cleared settings after
      /// Shutdown, gives an empty string.
      /// </summary>
      [NotNull]
      public string GetTenantPrefix()
      {
         return _settings?.CustomerId == null ? string.Empty : $"[{_settings.CustomerId}] ";
      }

      /// <summary>
      /// Splits an identity into a bare name and a domain, and resolves the domain. Example:
      /// "corp\alice" gives domain "CORP" and identity "alice". "S-1-5-21-1-2-3-1104" keeps the
      /// identity and uses "S-1-5-21-1-2-3" as domain. Otherwise the domain parameter is used.
      /// </summary>
      public Tuple<ApiGetDomainsResult, string> GetProperIdentityAndDomainInfo(
         string identity,
         string domain,
         [CanBeNull] string adminUserName,
         [CanBeNull] SecureString adminPassword, string loggingId = null)
      {
         string foundDomainName = domain;

         int idx = identity.IndexOf('\\');
         if (idx >= 0)
         {
            foundDomainName = identity.Substring(0, idx);
            foundDomainName = foundDomainName.ToUpperInvariant();
            identity = identity.Substring(idx + 1);
         }
         else if (identity.StartsWith("S-", StringComparison.OrdinalIgnoreCase))
         {
            try
            {
               // Any failure to parse the SID or read its account-domain part falls into the
               // catch. The domain parameter then stays the lookup key.
               var sid = new SecurityIdentifier(identity);
               foundDomainName = sid.AccountDomainSid.Value;
            }
            catch
            {
               StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("ObjectDetailsProvider.GetProperIdentityAndDomainInfo identity '{0}' is not a sid", identity ?? "null");
            }
         }

         ApiGetDomainsResult foundDomain = null;

         if (!string.IsNullOrEmpty(foundDomainName))
         {
            // Resolution throws when the domain is unknown, so a non-null name either yields a
            // domain or an exception.
            foundDomain = GetDomainInfo(foundDomainName, adminUserName, adminPassword, true, loggingId);
            // A domain parameter that agrees with neither the extracted value nor the found
            // domain's Name, NetBIOS name or SID, ignoring case, throws. Example: "CORP\alice"
            // with domain "corp.local" passes when the found domain's Name is "corp.local".
            if (foundDomain != null &&
                !string.IsNullOrEmpty(domain) &&
                !foundDomainName.Equals(domain, StringComparison.OrdinalIgnoreCase) &&
                !foundDomain.Name.Equals(domain, StringComparison.OrdinalIgnoreCase) &&
                !foundDomain.NetBiosName.Equals(domain, StringComparison.OrdinalIgnoreCase) &&
                !foundDomain.SecurityId.Equals(domain, StringComparison.OrdinalIgnoreCase))
            {
               throw new IdentityLookupFailureException($"The domain '{foundDomainName}' encoded in the identity and the domain '{domain}' specified don't match");
            }
         }

         return new Tuple<ApiGetDomainsResult, string>(foundDomain, identity);
      }

      /// <summary>
      /// Searches with DomainLookupType.Any. A not-found error from the lookup is rewrapped as
      /// IdentityLookupFailureException with the original as inner exception.
      /// </summary>
      [NotNull]
      internal ApiGetDomainsResult GetDomainInfo(
         string domain,
         string adminUserName,
         SecureString adminPassword,
         bool throwExceptionWhenNotFound = true,
         string loggingId = null)
      {
         try
         {
            return CallLocateForestDomain(DomainLookupType.Any, domain, adminUserName, adminPassword, throwExceptionWhenNotFound, loggingId);
         }
         catch (IdentityNotFoundException ex)
         {
            throw new IdentityLookupFailureException("The lookup failed as the domain '" + domain + "' could not be located", ex);
         }
      }

      internal static void SetRequestTimeOutMs(int? value)
      {
         CwsHelper.SetRequestTimeOutMs(value);
      }

      internal string StorePassword(SecureString password, bool isSingleUse = true, int lifeTime = 0, string loggingId = null)
      {
         return _cwsHelper.StorePassword(password, isSingleUse, lifeTime, loggingId);
      }

      internal bool RemovePassword(string id, string loggingId = null)
      {
         return _cwsHelper.RemovePassword(id, loggingId);
      }

      /// <summary>
      /// Both cache keys embed the customer id, so several customers can share the same cache
      /// stores without collisions.
      /// </summary>
      private string ForestCacheKey => "fc_" + _settings.CustomerId;

      private string DomainCacheKey => "dc_" + _settings.CustomerId;

      /// <summary>
      /// Replaces the entry under the key through the cache's Add. The lock only keeps writers of
      /// this instance from overlapping.
      /// </summary>
      private void AddToForestCache(Dictionary<string, ApiGetForestResult> forests)
      {
         lock (forestCacheLock)
         {
            _settings.ForestCache.Add(ForestCacheKey, forests);
         }
      }

      private void AddToDomainCache(Dictionary<string, ApiGetDomainsResult> domains)
      {
         lock (domainCacheLock)
         {
            _settings.DomainCache.Add(DomainCacheKey, domains);
         }
      }

      #region IDisposable

      /// <summary>
      /// Disposing runs Shutdown, then disposes the semaphore. A second call returns early at the
      /// _disposed check.
      /// </summary>
      public void Dispose()
      {
         mtTraceMsg("ObjectDetailsProvider.Dispose: Entry");
         this.Dispose(true);
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// _disposed is set only after the semaphore is disposed. A refresh finishing in between can
      /// still call Release, and DomainRefresh catches the resulting exception.
      /// </summary>
      private void Dispose(bool disposing)
      {
         if (_disposed)
         {
            return;
         }

         if (disposing)
         {
            Shutdown();
            _domainRefreshSemaphore.Dispose();
         }

         _disposed = true;
      }

      #endregion IDisposable
   }
}
