/*
 * Serves ACL lookups from an in-memory set built once, in the constructor, from JSON ACL and
 * policy definitions. The definitions come either inline in the configuration or as files under a
 * file-URI base address. Load reads the definitions and strips expired policy associations. It
 * then builds ACLs in a fixed order: plain ACLs with their resolved policies, then service-profile
 * copies, then aliases, which resolve against what is already registered. Every built ACL goes
 * through AddAcl into a case-insensitive provider index that GetCachedAclAsync and GetAcl search,
 * while the other IClient members throw NotSupportedException.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

using Obrotro.Xaxd.Rest.Client.Interfaces;
using Microsoft.Extensions.Logging;

namespace Obrotro.Xaxd.Cloud.AclStore
{
    /// <summary>
    /// The lists below are filled only while the constructor runs Load; no member shown here
    /// changes them afterwards.
    /// </summary>
    public sealed class ClientWithFileBackend : IClient
    {

        private readonly ILogger _logger;
        
        /// <summary>
        /// Raw definitions after expired associations are removed; alias and non-alias entries both
        /// stay here and are told apart later by whether LinkedIdentity is empty.
        /// </summary>
        private readonly List<AclImportDefinition> _baseAcls = new List<AclImportDefinition>(); 
        /// <summary>
        /// Policy templates that AddPolicies looks up by name, case-insensitively; if two share a
        /// name, the first one loaded wins.
        /// </summary>
        private readonly List<PolicyBase> _basePolicies = new List<PolicyBase>();
        /// <summary>
        /// Every ACL passed to AddAcl, in insertion order, including service-profile copies and
        /// aliases.
        /// </summary>
        private readonly List<Acl> _acls = new List<Acl>();
        /// <summary>
        /// Maps provider to ACLs; the OrdinalIgnoreCase comparer makes "CWC" and "cwc" share one
        /// list, and lookups take the first identity match in that list, so with duplicate
        /// identities the earliest added wins.
        /// </summary>
        private readonly ConcurrentDictionary<string, List<Acl>> _aclsByProvider = new ConcurrentDictionary<string, List<Acl>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Loads everything synchronously, so a missing file, malformed JSON or unsupported base
        /// address surfaces as an exception from the constructor; an explicit logger takes
        /// precedence over the one on the configuration.
        /// </summary>
        public ClientWithFileBackend(AclStoreClientConfiguration configuration, ILogger<Client> logger)
        {
            Configuration = configuration;
            _logger = logger ?? configuration?.Logger;
            // Must run after Configuration is assigned, because Load reads ExtendedConfiguration
            // and BaseAddress from it.
            Load();
        }

        /// <summary>
        /// Passing null as the logger makes the other constructor fall back to
        /// configuration?.Logger.
        /// </summary>
        public ClientWithFileBackend(AclStoreClientConfiguration configuration) : this(configuration, null)
        {
        }

        /// <summary>
        /// Disabled sentinel ACL; property initializers run before the constructor body, so its
        /// timestamps are taken when the instance is created, with LastModified truncated to
        /// midnight UTC of that day. Lookups in this class return null on a miss rather than this
        /// object.
        /// </summary>
        public Acl NonExistentAcl { get; } = new Acl
        {
            Disabled = true,
            Identity = "**NonExistent**",
            Provider = "**NonExistent**",
            LastModified = DateTime.UtcNow.Date,
            Created = DateTime.UtcNow,
            Version = 1
        };
    
        /// <summary>
        /// Disabled sentinel built like NonExistentAcl, but with the Forbidden identity and
        /// provider.
        /// </summary>
        public Acl NonAccessibleAcl { get; } = new Acl
        {
            Disabled = true,
            Identity = "**Forbidden**",
            Provider = "**Forbidden**",
            LastModified = DateTime.UtcNow.Date,
            Created = DateTime.UtcNow,
            Version = 1
        };

        /// <summary>
        /// Mutates the definition in place and returns the same object; an association whose
        /// IsExpired is null counts as unexpired, and a null definition or a null association list
        /// is returned untouched.
        /// </summary>
        private static AclImportDefinition RemoveExpiredPolicyAssociation(AclImportDefinition acl)
        {
            if (acl?.AssociatedPolicies != null)
            {
                // ToList materialises the expired entries before any Remove, so the collection is
                // not modified while the lazy Where is still enumerating it.
                foreach (var expiredPolicy in acl.AssociatedPolicies.Where(o => o.IsExpired ?? false).ToList())
                {
                    acl.AssociatedPolicies.Remove(expiredPolicy);
                }
            }

            return acl;
        }
        
        private void Load()
        {
            // Inline JSON is used only when both keys are present; with just one of them, control
            // falls through to the file-based branch.
            if (Configuration.ExtendedConfiguration.ContainsKey("AclDefinitionsJson") && 
                Configuration.ExtendedConfiguration.ContainsKey("PolicyDefinitionsJson"))
            {
                var aclDefinitionsJson = Configuration.ExtendedConfiguration["AclDefinitionsJson"] as string;
                // Each value must be a string holding a JSON array; JArray.Parse throws on
                // anything else.
                var acls = JArray.Parse(aclDefinitionsJson).ToObject<IList<AclImportDefinition>>();
                foreach (var acl in acls)
                {
                    _baseAcls.Add( RemoveExpiredPolicyAssociation(acl));
                }

                var policyDefinitionsJson = Configuration.ExtendedConfiguration["PolicyDefinitionsJson"] as string;
                // Policies are read before any ACL is built, because AddPolicies resolves policy
                // names against _basePolicies.
                _basePolicies.AddRange(JArray.Parse(policyDefinitionsJson).ToObject<IList<PolicyBase>>());

                // Non-alias ACLs are registered first, so that HandleAclAliases can find their
                // link targets in _aclsByProvider.
                foreach (var aclImportDefinition in _baseAcls.Where(o=>string.IsNullOrEmpty(o.LinkedIdentity)))
                {
                    var acl = new Acl(aclImportDefinition);
                    AddPolicies(aclImportDefinition, acl);
                    AddAcl(acl);
                }

                // Service-profile copies are added before aliases, so an alias may link to a
                // suffixed identity.
                HandleServiceProfile();
                HandleAclAliases();
                
                return;
            }

            // Fallback branch: definitions are read from files resolved against the base address's
            // path.
            if (Configuration.BaseAddress.IsFile)
            {
                if (Configuration.ExtendedConfiguration.ContainsKey("AclDefinitions"))
                {
                    var aclPaths = Configuration.ExtendedConfiguration["AclDefinitions"] as string;
                    if (aclPaths != null)
                    {
                        // Splits a comma-separated list; empty segments, such as the middle one in
                        // "a.json,,b.json", are dropped, but surrounding spaces stay part of the
                        // file name.
                        foreach (var aclPath in aclPaths.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            // Path.Combine returns the second path unchanged when it is rooted,
                            // and GetFullPath collapses "..", so "../shared/acls.json" is read
                            // from the parent of the base directory.
                            var aclsJson = File.ReadAllText(Path.GetFullPath(Path.Combine(Configuration.BaseAddress.AbsolutePath, aclPath)));
                            var acls = JArray.Parse(aclsJson).ToObject<IList<AclImportDefinition>>();
                            foreach (var acl in acls)
                            {
                                _baseAcls.Add(RemoveExpiredPolicyAssociation(acl));
                            }
                        }
                    }
                }

                // Without this key no policies load; ACLs still get their association entries, but
                // their Policies lists stay empty.
                if (Configuration.ExtendedConfiguration.ContainsKey("PolicyDefinitions"))
                {
                    var policyPaths = Configuration.ExtendedConfiguration["PolicyDefinitions"] as string;
                    if (policyPaths != null)
                    {
                        foreach (var policyPath in policyPaths.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            var policiesJson = File.ReadAllText(Path.GetFullPath(Path.Combine(Configuration.BaseAddress.AbsolutePath, policyPath)));
                            _basePolicies.AddRange(JArray.Parse(policiesJson).ToObject<IList<PolicyBase>>());
                        }
                    }
                }

                foreach (var aclImportDefinition in _baseAcls.Where(o => string.IsNullOrEmpty(o.LinkedIdentity)))
                {
                    var acl = new Acl(aclImportDefinition);
                    AddPolicies(aclImportDefinition, acl);
                    AddAcl(acl);
                }

                HandleServiceProfile();
                HandleAclAliases();
                
                return;
            }

            // Reached when the inline keys are incomplete and BaseAddress is not a file URI.
            throw new NotSupportedException("Only file uri as supported");
        }

        /// <summary>
        /// Handles each non-alias definition of type Service whose provider is "cwc" in any case.
        /// For each one it registers an extra ACL whose identity has "_" and the profile appended;
        /// for example, identity "svc" with profile "prod" becomes "svc_prod". The unsuffixed ACL
        /// from Load stays registered. Nothing happens when the key is missing or its value is
        /// empty or not a string.
        /// </summary>
        private void HandleServiceProfile()
        {
            if (Configuration.ExtendedConfiguration.ContainsKey("ServiceProfile"))
            {
                var serviceProfile = Configuration.ExtendedConfiguration["ServiceProfile"] as string;
                if (!string.IsNullOrEmpty(serviceProfile))
                {
                    foreach (var aclImportDefinition in _baseAcls.Where(o => string.IsNullOrEmpty(o.LinkedIdentity) 
                                 && o.Type == AclType.Service && o.Provider.Equals("cwc", StringComparison.OrdinalIgnoreCase)))
                    {
                        var acl = new Acl(aclImportDefinition);
                        acl.Identity = $"{acl.Identity}_{serviceProfile}";

                        AddPolicies(aclImportDefinition, acl);
                        AddAcl(acl);
                    }
                }
            }
        }

        private void HandleAclAliases()
        {
            // Aliases are processed in list order and each is registered as it goes, so an alias
            // can link to another alias only if that one appears earlier in the definitions.
            foreach (var aclImportDefinition in _baseAcls.Where(o => !string.IsNullOrEmpty(o.LinkedIdentity)))
            {
                var acl = new Acl(aclImportDefinition);
                // No target is found when no non-alias ACL was registered for the alias's provider.
                var linkAcl = _aclsByProvider.TryGetValue(acl.Provider, out var providerAcls)
                    ? providerAcls.FirstOrDefault(o => o.Identity.Equals(acl.LinkedIdentity, StringComparison.OrdinalIgnoreCase))
                    : null;
                // On a hit the alias keeps its own Identity but takes these fields from the
                // target; LastModified and Disabled are not copied. On a miss it is registered as
                // built from its own definition, and AddPolicies is not run for it.
                if (linkAcl != null)
                {
                    acl.Permissions = linkAcl.Permissions;
                    acl.Created = linkAcl.Created;
                    acl.Type = linkAcl.Type;
                    acl.Version = linkAcl.Version;
                    acl.ETag = linkAcl.ETag;
                    acl.Provider = linkAcl.Provider;
                    acl.PolicyAssociations = linkAcl.PolicyAssociations;
                    acl.Policies = linkAcl.Policies;
                }

                AddAcl(acl);
            }
        }

        /// <summary>
        /// Appends to the flat list and to the provider's list, creating that list the first time a
        /// provider is seen.
        /// </summary>
        private void AddAcl(Acl acl)
        {
            _acls.Add(acl);
            if (!_aclsByProvider.ContainsKey(acl.Provider))
            {
                _aclsByProvider[acl.Provider] = new List<Acl>();
            }
            _aclsByProvider[acl.Provider].Add(acl);
        }

        /// <summary>
        /// For each associated policy, adds an association built by AclPolicyAssociation.From. When
        /// a base policy has the same name, it also adds a copy from Policy.From, which carries
        /// fresh timestamps, Version 1 and ETag "Name:1". A name with no matching base policy gets
        /// the association but no Policy.
        /// </summary>
        private void AddPolicies(AclImportDefinition aclImportDefinition, Acl acl)
        {
            // ??= keeps whatever the Acl constructor already set and appends to it.
            acl.PolicyAssociations ??= new List<AclPolicyAssociation>();
            acl.Policies ??= new List<Policy>();
            foreach (var associatedPolicy in aclImportDefinition.AssociatedPolicies)
            {
                acl.PolicyAssociations.Add(AclPolicyAssociation.From(acl, associatedPolicy));
                var basePolicy = _basePolicies.FirstOrDefault(o => o.Name.Equals(associatedPolicy.Name, StringComparison.OrdinalIgnoreCase));
                if (basePolicy != null)
                {
                    acl.Policies.Add(Policy.From(basePolicy));
                }
            }
        }

        /// <summary>
        /// Completes synchronously. store and correlationId are ignored, provider and identity are
        /// both matched case-insensitively, and a miss yields a completed task holding null.
        /// provider must be non-null, since ConcurrentDictionary rejects null keys.
        /// </summary>
        public Task<Acl> GetCachedAclAsync(string store, string provider, string identity, string correlationId = null)
        {
            if (_aclsByProvider.ContainsKey(provider))
            {
                var foundAcl = _aclsByProvider[provider].FirstOrDefault(o => o.Identity.Equals(identity, StringComparison.OrdinalIgnoreCase));
                if (foundAcl != null)
                {
                    return Task.FromResult(foundAcl);
                }
            }

            return Task.FromResult<Acl>(null);
        }

        /// <summary>
        /// Load reads this only during construction; assigning a new value later does not reload
        /// the ACLs.
        /// </summary>
        public ClientConfiguration Configuration { get; set; }

        /// <summary>
        /// Synchronous wrapper over GetCachedAclAsync: skipCache is ignored and the transaction id
        /// becomes the correlation id. The task is already completed, so GetResult does not wait.
        /// </summary>
        public Acl GetAcl(string store, string provider, string identity, bool? skipCache = default, string obrotro_TransactionId = default)
        {
            return GetCachedAclAsync(store, provider, identity, obrotro_TransactionId).GetAwaiter().GetResult();
        }

        /// <summary>
        /// From here to the end, every member throws NotSupportedException, GetAclAsync included;
        /// GetAcl and GetCachedAclAsync are the only members that read the loaded data.
        /// </summary>
        public AclPolicyAssociation AttachPolicyToAcl(string store, string provider, string identity, AclPolicyAssociationBase policyAssociation, string obrotro_TransactionId = default)
        {
            throw new NotSupportedException();
        }

        public Task<AclPolicyAssociation> AttachPolicyToAclAsync(string store, string provider, string identity, AclPolicyAssociationBase policyAssociation, string obrotro_TransactionId = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public Task<HttpClient> CreateHttpClientAsync(CancellationToken token)
        {
            throw new NotSupportedException();
        }

        public void DeleteAcl(string store, string provider, string identity, string obrotro_TransactionId = default)
        {
            throw new NotSupportedException();
        }

        public void DeleteAclAlias(string store, string provider, string identity, string alias, string obrotro_TransactionId = default)
        {
            throw new NotSupportedException();
        }

        public Task DeleteAclAliasAsync(string store, string provider, string identity, string alias, string obrotro_TransactionId = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public void DeleteAclAliases(string store, string provider, string identity, string obrotro_TransactionId = default)
        {
            throw new NotSupportedException();
        }

        public Task DeleteAclAliasesAsync(string store, string provider, string identity, string obrotro_TransactionId = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public Task DeleteAclAsync(string store, string provider, string identity, string obrotro_TransactionId = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public void DetachPolicyFromAcl(string store, string provider, string identity, string associationId, string obrotro_TransactionId = default)
        {
            throw new NotSupportedException();
        }

        public Task DetachPolicyFromAclAsync(string store, string provider, string identity, string associationId, string obrotro_TransactionId = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public Acl DisableAcl(string store, string provider, string identity, string obrotro_TransactionId = default)
        {
            throw new NotSupportedException();
        }

        public Task<Acl> DisableAclAsync(string store, string provider, string identity, string obrotro_TransactionId = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public Acl EnableAcl(string store, string provider, string identity, string obrotro_TransactionId = default)
        {
            throw new NotSupportedException();
        }

        public Task<Acl> EnableAclAsync(string store, string provider, string identity, string obrotro_TransactionId = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public RpcResponse ExecuteRpc(RpcRequest request, string obrotro_TransactionId = default)
        {
            throw new NotSupportedException();
        }

        public Task<RpcResponse> ExecuteRpcAsync(RpcRequest request, string obrotro_TransactionId = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Aliases loaded from definitions are reachable only through GetAcl or GetCachedAclAsync,
        /// under the alias's own identity; this lookup throws.
        /// </summary>
        public Acl GetAclAlias(string store, string provider, string identity, string alias, bool? skipCache = default, string obrotro_TransactionId = default)
        {
            throw new NotSupportedException();
        }

        public Task<Acl> GetAclAliasAsync(string store, string provider, string identity, string alias, bool? skipCache = default, string obrotro_TransactionId = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public ICollection<Acl> GetAclAliases(string store, string provider, string identity, int? limit = default, string sinceIdentity = default, bool? skipCache = default, string obrotro_TransactionId = default)
        {
            throw new NotSupportedException();
        }

        public Task<ICollection<Acl>> GetAclAliasesAsync(string store, string provider, string identity, int? limit = default, string sinceIdentity = default, bool? skipCache = default, string obrotro_TransactionId = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public Task<Acl> GetAclAsync(string store, string provider, string identity, bool? skipCache = default, string obrotro_TransactionId = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public ICollection<AuditEntry> GetAclAudit(string store, string provider, string identity, int? limit = default, long? sinceEpoch = default, string obrotro_TransactionId = default)
        {
            throw new NotSupportedException();
        }

        public Task<ICollection<AuditEntry>> GetAclAuditAsync(string store, string provider, string identity, int? limit = default, long? sinceEpoch = default, string obrotro_TransactionId = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public AclPolicyAssociation GetAclPolicyAssociation(string store, string provider, string identity, string associationId, bool? skipCache = default, string obrotro_TransactionId = default)
        {
            throw new NotSupportedException();
        }

        public Task<AclPolicyAssociation> GetAclPolicyAssociationAsync(string store, string provider, string identity, string associationId, bool? skipCache = default, string obrotro_TransactionId = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public ICollection<AclPolicyAssociation> GetAclPolicyAssociations(string store, string provider, string identity, bool? skipCache = default, string obrotro_TransactionId = default)
        {
            throw new NotSupportedException();
        }

        public Task<ICollection<AclPolicyAssociation>> GetAclPolicyAssociationsAsync(string store, string provider, string identity, bool? skipCache = default, string obrotro_TransactionId = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Listing is unsupported, so callers must know each provider and identity to read an ACL.
        /// </summary>
        public ICollection<Acl> GetAclsFromStore(string store, string provider, int? limit = default, string sinceIdentity = default, IEnumerable<string> identities = default, bool? skipCache = default, string obrotro_TransactionId = default)
        {
            throw new NotSupportedException();
        }

        public Task<ICollection<Acl>> GetAclsFromStoreAsync(string store, string provider, int? limit = default, string sinceIdentity = default, IEnumerable<string> identities = default, bool? skipCache = default, string obrotro_TransactionId = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public ICollection<Store> GetAclStores(string obrotro_TransactionId = default)
        {
            throw new NotSupportedException();
        }

        public ICollection<Store> GetAclStoresAll(string obrotro_TransactionId = default)
        {
            throw new NotSupportedException();
        }

        public Task<ICollection<Store>> GetAclStoresAllAsync(string obrotro_TransactionId = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public Task<ICollection<Store>> GetAclStoresAsync(string obrotro_TransactionId = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public ICollection<string> GetIdentityProviders(string obrotro_TransactionId = default)
        {
            throw new NotSupportedException();
        }

        public Task<ICollection<string>> GetIdentityProvidersAsync(string obrotro_TransactionId = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public Acl NewAcl(string store, AclBase acl, string obrotro_TransactionId = default)
        {
            throw new NotSupportedException();
        }

        public Acl NewAclAliases(string store, string provider, string identity, string alias, string obrotro_TransactionId = default)
        {
            throw new NotSupportedException();
        }

        public Task<Acl> NewAclAliasesAsync(string store, string provider, string identity, string alias, string obrotro_TransactionId = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        public Task<Acl> NewAclAsync(string store, AclBase acl, string obrotro_TransactionId = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws; this client opens no HTTP connections, and CreateHttpClientAsync throws as well.
        /// </summary>
        public void SetConnectionLease(int connectionLeastTimeoutSeconds)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes throw, so the ACLs built by Load cannot be changed through this client.
        /// </summary>
        public Acl UpdateAcl(string store, string provider, string identity, AclStorePatchParams patchParams, string obrotro_TransactionId = default)
        {
            throw new NotSupportedException();
        }

        public Task<Acl> UpdateAclAsync(string store, string provider, string identity, AclStorePatchParams patchParams, string obrotro_TransactionId = default, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }
     }
}
