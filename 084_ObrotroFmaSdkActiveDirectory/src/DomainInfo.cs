using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Threading;

using Obrotro.Fma.Sdk.ActiveDirectory.Interfaces;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using StaticLogHelper = Obrotro.Fma.Sdk.Utilities.Logging.StaticLogHelper<Obrotro.Fma.Sdk.Utilities.StaticFmaLogBuilder>;

namespace Obrotro.Fma.Sdk.ActiveDirectory {
  /// <summary>
  /// This class contains cached information related to a specific domain (i.e. and AD DC).
  /// </summary>
  internal sealed class DomainInfo {
    /// <summary>
    /// The SID of the domain, set to null if was not possible to find
    /// </summary>
    internal SecurityIdentifier DomainSid { get; private set; }

    /// <summary>
    /// The domain GUID
    /// </summary>
    internal Guid DomainGuid { get; private set; }

    /// <summary>
    /// The domain name (FQDN)
    /// </summary>
    internal string DomainName { get; private set; }

    /// <summary>
    /// The distinguished name for the domain
    /// </summary>
    internal string DistinguishedName { get; set; }

    /// <summary>
    /// The NetBIOS name for the domain
    /// </summary>
    internal string NetBiosName { get; set; }

    /// <summary>
    /// The name of the parent domain
    /// </summary>
    internal string ParentDomainName { get; private set; }

    /// <summary>
    /// The names of the child domains
    /// </summary>
    public string[] ChildDomainNames { get; set; }

    /// <summary>
    /// The domain controllers for the domain
    /// </summary>
    internal string[] DomainControllers { get; set; }

    /// <summary>
    /// The default domain controller for this domain
    /// </summary>
    internal String DefaultDomainController { get; set; }

    /// <summary>
    /// The forest to which this domain belongs
    /// </summary>
    internal string ForestName { get; private set; }

    /// <summary>
    /// This is the forest instance to which this domain belongs
    /// </summary>
    internal Forest Forest { get; private set; }

    /// <summary>
    /// Set to true if domain is external, i.e. non-transitively trusted
    /// </summary>
    internal bool IsExternal { get; private set; }

    /// <summary>
    /// The cached domain object
    /// </summary>
    internal readonly Domain CachedDomain;

    /// <summary>
    /// The default domain info is the first domain object the SDK connects to
    /// </summary>
    private static DomainInfo DefaultDomainInfo = null;

    /// <summary>
    /// The domain info refresh thread object
    /// </summary>
    private static Thread DomainInfoRefreshThread = null;

    /// <summary>
    /// Known trusting domain information, this is an optimization to avoid the need to access
    /// AD in real-time. This information is refreshed by a background thread.
    /// </summary>
    private static Dictionary<SecurityIdentifier, DomainInfo> TrustingDomains = new Dictionary<SecurityIdentifier, DomainInfo>();

    /// <summary>
    /// Serialises MaintainDomainInfo calls so one reconfiguration fully stops the old refresh
    /// thread and resets state before another begins. Lookups lock on TrustingDomains instead.
    /// </summary>
    private static readonly object StateLock = new object();

    /// <summary>
    /// The .NET domain object which this class encapsulates is not thread-safe,
    /// so we wrap this and access the cached domain object behind a lock wherever
    /// we need. The assumption using this approach is that the downside of
    /// a single-threaded lock will be less than the cost of instantiating
    /// domain objects on each thread which needs to use it.
    /// </summary>
    internal DomainInfo(SecurityIdentifier domainSid, Guid domainGuid, String domainName, Domain domain, String domainDN, string netBiosName, string forestName, Forest forest, bool isExternal, bool cacheDomain) {
      // The domain is needed for the parent name and controller discovery below, and it is either
      // cached or disposed here, so null is rejected up front.
      if (domain == null) {
        throw new ArgumentNullException("domain");
      }

      // record domain information - don't bother cloning since this is all externally immutable information
      this.DomainSid = domainSid;
      this.DomainGuid = domainGuid;
      this.DomainName = domainName;
      this.DistinguishedName = domainDN;
      this.NetBiosName = netBiosName;
      this.ForestName = forestName;
      this.Forest = forest ?? throw new ArgumentNullException("forest");
      this.IsExternal = isExternal;
      // A root domain has no parent, so this stays null for it.
      this.ParentDomainName = domain.Parent?.Name;

      // Configure cloud stuff
      if (FmaEnv.IsCloud) {
        try {
          // Controller discovery is best effort: on failure the controller fields are left null
          // and construction still succeeds.
          DomainControllerCollection domainControllers = domain.FindAllDiscoverableDomainControllers();
          DomainControllers = domainControllers.Cast<DomainController>().Select(dc => (dc as DirectoryServer).Name).ToArray();
          DefaultDomainController = domain.FindDomainController().Name;
        } catch {
        }

        try {
          // Child enumeration is also best effort, so ChildDomainNames stays null when it fails or
          // when not in the cloud.
          var children = domain.Children;
          ChildDomainNames = children.Cast<Domain>().Select(d => d.Name).ToArray();
        } catch { }
      }

      // Cache domain object if requested
      if (cacheDomain) {
        // When caching, this instance owns the Domain object and keeps it alive. Otherwise it is
        // disposed now and CachedDomain stays null.
        StaticLogHelper.TraceMsg("DomainInfo: Caching domain object for domain {0}", domain);
        this.CachedDomain = domain;
      }
      else {
        Util.Dispose(domain);
      }
    }

    /// <summary>
    /// Get a unique AD domain object for this domain info
    /// </summary>
    /// <returns></returns>
    internal VirtualDomain GetDomain() {
      // Each call wraps the shared cached domain, which may be null when caching was disabled.
      return new VirtualDomain(DomainName, CachedDomain);
    }

    /// <summary>
    /// This method is called at initialization with the filter information
    /// and it starts the thread to gather information.
    /// </summary>
    internal static void MaintainDomainInfo(IDomainInfoSettings settings) {
      lock (StateLock) {
        // Stop existing refresh thread
        if (DomainInfoRefreshThread != null) {
          StaticLogHelper.TraceMsg("Stopping DomainInfo refresh thread...");
          // The old thread's Run catches the abort and sets CancelWorkItems in its finally, so its
          // queued pool work items stop at their next check.
          DomainInfoRefreshThread.Abort();
          DomainInfoRefreshThread = null;
        }

        // Clear state
        lock (TrustingDomains) {
          DefaultDomainInfo = null;
          // A new dictionary is created, not cleared, because the old refresh object still holds
          // the old one. Late writes from its work items then go nowhere.
          TrustingDomains = new Dictionary<SecurityIdentifier, DomainInfo>();
        }

        // Nothing to do if domain configuration isn't available
        if (settings == null) {
          // With null settings every lookup that needs the default domain throws
          // InvalidOperationException until configured again.
          return;
        }

        // Initialize the default domain
        Domain initDomain = Util.InstantiateDomain(settings.TrustedDomainName);
        Forest initForest = initDomain.Forest;
        StaticLogHelper.TraceMsg("MaintainDomainInfo: domain:{0}, forest:{1}", initDomain.Name, initForest.Name);
        // This local is true when caching is disabled. That is why the constructor is passed its
        // negation.
        bool cacheDomain = settings.DisableDomainCaching;
        DefaultDomainInfo = new DomainInfo(null, Guid.Empty, initDomain.Name, initDomain, Util.ToDN(initDomain.Name), null, initForest.Name, initForest, false, !cacheDomain);

        // Start thread to enumerate all domains in all trusting AD forests and record information about each one.
        DomainInfoRefresh refreshObj = new DomainInfoRefresh(TrustingDomains, settings);
        if (cacheDomain) {
          // The default DomainInfo disposed initDomain when caching is disabled, so a fresh
          // instance is needed before recording it. When caching is enabled the same object is
          // shared by both.
          initDomain = Util.InstantiateDomain(settings.TrustedDomainName);
        }
        // Runs on the calling thread so the primary domain's SID and NetBIOS entry exist before
        // any background refresh.
        refreshObj.RecordDomainInfo(initDomain, false);
        if (!settings.DisableAutomaticDomainTrustSearch) {
          StaticLogHelper.TraceMsg("DomainInfo: Starting refresh thread...");
          // Background thread so it never keeps the process alive.
          DomainInfoRefreshThread = new Thread(refreshObj.Run) { Name = "AD DomainInfo Refresh", IsBackground = true };
          DomainInfoRefreshThread.Start();
        }
        else {
          StaticLogHelper.TraceMsg("DomainInfo: Automatic domain discovery and refresh disabled.");
        }
      }
    }

    /// <summary>
    /// Lookup domain information from a SID. If not found, set none and default to enterprise domain.
    /// </summary>
    /// <param name="sid">The type of SID for which to return the trusting domain information</param>
    /// <returns></returns>
    internal static DomainInfo GetBySid(SecurityIdentifier sid) {
      // Reduces a user or group SID to its domain part. A SID with no account domain, such as a
      // well-known SID, returns null without any fallback.
      sid = sid.AccountDomainSid;
      if (sid == null) {
        return null;
      }
      DomainInfo domainInfo;
      lock (TrustingDomains) {
        TrustingDomains.TryGetValue(sid, out domainInfo);

        // Default to the primary domain
        if (domainInfo == null) {
          // Unknown domain SIDs fall back to the default domain, so this returns null only when
          // the SID has no account domain. It throws if unconfigured.
          domainInfo = GetDefaultDomainInfo();
        }
      }
      return domainInfo;
    }

    /// <summary>
    /// Lookup domain information from a domain name (FQDN). If not found return null.
    /// </summary>
    /// <param name="domainName">The FQDN of the domain</param>
    /// <returns></returns>
    internal static DomainInfo GetByDomainName(string domainName) {
      lock (TrustingDomains) {
        // A null domainName throws NullReferenceException. A missing name returns null.
        return TrustingDomains.Values.FirstOrDefault((DomainInfo di) => domainName.Equals(di.DomainName, StringComparison.OrdinalIgnoreCase));
      }
    }

    /// <summary>
    /// Lookup domain information from a domain NetBIOS name. If not found return null.
    /// </summary>
    /// <param name="netBiosName">The  domain NetBIOS name</param>
    /// <returns></returns>
    internal static DomainInfo GetByNetBiosName(string netBiosName) {
      lock (TrustingDomains) {
        return TrustingDomains.Values.FirstOrDefault((DomainInfo di) => netBiosName.Equals(di.NetBiosName, StringComparison.OrdinalIgnoreCase));
      }
    }

    /// <summary>
    /// Lookup all domain information
    /// </summary>
    /// <returns></returns>
    internal static IEnumerable<DomainInfo> GetAllDomains() {
      lock (TrustingDomains) {
        // Materialised inside the lock, so callers get a snapshot.
        return TrustingDomains.Values.ToList();
      }
    }

    /// <summary>
    /// Return the forest object for the default domain
    /// </summary>
    /// <returns></returns>
    internal static Forest GetDefaultForest() {
      lock (TrustingDomains) {
        return GetDefaultDomainInfo().Forest;
      }
    }

    /// <summary>
    /// Return a specific forest by name
    /// </summary>
    internal static Forest GetForest(string forestName) {
      // Only the default domain's forest and the forests of cached trusting domains can match.
      // Otherwise this returns null.
      return GetAllForests().FirstOrDefault(forest => forest.Name.Equals(forestName, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Return the Forest instances for the default domain and all trusting domains
    /// </summary>
    /// <returns></returns>
    internal static IEnumerable<Forest> GetAllForests() {
      List<Forest> forests = new List<Forest>();
      HashSet<string> seenForests = new HashSet<String>();
      lock (TrustingDomains) {
        var defaultDomain = GetDefaultDomainInfo();
        // The default forest always comes first, followed by other forests in dictionary order,
        // each only once by name.
        forests.Add(defaultDomain.Forest);
        seenForests.Add(defaultDomain.ForestName);
        foreach (var v in TrustingDomains.Values) {
          if (!seenForests.Contains(v.ForestName)) {
            forests.Add(v.Forest);
            seenForests.Add(v.ForestName);
          }
        }
      }
      return forests;
    }

    /// <summary>
    /// Return the forest for the domain in which the given SID resides, or null if not found
    /// </summary>
    /// <returns></returns>
    internal static Forest GetForestFromSid(SecurityIdentifier sid) {
      Forest forest = null;
      lock (TrustingDomains) {
        StaticLogHelper.TraceEntryExit("GetForestFromSid entry with SID {0}", sid);
        try {
          foreach (DomainInfo info in TrustingDomains.Values) {
            // Domain entries with a null DomainSid can make the comparison throw. That is logged
            // and null is returned.
            if (sid.IsEqualDomainSid(info.DomainSid)) {
              forest = info.Forest;
              break;
            }
          }
        }
        catch (Exception ex) {
          StaticLogHelper.TraceErr("GetForestFromSid: Failed forest lookup for SID {0}: {1}", sid, ex);
        }
      }
      StaticLogHelper.TraceEntryExit("GetForestFromSid exit with forest {0}", forest);
      return forest;
    }

    /// <summary>
    /// Lookup all external domain information
    /// </summary>
    /// <returns></returns>
    internal static IEnumerable<DomainInfo> GetAllExternalDomainInfo() {
      lock (TrustingDomains) {
        // Materialised inside the lock, so callers get a snapshot.
        return TrustingDomains.Values.Where((DomainInfo di) => di.IsExternal).ToList();
      }
    }

    /// <summary>
    /// Get the default domain info
    /// </summary>
    /// <returns></returns>
    internal static DomainInfo GetDefaultDomainInfo() {
      // Read without a lock, so it depends on the reference assignment being atomic.
      if (DefaultDomainInfo == null) {
        throw new InvalidOperationException("DomainInfo provider not configured");
      }
      return DefaultDomainInfo;
    }
  }

  internal class DomainInfoRefresh {
    private readonly Dictionary<SecurityIdentifier, DomainInfo> TrustingDomains;
    private readonly IDomainInfoSettings Settings;
    /// <summary>
    /// Count of queued but unfinished pool items, guarded by WorkItemsLock and signalled with
    /// PulseAll on every change.
    /// </summary>
    private int PendingWorkItems = 0;
    private bool CancelWorkItems = false;
    private readonly object WorkItemsLock = new object();

    internal DomainInfoRefresh(Dictionary<SecurityIdentifier, DomainInfo> trustingDomains, IDomainInfoSettings settings) {
      this.TrustingDomains = trustingDomains;
      this.Settings = settings;
    }

    /// <summary>
    /// This method is responsible for background processing the known trusting domain hierarchies
    /// and updating the cached information for use. It's purpose is to eliminate the need to perform
    /// this in real-time for performance reasons.
    /// </summary>
    internal void Run() {
      try {
        StaticLogHelper.TraceMsg("DomainInfo refresh thread active (ID={0})", Environment.CurrentManagedThreadId);
        // Starting near int.MaxValue makes the first increment reach the interval at once, so a
        // refresh runs on the first pass. At MaxValue - 1 plus one it cannot overflow.
        int minute = int.MaxValue - 1;
        while (true) {
          // Re-read every minute so interval changes take effect without a restart. A value of
          // zero or less pauses refreshing and re-arms an immediate refresh when it turns positive
          // again.
          int refreshMinutes = Settings.RefreshIntervalMins;
          if (refreshMinutes > 0) {
            if (++minute >= refreshMinutes) {
              try {
                RefreshDomainInfo();
              }
              catch (ThreadAbortException) { }
              catch (Exception ex) {
                StaticLogHelper.TraceMsg("MaintainDomainInfo(): Error: {0}", GetExceptionInfo(ex));
              }
              // Reset even after a failed refresh, so failures retry only at the next interval
              // rather than every minute.
              minute = 0;
            }
          }
          else {
            minute = int.MaxValue - 1;
          }

          // The loop ticks once per minute, so the interval has one-minute granularity.
          Thread.Sleep(60 * 1000);
        }
      }
      catch (ThreadAbortException) {
        StaticLogHelper.TraceMsg("DomainInfo refresh thread stopped (ID={0})", Environment.CurrentManagedThreadId);
      }
      finally {
        // Cancel any running search tasks
        lock (WorkItemsLock) {
          // In the finally block so it runs on any exit, not only on abort.
          CancelWorkItems = true;
        }
      }
    }

    /// <summary>
    /// Locate and refresh all AD domain trusts. 
    /// </summary>
    private void RefreshDomainInfo() {
      // Focus on the primary domain, and determine all the forests in which this domain has some type of trust relationship. 
      // Solely recording trusting forest information is currently insufficient to locate all trusted *domains* in
      // that forest since AD forest-based trusts only extend to the *primary* domain in a foreign forest. 
      //
      // Therefore it is also necessary to separately evaluate all the directly-trusted domains found in the AD domain 
      // object. Any foreign or MIT trusted domains found in this way will be regarded as external trusts.
      //
      // Build a list of forests and domains to enumerate, along with the primary domain.
      HashSet<string> seenDomains = new HashSet<String>();
      // The seenDomains set is per refresh, so every refresh re-records all domains and replaces
      // inconsistent entries.
      List<string> trustingForests;
      List<String> directTrustingDomains;
      using (Domain defaultDomain = Util.InstantiateDomain(Settings.TrustedDomainName)) {
        using (Forest defaultForest = defaultDomain.Forest) {
          // Enumerate the local forest now - this won't discover child domains under this one
          // but it is necessary to discover other domains in the *local* forest, since we don't
          // see any trust relationship information between the forest objects for those. We'll 
          // have to discover those later
          foreach (Domain domain in defaultForest.Domains) {
            // ProcessDomain owns each Domain from here and disposes it unless it was queued.
            ProcessDomain(domain, false, seenDomains);
          }

          // Find all Forest (inbound) trusts, which we can assume to be the "trust anchors" 
          // of external domains
          trustingForests = defaultForest.GetAllTrustRelationships().Cast<TrustRelationshipInformation>()
            .Where(t => IsInboundTrust(t, TrustType.Forest))
            .Select(t => t.TargetName).ToList();
        }

        // Find all external (inbound non-transitive) trusts
        directTrustingDomains = defaultDomain.GetAllTrustRelationships().Cast<TrustRelationshipInformation>()
          .Where(t => IsInboundTrust(t, TrustType.External))
          .Select(t => t.TargetName).ToList();
      }

      // Now enumerate each of the trusting domains found above and cache the information. 
      foreach (var fname in trustingForests) {
        // Per-forest try so one unreachable forest doesn't stop the others.
        try {
          // Enumerate all known domains in each of the trusting forests and cache the domain information for the domain and all its trusting children.
          using (Forest forest = Util.InstantiateForest(fname)) {
            foreach (Domain domain in forest.Domains) {
              ProcessDomain(domain, false, seenDomains);
            }
          }
        }
        catch (ThreadAbortException) { }
        catch (Exception ex) {
          StaticLogHelper.TraceMsg("RefreshDomainInfo(forest:{0}): Warning: {1}", fname, GetExceptionInfo(ex));
        }
      }

      // Process any inbound domain trusts discovered, assuming these to be all external trusts. Since most/all domains in a 
      // trusting forest will also have external trusts to external domains, this section may well be redundant.
      foreach (string dname in directTrustingDomains) {
        try {
          Domain domain = Util.InstantiateDomain(dname);
          // Marked external. A domain already seen through a forest keeps its non-external entry
          // because seenDomains filters it first.
          ProcessDomain(domain, true, seenDomains);
        }
        catch (ThreadAbortException) { }
        catch (Exception ex) {
          StaticLogHelper.TraceMsg("RefreshDomainInfo(domain:{0}): Warning: {1}", dname, GetExceptionInfo(ex));
        }
      }

      // Wait for all the pending work items to complete
      AwaitWorkItemCompletion();

      // Record the final cached information      
      StaticLogHelper.TraceMsg("DomainInfo: Cached trusting domain information:");
      int index = 1;
      // The dictionary is read without its lock, which is only sound because no work items remain
      // pending.
      foreach (DomainInfo v in TrustingDomains.Values.OrderBy(v => v.IsExternal).ThenBy(v => v.DomainName)) {
        StaticLogHelper.TraceMsg("  #{0}: SID({1}) => Domain({2}, NetBIOS={3}{4}) in Forest({5})",
          index++, v.DomainSid, v.DomainName, v.NetBiosName, v.IsExternal ? ", Trust=EXTERNAL" : "", v.ForestName);
      }
    }

    /// <summary>
    /// Tests if the direction and trust type are valid on a given trust relationship
    /// </summary>
    /// <param name="tri">The ADSI TrustRelationshipInformation object</param>
    /// <param name="type">The expected TrustType for this trust</param>
    /// <returns></returns>
    private static bool IsInboundTrust(TrustRelationshipInformation tri, TrustType type) {
      // Outbound-only trusts are excluded. The types must match exactly.
      return tri.TrustType == type && (tri.TrustDirection == TrustDirection.Inbound || tri.TrustDirection == TrustDirection.Bidirectional);
    }

    /// <summary>
    /// Process a domain for eventual insertion into the domain info cache, if it isn't already there. This method takes ownership
    /// of the Domain object and is responsible for disposing it when done.
    /// </summary>
    /// <param name="domain">The AD domain object</param>
    /// <param name="isExternal">Set to true if external trust</param>
    /// <param name="seenDomains">A set of domains which have been seen already.</param>
    private void ProcessDomain(Domain domain, bool isExternal, HashSet<String> seenDomains) {
      // True once the pool item owns the domain. Otherwise the finally block disposes it.
      bool eventualDomainInfoRecordCalled = false;
      try {
        // There are many transient AD trusts discovered by iterating the GetAllTrustRelationships results, which can lead
        // to a pileup of work items for the same domains if not properly filtered. These are internally ignored in the Handler
        // method below.
        // We first normally use GC (global catalog) lookups to discover each domain, and only revert to LDAP lookups if GC fails. 
        // Since they each take a couple of seconds to execute, spacing them off to the thread pool allows them running
        // in parallel and saves us many minutes of cumulative time serial execution. Another note is to ensure we 
        // don't instantiate any domain or forest objects in the work item code, since the .NET object instances aren't
        // thread safe and will eventually fail.

        // Acquire work item lock before making assessment for new work item required
        lock (WorkItemsLock) {
          // Check against seen domains to avoid queuing duplicate search requests
          if (seenDomains.Contains(domain.Name)) {
            return;
          }
          // Marked seen before queuing, so a domain whose queue attempt fails is not retried this
          // refresh.
          seenDomains.Add(domain.Name);

          // Do not proceed with domain processing until available threads exist for use.
          AwaitFreeWorkItemThread();

          // Queue work item
          bool queued = false;
          try {
            var workItem = new WorkItem(domain, isExternal);
            if (ThreadPool.QueueUserWorkItem(this.AsyncRecordDomainInfo, workItem)) {
              PendingWorkItems++;
              eventualDomainInfoRecordCalled = true;
              queued = true;
            }
          }
          finally {
            if (!queued) {
              // Wakes other waiters if this thread consumed a pulse but queued nothing.
              Monitor.PulseAll(WorkItemsLock);
            }
          }
        }
      }
      catch (ThreadAbortException) { }
      catch (Exception ex) {
        StaticLogHelper.TraceMsg("ProcessDomain({0}): Error: {1}", domain.Name, GetExceptionInfo(ex));
      }
      finally {
        if (!eventualDomainInfoRecordCalled) {
          Util.Dispose(domain);
        }
      }
    }

    /// <summary>
    /// This method is called by the thread pool, and will record the domain info in the "state" provided.
    /// </summary>
    /// <param name="state"></param>
    private void AsyncRecordDomainInfo(object state) {
      try {
        var workItem = (WorkItem)state;
        // RecordDomainInfo catches its own errors. The finally still guarantees the decrement, or
        // AwaitWorkItemCompletion would hang.
        RecordDomainInfo(workItem.Domain, workItem.IsExternal);
      }
      finally {
        // Decrement worker thread count (pending work items)
        lock (WorkItemsLock) {
          PendingWorkItems--;
          Monitor.PulseAll(WorkItemsLock);
        }
      }
    }

    /// <summary>
    /// Gather and record all domain information related to the provided domain.
    /// </summary>
    /// <param name="domain">The AD domain object</param>
    internal void RecordDomainInfo(Domain domain, bool isExternal) {
      StaticLogHelper.TraceMsg("RecordDomainInfo: Enter for domain {0}", domain.Name);
      Forest forest = null;
      try {
        // Checked between each slow directory call so a stopped refresh abandons work quickly.
        StopWorkItemIfCanceled();

        // Get all the information necessary to build a DomainInfo object
        string domainName = domain.Name;
        string domainDN = Util.ToDN(domainName);
        forest = domain.Forest;
        string forestName = forest.Name;
        string forestDN = Util.ToDN(forestName);

        StopWorkItemIfCanceled();
        StaticLogHelper.TraceMsg("RecordDomainInfo: lookup SID for domain {0}", domainName);
        // LDAP against the domain first. When the SID lookup fails, the global catalog of the
        // domain's forest is tried.
        LookupDomainUids("LDAP://" + domainName + "/" + domainDN, out var sid, out var guid);
        StopWorkItemIfCanceled();

        // Only the SID decides the fallback. A GUID failure on LDAP does not trigger it.
        if (sid == null) {
          // Revert to GC
          LookupDomainUids("GC://" + forestName + "/" + domainDN, out sid, out guid);
          StopWorkItemIfCanceled();
        }

        if (sid != null) {
          // Get NetBIOS name
          string netBiosName = null;
          netBiosName = LookupNetBiosName("LDAP://" + domainName + "/CN=Partitions,CN=Configuration," + forestDN, domainDN);
          StopWorkItemIfCanceled();

          // The NetBIOS name is optional. The entry is still recorded with null if both lookups
          // fail.
          if (netBiosName == null) {
            // Revert to GC
            netBiosName = LookupNetBiosName("GC://" + forestName + "/CN=Partitions,CN=Configuration," + forestDN, domainDN);
            StopWorkItemIfCanceled();
          }

          StaticLogHelper.TraceMsg("RecordDomainInfo({0}) => NetBIOS({1}), SID({2}), Forest({3})", domainName, netBiosName, sid, forestName);
          lock (TrustingDomains) {
            DomainInfo oldDomain;
            TrustingDomains.TryGetValue(sid, out oldDomain);
            if (oldDomain != null) {
              // Domain already exists - if consistent then use it otherwise replace it
              if (oldDomain.DomainName == domainName && oldDomain.ForestName == forestName && oldDomain.IsExternal == isExternal) {
                if (netBiosName != null) {
                  oldDomain.NetBiosName = netBiosName;
                }
              }
              else {
                // Replace domain info
                oldDomain = null;
              }
            }
            if (oldDomain == null) {
              // The new DomainInfo takes ownership of domain and forest and either caches or
              // disposes the domain.
              TrustingDomains[sid] = new DomainInfo(sid, guid, domainName, domain, domainDN, netBiosName, forestName, forest, isExternal, !this.Settings.DisableDomainCaching);
            }
            else {
              // The existing entry keeps its own objects, so these duplicates are released.
              Util.Dispose(domain);
              Util.Dispose(forest);
            }
          }
        }
        else {
          // Without a SID there is no key, so nothing is cached. On this path domain and forest
          // are not disposed.
          StaticLogHelper.TraceMsg("RecordDomainInfo({0}): SID lookup FAILED", domainName);
        }
      }
      catch (Exception ex) {
        if (!(ex is OperationCanceledException)) {
          StaticLogHelper.TraceMsg("RecordDomainInfo({0}): Error: {1}", domain.Name, GetExceptionInfo(ex));
        }
        // Cancellation from StopWorkItemIfCanceled lands here too and is released silently.
        Util.Dispose(domain);
        Util.Dispose(forest);
      }
    }

    private static void LookupDomainUids(string url, out SecurityIdentifier domainSid, out Guid domainGuid) {
      domainSid = null;
      domainGuid = Guid.Empty;
      try {
        StaticLogHelper.TraceMsg("DomainInfoRefresh::LookupDomainUids: lookup UIDs using URL {0}", url);
        using (DirectoryEntry directoryEntry = new DirectoryEntry(url)) {
          using (DirectorySearcher directorySearcher = new DirectorySearcher(directoryEntry)) {
            directorySearcher.PropertiesToLoad.Add("objectSid");
            directorySearcher.PropertiesToLoad.Add("objectGuid");
            var searchResult = directorySearcher.FindOne();
            // An empty result makes searchResult null. The NullReferenceException is caught and leaves sid
            // null, which drives the caller's fallback.
            var sidBinary = searchResult.Properties["objectSid"][0];
            domainSid = new SecurityIdentifier((byte[])sidBinary, 0);
            // The GUID is read from the bound entry, not the search result.
            var guidBinary = (byte[])directoryEntry.Properties["objectGuid"].Value;
            domainGuid = new Guid(guidBinary);
          }
        }
      }
      catch (OperationCanceledException) { } // Abort without error message
      catch (Exception ex) {
        StaticLogHelper.TraceMsg("LookupDomainUids: Error: {0}", GetExceptionInfo(ex));
      }
    }

    private static string LookupNetBiosName(string netBiosUrl, string domainDN) {
      string netBiosName = null;
      try {
        StaticLogHelper.TraceMsg("DomainInfoRefresh::LookupNetBiosName: NetBIOS lookup URL {0}", netBiosUrl);
        // Get NetBIOS name
        using (DirectoryEntry netbiosEntry = new DirectoryEntry(netBiosUrl)) {
          using (DirectorySearcher netbiosSearcher = new DirectorySearcher(netbiosEntry)) {
            // A DN containing parentheses or asterisks would otherwise break the filter. For
            // example, the DN "a(b" becomes "a\28b".
            netbiosSearcher.Filter = "nCName=" + EscapeLdapFilterValue(domainDN);
            netbiosSearcher.PropertiesToLoad.Add("nETBIOSName");
            SearchResult result = netbiosSearcher.FindOne();
            var netbiosEntryAttr = result.Properties["nETBIOSName"][0];
            netBiosName = netbiosEntryAttr.ToString();
          }
        }
      }
      catch (Exception ex) {
        StaticLogHelper.TraceMsg("LookupNetBiosName: Error getting NetBIOS name: {0}", GetExceptionInfo(ex));
      }
      return netBiosName;
    }

    /// <summary>
    /// Escape the characters which have a special meaning in an LDAP search filter value
    /// </summary>
    private static string EscapeLdapFilterValue(string value) {
      // Null and empty are passed through unchanged.
      if (string.IsNullOrEmpty(value)) {
        return value;
      }
      StringBuilder sb = new StringBuilder(value.Length);
      foreach (char ch in value) {
        switch (ch) {
          // The backslash must be escaped so earlier escapes aren't reinterpreted. Each special
          // character becomes a backslash and its two-digit hex code.
          case '\\': sb.Append("\\5c"); break;
          case '*': sb.Append("\\2a"); break;
          case '(': sb.Append("\\28"); break;
          case ')': sb.Append("\\29"); break;
          case '\0': sb.Append("\\00"); break;
          default: sb.Append(ch); break;
        }
      }
      return sb.ToString();
    }

    /// <summary>
    /// Throw an exception which captures an outer level cancellation message
    /// </summary>
    private void StopWorkItemIfCanceled() {
      lock (WorkItemsLock) {
        if (CancelWorkItems) {
          throw new OperationCanceledException();
        }
      }
    }

    /// <summary>
    /// Process the thread locking and wait for available threads to complete the discovery operations.
    /// </summary>
    private void AwaitWorkItemCompletion() {
      lock (WorkItemsLock) {
        // Loops because PulseAll wakes every waiter after any decrement.
        while (PendingWorkItems > 0) {
          Monitor.Wait(WorkItemsLock);
        }
      }
    }

    /// <summary>
    /// Wait for available threads to run work items. This function should be called with the
    /// WorkItemsLock object locked to avoid races between threads.
    /// </summary>
    private void AwaitFreeWorkItemThread() {
      // A MaxThreads value of zero or less would block forever.
      while (PendingWorkItems >= this.Settings.MaxThreads) {
        Monitor.Wait(WorkItemsLock);
      }
    }

    private static string GetExceptionInfo(Exception ex) {
      return ex.GetType().Name + ": " + ex.Message;
    }

    private class WorkItem {
      internal Domain Domain { get; private set; }
      internal bool IsExternal { get; private set; }

      internal WorkItem(Domain domain, bool isExternal) {
        this.Domain = domain ?? throw new ArgumentNullException("domain");
        this.IsExternal = isExternal;
      }
    }
  }
}
