/*
 * Wraps a single IdentityClient so that every request it makes carries tracing data, and otherwise
 * passes each call straight through. The constructor starts a client-kind activity, builds the
 * inner client, and stores request settings on it once. Those settings hold a caller-process
 * header plus either the activity's trace-context headers and transaction id, or, when no activity
 * was started, a caller-supplied or freshly generated transaction id. Every wrapped method then
 * forwards its arguments unchanged to the same-named method on that inner client and returns the
 * inner task without awaiting it. The activity stays open from construction until Dispose, so its
 * duration spans every call made through one instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.Identity.Api;
using Obrotro.CloudServices.Identity.Api.Request;
using Obrotro.CloudServices.Resilience.HealthMonitoring.Models;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.DistributedTracing;
using Obrotro.Xaxd.DistributedTracing.Instrumentation.Http;

#nullable enable
namespace Obrotro.Fma.Sdk.Identity.Cws
{
    /// <summary>
    /// The TraceContextIdentityClient class is a wrapper class around the CWS SDK's IdentityClient class, 
    /// meant to add tracking information through the MR5 tracing channel in addition to the MR4.1 Transaction ID as well
    /// </summary>
    public sealed class TraceContextIdentityClient : IIdentityClient, IDisposable
    {
        /// <summary>
        /// An ActivitySource for the Identity Client
        /// </summary>
        private static readonly ObrotroActivitySource TraceContextIdentityClientActivitySource = new ObrotroActivitySource( typeof( TraceContextIdentityClient ) );

        /// <summary>
        /// An IdentityClient instance to be wrapped around for tracking
        /// </summary>
        public readonly IdentityClient identityClient;

        /// <summary>
        /// An activity instance to track identity client actions
        /// </summary>
        private readonly Activity? identityClientActivity;

        /// <summary>
        /// An override method for construction of the TraceContextIdentityClient taking the preloaded string parameters
        /// </summary>
        /// <param name="serviceUri">The URI to make requests to</param>
        /// <param name="parameters">The service key parameters used for the IdentityClient construction</param>
        /// <param name="methodName">What method name is this called from?</param>
        /// <param name="processName">What process is this called from?</param>
        /// <param name="handler">An optional httpMessageHandler passed for the identity client request</param>
        /// <param name="disposeHandler">Whether to dispose of the handler or not</param>
        public TraceContextIdentityClient( string serviceUri, ServiceKeyParameters parameters, string methodName, string processName, HttpMessageHandler handler = null, bool disposeHandler = true, string transactionId = null )
        {
            // The activity name joins a fixed prefix with the caller's method name, so methodName
            // "GetForests" yields "CC.IdentityClient/GetForests". The result may be null, and the
            // branch below depends on which case occurs. Starting it before the inner client is
            // built lets the activity's duration include that construction.
            this.identityClientActivity = TraceContextIdentityClientActivitySource.StartActivity( "CC.IdentityClient/" + methodName, kind: ActivityKind.Client );
            // serviceUri, parameters, handler and disposeHandler go to the inner client unchanged;
            // the wrapper keeps no copy of them apart from the tag set below. The client exists
            // before SetRequestSettings is called on it in either branch.
            this.identityClient = new IdentityClient( serviceUri, parameters, handler, disposeHandler );

            // Both branches start from this list, so the caller-process header is present whether
            // or not an activity exists. A null processName is stored as a null header value
            // rather than being rejected here.
            List<KeyValuePair<string, string>> customHeaders = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>( "X-XD-CallerProcess", processName )
            };

            // A null activity means no tracing headers can be produced. The code then falls back
            // to sending a transaction id directly in the request settings rather than deriving
            // one from the activity.
            if( this.identityClientActivity is null )
            {
                // Both null and the empty string count as missing. For example, passing ""
                // replaces it with a new GUID in its default 36-character hyphenated text form, so
                // the settings below never receive an empty transaction id.
                if( string.IsNullOrEmpty( transactionId ) )
                {
                    // Logged only when the id has to be generated, so the log shows when a caller
                    // did not supply one.
                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg( $"{nameof( TraceContextIdentityClient )}() - Transaction ID is null. Generating one." );
                    transactionId = Guid.NewGuid().ToString();
                }
                // Logged on this path whether the id was supplied or generated, so each untraced
                // client's transaction id can be matched against later requests in the log.
                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg( $"{nameof( TraceContextIdentityClient )}() - TransactionId: {transactionId}" );
                // If our caller fails to provide one for us to use in the rest of this method's calls, generate it now so the
                // Identity client receives it.  This is the older style directly inside the Transaction ID header, instead of through the tracing handlers
                this.identityClient.SetRequestSettings( new RequestSettings { IncomingHeaders = new IncomingHeaders { TransactionId = transactionId }, Headers = customHeaders } );
            }
            else
            {
                // IsAllDataRequested is false when the activity is created but not recorded.
                // Skipping SetTag in that case avoids attaching data that would not be kept.
                if( identityClientActivity.IsAllDataRequested )
                {
                    // The tag holds the service base URI given to the constructor, not the full
                    // URL of any individual request made later.
                    identityClientActivity.SetTag( "http.url", serviceUri );
                }
                // This is the newer style through the tracing handlers, with the MR4.1-style Transaction ID header tucked in through the activity
                customHeaders.AddRange( identityClientActivity.TraceContextHeadersCollection() );
                // The trace-context headers from the activity are appended after the
                // caller-process header, and the transaction id is read from the activity itself.
                // The transactionId argument is therefore not used on this path, even when the
                // caller supplies one.
                this.identityClient.SetRequestSettings( new RequestSettings { IncomingHeaders = new IncomingHeaders { TransactionId = identityClientActivity.TransactionId() }, Headers = customHeaders } );
            }
        }

        /// <summary>
        /// Releases the inner client and ends the activity; after this the wrapper should not be
        /// used, since every member reads the disposed inner client.
        /// </summary>
        public void Dispose()
        {
            // The inner client is disposed first, so any teardown it does still falls within the
            // activity that is ended on the next line.
            this.identityClient.Dispose();
            // The null-conditional call covers the untraced path, where no activity was started
            // and the field is null.
            this.identityClientActivity?.Dispose();
        }

        // ******************************************************************
        // *                 REGION: SDK Wrapped Functions                  *
        // ******************************************************************        
        #region SDK Wrapped Functions

        #region GetForests & GetForest

        public Task<ApiGetForestsResult> GetForests( CancellationToken? cancellationToken = null )
        {
            // Like every wrapped method, this returns the inner task directly instead of awaiting
            // it. An exception the inner method throws before it returns a task reaches the caller
            // at the call site, and a faulted task is handed back as it is.
            return this.identityClient.GetForests( cancellationToken );
        }

        /// <summary>
        /// Forwards forestId and provider in the same order. The nullable token defaults to null
        /// and is passed on as null, so the inner client decides how a missing token is handled.
        /// </summary>
        public Task<ApiGetForestResult> GetForest( string forestId, IdentityProvider provider, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForest( forestId, provider, cancellationToken );
        }
        #endregion

        #region Forest PreferredAgentType
        /// <summary>
        /// Reads the preference for one forest; the result type is shared with the update call
        /// below, so both report the stored preference in the same shape.
        /// </summary>
        public Task<ApiGetForestADPreferenceResult> GetForestPreferredAgentType( string forestId, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestPreferredAgentType( forestId, cancellationToken );
        }

        /// <summary>
        /// The model is passed by reference to the inner client without validation or copying here,
        /// so any checks on it happen inside IdentityClient.
        /// </summary>
        public Task<ApiGetForestADPreferenceResult> UpdateForestPreferredAgentType( string forestId, ApiUpdateForestADPreferenceModel model, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.UpdateForestPreferredAgentType( forestId, model, cancellationToken );
        }
        #endregion

        #region Forest Agent Enumeration
        /// <summary>
        /// The filter object is forwarded unchanged; a null filter is not rejected by the wrapper.
        /// </summary>
        public Task<ApiGetAllForestAgentsResult> GetForestAgents( ApiGetForestAgentsFilter filter, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestAgents( filter, cancellationToken ); 
        }
        #endregion

#region Forest Domain Enumeration & Retrieval
        /// <summary>
        /// Returns a task of a sequence rather than a single result object. The wrapper's defaults
        /// of null for parentDomain and queryOptions are always passed explicitly, so they apply
        /// even if the inner method declares different defaults.
        /// </summary>
        public Task<IEnumerable<ApiGetDomainsResult>> GetForestDomains( string forest, string admin, string key, IdentityProvider provider, 
                                          string parentDomain = null, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestDomains( forest, admin, key, provider, parentDomain, queryOptions, cancellationToken );
        }

        /// <summary>
        /// forest, nameOrId, admin and key are all strings passed positionally, so swapping two of
        /// them at a call site still compiles and changes which value the inner client receives.
        /// </summary>
        public Task<ApiGetDomainsResult> GetForestDomain( string forest, string nameOrId, string admin, string key, IdentityProvider provider, 
                                                CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestDomain( forest, nameOrId, admin, key, provider, cancellationToken );
        }
#endregion

#region Change/Reset Passwords
        /// <summary>
        /// Overload without a cancellation token. The optional server, admin, key and
        /// resourceLocationId values are always passed on, so the wrapper's null defaults are what
        /// the inner client sees when callers omit them.
        /// </summary>
        public Task<ApiResetPasswordResult> ForestDomainComputerChangePassword( IdentityProvider provider, string forest, string domain, string account, string oldKey, string newKey, 
                                                              string server = null, string admin = null, string key = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestDomainComputerChangePassword( provider, forest, domain, account, oldKey, newKey, server, admin, key, resourceLocationId );
        }

        /// <summary>
        /// The token sits after newKey and before the optional strings, matching the inner
        /// overload's order, so the two variants differ only by this one parameter.
        /// </summary>
        public Task<ApiResetPasswordResult> ForestDomainComputerChangePassword( IdentityProvider provider, string forest, string domain, string account, string oldKey, string newKey, 
                                                              CancellationToken cancellationToken,
                                                              string server = null, string admin = null, string key = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestDomainComputerChangePassword( provider, forest, domain, account, oldKey, newKey, cancellationToken, server, admin, key, resourceLocationId );
        }

        /// <summary>
        /// Same shape as the computer variant above, but the fourth identity argument is a user
        /// rather than an account; oldKey and newKey are forwarded in the same positions.
        /// </summary>
        public Task<ApiResetPasswordResult> ForestDomainChangePassword( IdentityProvider provider, string forest, string domain, string user, string oldKey, string newKey, 
                                                              string server = null, string admin = null, string key = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestDomainChangePassword( provider, forest, domain, user, oldKey, newKey, server, admin, key, resourceLocationId );
        }

        /// <summary>
        /// Token-taking variant of the user change; apart from the token its arguments match the
        /// overload above one for one.
        /// </summary>
        public Task<ApiResetPasswordResult> ForestDomainChangePassword( IdentityProvider provider, string forest, string domain, string user, string oldKey, string newKey, 
                                                              CancellationToken cancellationToken,
                                                              string server = null, string admin = null, string key = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestDomainChangePassword( provider, forest, domain, user, oldKey, newKey, cancellationToken, server, admin, key, resourceLocationId );
        }

        /// <summary>
        /// Despite the reset name, this still takes and forwards both oldKey and newKey, in the
        /// same order as the change-password calls.
        /// </summary>
        public Task<ApiResetPasswordResult> ForestDomainComputerResetPassword( IdentityProvider provider, string forest, string domain, string account, string oldKey, string newKey, 
                                                                 string server = null, string admin = null, string key = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestDomainComputerResetPassword( provider, forest, domain, account, oldKey, newKey, server, admin, key, resourceLocationId );
        }

        /// <summary>
        /// Token-taking reset for a computer account; the token is placed after newKey, as in every
        /// other token-taking overload in this region.
        /// </summary>
        public Task<ApiResetPasswordResult> ForestDomainComputerResetPassword( IdentityProvider provider, string forest, string domain, string account, string oldKey, string newKey, 
                                                                 CancellationToken cancellationToken,
                                                                 string server = null, string admin = null, string key = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestDomainComputerResetPassword( provider, forest, domain, account, oldKey, newKey, cancellationToken, server, admin, key, resourceLocationId );
        }

        /// <summary>
        /// User reset without a token; optional values are forwarded even when omitted, so the
        /// inner client receives explicit nulls.
        /// </summary>
        public Task<ApiResetPasswordResult> ForestDomainResetPassword( IdentityProvider provider, string forest, string domain, string user, string oldKey, string newKey, 
                                                                string server = null, string admin = null, string key = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestDomainResetPassword( provider, forest, domain, user, oldKey, newKey, server, admin, key, resourceLocationId );
        }

        /// <summary>
        /// User reset with a token; it forwards the same arguments as the overload above plus the
        /// token.
        /// </summary>
        public Task<ApiResetPasswordResult> ForestDomainResetPassword( IdentityProvider provider, string forest, string domain, string user, string oldKey, string newKey, 
                                                                CancellationToken cancellationToken,
                                                                string server = null, string admin = null, string key = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestDomainResetPassword( provider, forest, domain, user, oldKey, newKey, cancellationToken, server, admin, key, resourceLocationId );
        }
#endregion

#region Unlock Account
        /// <summary>
        /// Here admin and key are required rather than optional. CredentialType defaults to its
        /// default value, which is the zero value of that type, and that value is always passed on.
        /// </summary>
        public Task<ApiUnlockAccountResult> ForestDomainUnlockAccount( IdentityProvider provider, string forest, string domain, string user, string admin, string key,
                                                 string server = null, CredentialType type = default( CredentialType ), string resourceLocationId = null )
        {
            return this.identityClient.ForestDomainUnlockAccount( provider, forest, domain, user, admin, key, server, type, resourceLocationId );
        }

        /// <summary>
        /// Token-taking unlock; the token is inserted after key and before the optional server,
        /// type and resourceLocationId.
        /// </summary>
        public Task<ApiUnlockAccountResult> ForestDomainUnlockAccount( IdentityProvider provider, string forest, string domain, string user, string admin, string key,
                                                 CancellationToken cancellationToken,
                                                 string server = null, CredentialType type = default( CredentialType ), string resourceLocationId = null )
        {
            return this.identityClient.ForestDomainUnlockAccount( provider, forest, domain, user, admin, key, cancellationToken, server, type, resourceLocationId );
        }
#endregion

#region ForestPing & ForestVersion
        /// <summary>
        /// Returns a plain bool task rather than a result object, so the inner client's response is
        /// reduced to a single value before it reaches the caller.
        /// </summary>
        public Task<bool> GetForestProviderPing( string forest, IdentityProvider provider, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestProviderPing( forest, provider, cancellationToken );
        }

        /// <summary>
        /// Version query for one forest and provider; compare GetVersion further below, which takes
        /// no forest.
        /// </summary>
        public Task<ApiGetVersionResult> GetForestProviderVersion( string forest, IdentityProvider provider, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestProviderVersion( forest, provider, cancellationToken );
        }
#endregion

#region GetPreferredForestDomainServer
        /// <summary>
        /// Overload with no admin credentials; the next overload inserts admin and key between
        /// domain and provider.
        /// </summary>
        public Task<ApiGetServerDetailResult> GetPreferredForestDomainServer( string forest, string domain, IdentityProvider provider, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetPreferredForestDomainServer( forest, domain, provider, cancellationToken );
        }

        /// <summary>
        /// Because admin and key are plain strings inserted before provider, callers are steered to
        /// this overload by argument count rather than by type.
        /// </summary>
        public Task<ApiGetServerDetailResult> GetPreferredForestDomainServer( string forest, string domain, string admin, string key, IdentityProvider provider, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetPreferredForestDomainServer( forest, domain, admin, key, provider, cancellationToken );
        }
#endregion

#region ForestDomainCertLogon
        /// <summary>
        /// This and its sibling are the only wrapped methods in the file that take a request object
        /// together with a non-nullable token overload and no optional parameters.
        /// </summary>
        public Task<ApiLogonCertResult> ForestDomainCertLogon( string forest, string domain, CertLogonRequest request )
        {
            return this.identityClient.ForestDomainCertLogon( forest, domain, request );
        }

        /// <summary>
        /// Identical to the overload above apart from the token, which is passed as the last
        /// argument.
        /// </summary>
        public Task<ApiLogonCertResult> ForestDomainCertLogon( string forest, string domain, CertLogonRequest request, CancellationToken cancellationToken )
        {
            return this.identityClient.ForestDomainCertLogon( forest, domain, request, cancellationToken );
        }
#endregion

#region Enumerating Forest Domains Computers and Servers
        /// <summary>
        /// The request parameters object is forwarded as given; paging or filtering, if any, is
        /// described by it rather than by separate arguments.
        /// </summary>
        public Task<EntityComputersResult> GetForestDomainDynamicComputers( string forest, string domain, EntityRequest requestParams, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestDomainDynamicComputers( forest, domain, requestParams, cancellationToken );
        }

        /// <summary>
        /// Uses the older result type; the V2 methods below return ApiGetForestDomainServersResult
        /// instead, so callers choose the shape by choosing the method name.
        /// </summary>
        public Task<ApiGetForestDomainServersDetailResult> GetForestDomainServers( string forest, string domain, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestDomainServers( forest, domain, provider, queryOptions, cancellationToken );
        }

        /// <summary>
        /// Adds admin and key before provider; otherwise identical to the overload above.
        /// </summary>
        public Task<ApiGetForestDomainServersDetailResult> GetForestDomainServers( string forest, string domain, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestDomainServers( forest, domain, admin, key, provider, queryOptions, cancellationToken );
        }

        /// <summary>
        /// V2 without credentials; queryOptions and token both default to null and are passed on
        /// explicitly.
        /// </summary>
        public Task<ApiGetForestDomainServersResult> GetForestDomainServersV2( string forest, string domain, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestDomainServersV2( forest, domain, provider, queryOptions, cancellationToken );
        }

        /// <summary>
        /// V2 with credentials; the same argument order as the non-V2 credentialed overload,
        /// differing only in the method called and its result type.
        /// </summary>
        public Task<ApiGetForestDomainServersResult> GetForestDomainServersV2( string forest, string domain, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestDomainServersV2( forest, domain, admin, key, provider, queryOptions, cancellationToken );
        }
#endregion

#region Enumerating Forest Domains Groups
        /// <summary>
        /// Fetches one group by nameOrId; the plural and members methods below take different
        /// request types, so their request objects cannot be swapped between them.
        /// </summary>
        public Task<EntityGroup> GetForestDomainDynamicGroup( string forest, string domain, string nameOrId, EntityRequest requestParams, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestDomainDynamicGroup( forest, domain, nameOrId, requestParams, cancellationToken );
        }

        /// <summary>
        /// Enumeration takes an EntityEnumerationRequest rather than the EntityRequest used for
        /// single lookups.
        /// </summary>
        public Task<EntityGroupsResult> GetForestDomainDynamicGroups( string forest, string domain, EntityEnumerationRequest requestParams, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestDomainDynamicGroups( forest, domain, requestParams, cancellationToken );
        }

        /// <summary>
        /// Members of the group named by nameOrId, with the request described by an
        /// EntityGroupMembersRequest.
        /// </summary>
        public Task<EntityGroupMembersResult> GetForestDomainDynamicGroupMembers( string forest, string domain, string nameOrId, EntityGroupMembersRequest requestParams, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestDomainDynamicGroupMembers( forest, domain, nameOrId, requestParams, cancellationToken );
        }
#endregion

#region Create/Delete/Update Forest Domain Groups
        /// <summary>
        /// Creation overload without admin credentials or a token; the later overload adds the
        /// token only.
        /// </summary>
        public Task<ApiCreateGroupResult> ForestCreateDomainGroup( IdentityProvider provider, string forest, string domain, ApiCreateDomainGroupRequest request,
                                                 string server = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestCreateDomainGroup( provider, forest, domain, request, server, resourceLocationId );
        }

        /// <summary>
        /// The token sits after the request object and before the optional server and
        /// resourceLocationId.
        /// </summary>
        public Task<ApiCreateGroupResult> ForestCreateDomainGroup( IdentityProvider provider, string forest, string domain, ApiCreateDomainGroupRequest request, CancellationToken cancellationToken,
                                                 string server = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestCreateDomainGroup( provider, forest, domain, request, cancellationToken, server, resourceLocationId );
        }

        /// <summary>
        /// The token-less delete takes no admin credentials; the credentialed form exists only
        /// together with a token, in the next overload.
        /// </summary>
        public Task<ApiGenericResult> ForestDeleteDomainGroup( IdentityProvider provider, string forest, string domain, string groupId,
                                                 string server = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestDeleteDomainGroup( provider, forest, domain, groupId, server, resourceLocationId );
        }

        /// <summary>
        /// adminUser and adminPasswordKey come before the token and are both strings, so their
        /// order at the call site matters.
        /// </summary>
        public Task<ApiGenericResult> ForestDeleteDomainGroup( IdentityProvider provider, string forest, string domain, string groupId, string adminUser, string adminPasswordKey, CancellationToken cancellationToken,
                                                 string server = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestDeleteDomainGroup( provider, forest, domain, groupId, adminUser, adminPasswordKey, cancellationToken, server, resourceLocationId );
        }
#endregion

#region User-Group association methods
        /// <summary>
        /// Joins a user to the given groups. The groups sequence is passed by reference and is not
        /// enumerated or copied here, so a lazily built sequence is evaluated only inside the inner
        /// client.
        /// </summary>
        public Task<ApiForestDomainUserGroupResult> ForestDomainUserGroupJoin( string forest, string domain, string userId, IdentityProvider provider, IEnumerable<EntityIdentifierModel> groups,
                                                     string server = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestDomainUserGroupJoin( forest, domain, userId, provider, groups, server, resourceLocationId );
        }

        /// <summary>
        /// The credentialed form requires a token, and admin and key sit between userId and
        /// provider.
        /// </summary>
        public Task<ApiForestDomainUserGroupResult> ForestDomainUserGroupJoin( string forest, string domain, string userId, string admin, string key, IdentityProvider provider, IEnumerable<EntityIdentifierModel> groups, CancellationToken cancellationToken,
                                                     string server = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestDomainUserGroupJoin( forest, domain, userId, admin, key, provider, groups, cancellationToken, server, resourceLocationId );
        }

        /// <summary>
        /// Mirror of the join call without credentials; the same groups caveat applies.
        /// </summary>
        public Task<ApiForestDomainUserGroupResult> ForestDomainUserGroupLeave( string forest, string domain, string userId, IdentityProvider provider, IEnumerable<EntityIdentifierModel> groups,
                                                     string server = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestDomainUserGroupLeave( forest, domain, userId, provider, groups, server, resourceLocationId );
        }

        /// <summary>
        /// Mirror of the credentialed join, forwarding the token and optional values in the same
        /// positions.
        /// </summary>
        public Task<ApiForestDomainUserGroupResult> ForestDomainUserGroupLeave( string forest, string domain, string userId, string admin, string key, IdentityProvider provider, IEnumerable<EntityIdentifierModel> groups, CancellationToken cancellationToken,
                                                     string server = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestDomainUserGroupLeave( forest, domain, userId, admin, key, provider, groups, cancellationToken, server, resourceLocationId );
        }

        /// <summary>
        /// The defaults "Security" and "All" are defined here and always passed explicitly.
        /// Changing them in this wrapper changes what every caller omitting them receives, whatever
        /// defaults the inner method declares.
        /// </summary>
        public Task<ApiGetForestDomainUserGroupsResult> GetForestDomainUserGroups( string forest, string domain, string admin, string key, IdentityProvider provider, string userId, CancellationToken? cancellationToken = null,
                                                         string groupCategory = "Security", string groupScope = "All" )
        {
            return this.identityClient.GetForestDomainUserGroups( forest, domain, admin, key, provider, userId, cancellationToken, groupCategory, groupScope );
        }
#endregion

#region Querying Forest Domain User Data
        /// <summary>
        /// The token comes before the optional strings and flags here. Both include flags default
        /// to false and are always forwarded, so omitting them requests no nested groups and no
        /// group ids.
        /// </summary>
        public Task<ApiGetUsersResult> GetForestDomainUser( string forest, string domain, string admin, string key, IdentityProvider provider, string userId,
                                                CancellationToken? cancellationToken = null,
                                                string server = null, string resourceLocationId = null, bool includeNestedGroups = false, bool includeGroupOids = false )
        {
            return this.identityClient.GetForestDomainUser( forest, domain, admin, key, provider, userId, cancellationToken, server, resourceLocationId, includeNestedGroups, includeGroupOids );
        }

        /// <summary>
        /// Paged or filtered listing through queryOptions; null is forwarded when it is omitted.
        /// </summary>
        public Task<ApiGetForestDomainUsersResult> GetForestDomainUsers( string forest, string domain, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestDomainUsers( forest, domain, admin, key, provider, queryOptions, cancellationToken );
        }

        /// <summary>
        /// Single user lookup by nameOrId with an EntityRequest, parallel to
        /// GetForestDomainDynamicGroup.
        /// </summary>
        public Task<EntityUser> GetForestDomainDynamicUser( string forest, string domain, string nameOrId, EntityRequest requestParams, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestDomainDynamicUser( forest, domain, nameOrId, requestParams, cancellationToken );
        }

        /// <summary>
        /// Enumeration counterpart using EntityEnumerationRequest.
        /// </summary>
        public Task<EntityUsersResult> GetForestDomainDynamicUsers( string forest, string domain, EntityEnumerationRequest requestParams, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestDomainDynamicUsers( forest, domain, requestParams, cancellationToken );
        }
#endregion

#region Create or Delete Users
        /// <summary>
        /// Creation without a token. The request object carries the user data, and server and
        /// resourceLocationId default to null.
        /// </summary>
        public Task<ApiCreateUserResult> ForestCreateDomainUser( IdentityProvider provider, string forest, string domain, ApiCreateDomainUserRequest request,
                                               string server = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestCreateDomainUser( provider, forest, domain, request, server, resourceLocationId );
        }

        /// <summary>
        /// Token-taking creation; the token follows the request, as in the group creation overload.
        /// </summary>
        public Task<ApiCreateUserResult> ForestCreateDomainUser( IdentityProvider provider, string forest, string domain, ApiCreateDomainUserRequest request, CancellationToken cancellationToken,
                                               string server = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestCreateDomainUser( provider, forest, domain, request, cancellationToken, server, resourceLocationId );
        }

        /// <summary>
        /// Delete without credentials or a token.
        /// </summary>
        public Task<ApiGenericResult> ForestDeleteDomainUser( IdentityProvider provider, string forest, string domain, string userId,
                                                string server = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestDeleteDomainUser( provider, forest, domain, userId, server, resourceLocationId );
        }

        /// <summary>
        /// Credentialed delete, available only together with a token, matching the group and
        /// computer delete overloads.
        /// </summary>
        public Task<ApiGenericResult> ForestDeleteDomainUser( IdentityProvider provider, string forest, string domain, string userId, string adminUser, string adminPasswordKey, CancellationToken cancellationToken,
                                                string server = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestDeleteDomainUser( provider, forest, domain, userId, adminUser, adminPasswordKey, cancellationToken, server, resourceLocationId );
        }
#endregion

#region Forest User
        /// <summary>
        /// Forest-wide user lookup without a domain. filter defaults to null and the two include
        /// flags to false, all forwarded explicitly.
        /// </summary>
        public Task<ApiGetUsersResult> GetForestUser( string forest, string admin, string key, IdentityProvider provider, string userId, string filter = null, CancellationToken? cancellationToken = null, bool includeNestedGroups = false, bool includeGroupOids = false )
        {
            return this.identityClient.GetForestUser( forest, admin, key, provider, userId, filter, cancellationToken, includeNestedGroups, includeGroupOids );
        }

        /// <summary>
        /// Returns a task of a sequence, like GetForestDomains, rather than a single paged result
        /// object.
        /// </summary>
        public Task<IEnumerable<ApiGetUsersResult>> GetForestUsers( string forest, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestUsers( forest, admin, key, provider, queryOptions, cancellationToken );
        }
#endregion

#region Forest Domain Computers
        /// <summary>
        /// setEnabled chooses between enabling and disabling in one call; true and false are both
        /// forwarded as given.
        /// </summary>
        public Task<ApiGenericResult> ForestEnableDisableDomainComputer( IdentityProvider provider, string forest, string domain, string computerId, bool setEnabled,
                                                       string server = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestEnableDisableDomainComputer( provider, forest, domain, computerId, setEnabled, server, resourceLocationId );
        }

        /// <summary>
        /// Credentialed form; adminUser and adminPasswordKey follow setEnabled and precede the
        /// token.
        /// </summary>
        public Task<ApiGenericResult> ForestEnableDisableDomainComputer( IdentityProvider provider, string forest, string domain, string computerId, bool setEnabled, string adminUser, string adminPasswordKey, CancellationToken cancellationToken,
                                                       string server = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestEnableDisableDomainComputer( provider, forest, domain, computerId, setEnabled, adminUser, adminPasswordKey, cancellationToken, server, resourceLocationId );
        }

        /// <summary>
        /// Creation with many positional strings. Callers usually need named arguments for the
        /// optional trailing values, since server, resourceLocationId and userCertificate are all
        /// strings and are easy to misplace.
        /// </summary>
        public Task<ApiCreateComputerResult> ForestCreateDomainComputer( IdentityProvider provider, string forest, string domain, string container, string computerName, string computerAccountName,
                                                       string passwordKey, string displayName = null, string dnsHostName = null, IEnumerable<string> servicePrincipleNames = null, string server = null, string resourceLocationId = null, 
                                                       string userCertificate = null )
        {
            return this.identityClient.ForestCreateDomainComputer( provider, forest, domain, container, computerName, computerAccountName, passwordKey, displayName, dnsHostName, servicePrincipleNames, server, resourceLocationId, userCertificate );
        }

        /// <summary>
        /// Same as above with adminUser, adminPasswordKey and a token inserted after passwordKey;
        /// every optional value after the token keeps its order.
        /// </summary>
        public Task<ApiCreateComputerResult> ForestCreateDomainComputer( IdentityProvider provider, string forest, string domain, string container, string computerName, string computerAccountName, 
                                                       string passwordKey, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string displayName = null, string dnsHostName = null, IEnumerable<string> servicePrincipleNames = null, string server = null, string resourceLocationId = null, 
                                                       string userCertificate = null )
        {
            return this.identityClient.ForestCreateDomainComputer( provider, forest, domain, container, computerName, computerAccountName, passwordKey, adminUser, adminPasswordKey, cancellationToken, displayName, dnsHostName, servicePrincipleNames, server, resourceLocationId, userCertificate );
        }

        /// <summary>
        /// Update without admin credentials; the nullable token sits among the optional values,
        /// after server and before resourceLocationId.
        /// </summary>
        public Task<ApiGetComputersResult> ForestUpdateDomainComputer( string forest, string domain, string id, IdentityProvider provider,
                                                     string userCertificate = null, string container = null, string filter = null, string server = null,
                                                     CancellationToken? cancellationToken = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestUpdateDomainComputer( forest, domain, id, provider, userCertificate, container, filter, server, cancellationToken, resourceLocationId );
        }

        /// <summary>
        /// Adds admin and adminKey between computerId and provider; the identifier parameter is
        /// named computerId here but takes the same position as id above.
        /// </summary>
        public Task<ApiGetComputersResult> ForestUpdateDomainComputer( string forest, string domain, string computerId, string admin, string adminKey, IdentityProvider provider,
                                                     string userCertificate = null, string container = null, string filter = null, string server = null,
                                                     CancellationToken? cancellationToken = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestUpdateDomainComputer( forest, domain, computerId, admin, adminKey, provider, userCertificate, container, filter, server, cancellationToken, resourceLocationId );
        }

        /// <summary>
        /// Delete without credentials or a token.
        /// </summary>
        public Task<ApiGenericResult> ForestDeleteDomainComputer( IdentityProvider provider, string forest, string domain, string computerId,
                                                    string server = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestDeleteDomainComputer( provider, forest, domain, computerId, server, resourceLocationId );
        }

        /// <summary>
        /// Credentialed delete with a token, in the same order as the user and group deletes.
        /// </summary>
        public Task<ApiGenericResult> ForestDeleteDomainComputer( IdentityProvider provider, string forest, string domain, string computerId, string adminUser, string adminPasswordKey, CancellationToken cancellationToken,
                                                    string server = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestDeleteDomainComputer( provider, forest, domain, computerId, adminUser, adminPasswordKey, cancellationToken, server, resourceLocationId );
        }

        /// <summary>
        /// requestQueryOptions is required here, not optional, though null can still be passed and
        /// is forwarded as is.
        /// </summary>
        public Task<ApiGetForestDomainComputersResult> GetForestDomainComputers( string forest, string domain, IdentityProvider provider, RequestQueryOptions requestQueryOptions,
                                                               string server = null, CancellationToken? cancellationToken = null, string resourceLocationId = null )
        {
            return this.identityClient.GetForestDomainComputers( forest, domain, provider, requestQueryOptions, server, cancellationToken, resourceLocationId );
        }

        /// <summary>
        /// Credentialed listing; admin and key precede provider and the required query options.
        /// </summary>
        public Task<ApiGetForestDomainComputersResult> GetForestDomainComputers( string forest, string domain, string admin, string key, IdentityProvider provider, RequestQueryOptions requestQueryOptions,
                                                               string server = null, CancellationToken? cancellationToken = null, string resourceLocationId = null )
        {
            return this.identityClient.GetForestDomainComputers( forest, domain, admin, key, provider, requestQueryOptions, server, cancellationToken, resourceLocationId );
        }

        /// <summary>
        /// In this overload id comes right after domain; in the credentialed overload below it
        /// moves after admin and key, so the two orders differ.
        /// </summary>
        public Task<ApiGetComputersResult> GetForestDomainComputer( string forest, string domain, string id, IdentityProvider provider,
                                                      string filter = null, string server = null, CancellationToken? cancellationToken = null,
                                                      string resourceLocationId = null, bool includeNestedGroups = false )
        {
            return this.identityClient.GetForestDomainComputer( forest, domain, id, provider, filter, server, cancellationToken, resourceLocationId, includeNestedGroups );
        }

        /// <summary>
        /// All five leading parameters are strings, so putting id where admin or key belongs
        /// compiles and sends the wrong values.
        /// </summary>
        public Task<ApiGetComputersResult> GetForestDomainComputer( string forest, string domain, string admin, string key, string id, IdentityProvider provider,
                                                      string filter = null, string server = null, CancellationToken? cancellationToken = null,
                                                      string resourceLocationId = null, bool includeNestedGroups = false )
        {
            return this.identityClient.GetForestDomainComputer( forest, domain, admin, key, id, provider, filter, server, cancellationToken, resourceLocationId, includeNestedGroups);
        }

        /// <summary>
        /// Forest-wide computer lookup; here provider comes before id, unlike the domain-level
        /// lookups.
        /// </summary>
        public Task<ApiGetComputersResult> GetForestComputer( string forest, string admin, string key, IdentityProvider provider, string id, string filter = null, CancellationToken? cancellationToken = null,
                                                              bool includeNestedGroups = false )
        {
            return this.identityClient.GetForestComputer( forest, admin, key, provider, id, filter, cancellationToken, includeNestedGroups );
        }

        /// <summary>
        /// The first parameter is named nameOrId but is forwarded in the forest position of the
        /// inner call, unchanged.
        /// </summary>
        public Task<IEnumerable<ApiGetComputersResult>> GetForestComputers( string nameOrId, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestComputers( nameOrId, admin, key, provider, queryOptions, cancellationToken );
        }
#endregion

#region Forest Domain Container Operations
        /// <summary>
        /// skip, take and recursive are nullable and default to null, and those nulls are forwarded
        /// to the inner client as is.
        /// </summary>
        public Task<ApiGetForestDomainContainersResult> GetForestDomainContainers( string forest, string domain, IdentityProvider provider, string filter = null, int? skip = null, int? take = null, string container = null,
                                                                 bool? recursive = null, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestDomainContainers( forest, domain, provider, filter, skip, take, container, recursive, cancellationToken );
        }

        /// <summary>
        /// Credentialed variant; admin and key sit between domain and provider.
        /// </summary>
        public Task<ApiGetForestDomainContainersResult> GetForestDomainContainers( string forest, string domain, string admin, string key, IdentityProvider provider, string filter = null, int? skip = null, int? take = null, string container = null,
                                                              bool? recursive = null, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestDomainContainers( forest, domain, admin, key, provider, filter, skip, take, container, recursive, cancellationToken );
        }

        /// <summary>
        /// Placing RequestQueryOptions first sets this overload apart from the two above, which
        /// pass paging as separate skip and take values.
        /// </summary>
        public Task<ApiGetForestDomainContainersResult> GetForestDomainContainers( RequestQueryOptions queryOptions, string forest, string domain, string admin, string key, IdentityProvider provider, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestDomainContainers( queryOptions, forest, domain, admin, key, provider, cancellationToken );
        }

        /// <summary>
        /// Single container lookup. The nullable token comes before server and resourceLocationId
        /// here, unlike the creation and delete methods.
        /// </summary>
        public Task<ApiGetContainersResult> GetForestDomainContainer( string forest, string domain, string id, IdentityProvider provider, string filter = null, CancellationToken? cancellationToken = null,
                                                        string server = null, string resourceLocationId = null )
        {
            return this.identityClient.GetForestDomainContainer( forest, domain, id, provider, filter, cancellationToken, server, resourceLocationId );
        }

        /// <summary>
        /// Credentialed lookup with no filter parameter; admin and key precede id.
        /// </summary>
        public Task<ApiGetContainersResult> GetForestDomainContainer( string forest, string domain, string admin, string key, string id, IdentityProvider provider, CancellationToken? cancellationToken = null,
                                                                      string server = null, string resourceLocationId = null )
        {
            return this.identityClient.GetForestDomainContainer( forest, domain, admin, key, id, provider, cancellationToken, server, resourceLocationId );
        }

        /// <summary>
        /// Forest-wide container lookup by nameOrId, with no domain.
        /// </summary>
        public Task<ApiGetContainersResult> GetForestContainer( string forest, string nameOrId, string admin, string key, IdentityProvider provider, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestContainer( forest, nameOrId, admin, key, provider, cancellationToken );
        }

        /// <summary>
        /// As with GetForestComputers, the leading nameOrId is forwarded in the inner call's first
        /// position.
        /// </summary>
        public Task<IEnumerable<ApiGetContainersResult>> GetForestContainers( string nameOrId, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestContainers( nameOrId, admin, key, provider, queryOptions, cancellationToken );
        }

        /// <summary>
        /// isDemoContainer defaults to false and is always forwarded, so omitting it never produces
        /// a demo container through this wrapper.
        /// </summary>
        public Task<ApiCreateContainerResult> ForestCreateDomainContainer( IdentityProvider provider, string forest, string domain, string parentContainer, string containerName,
                                                         string server = null, bool isDemoContainer = false, string resourceLocationId = null )
        {
            return this.identityClient.ForestCreateDomainContainer( provider, forest, domain, parentContainer, containerName, server, isDemoContainer, resourceLocationId );
        }

        /// <summary>
        /// Credentialed creation with a token; the token follows adminPasswordKey.
        /// </summary>
        public Task<ApiCreateContainerResult> ForestCreateDomainContainer( IdentityProvider provider, string forest, string domain, string parentContainer, string containerName, string adminUser, string adminPasswordKey, CancellationToken cancellationToken,
                                                         string server = null, bool isDemoContainer = false, string resourceLocationId = null )
        {
            return this.identityClient.ForestCreateDomainContainer( provider, forest, domain, parentContainer, containerName, adminUser, adminPasswordKey, cancellationToken, server, isDemoContainer, resourceLocationId );
        }

        /// <summary>
        /// Delete without credentials or a token.
        /// </summary>
        public Task<ApiGenericResult> ForestDeleteDomainContainer( IdentityProvider provider, string forest, string domain, string container,
                                                     string server = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestDeleteDomainContainer( provider, forest, domain, container, server, resourceLocationId );
        }

        /// <summary>
        /// Credentialed delete with a token.
        /// </summary>
        public Task<ApiGenericResult> ForestDeleteDomainContainer( IdentityProvider provider, string forest, string domain, string container, string adminUser, string adminPasswordKey, CancellationToken cancellationToken,
                                                     string server = null, string resourceLocationId = null )
        {
            return this.identityClient.ForestDeleteDomainContainer( provider, forest, domain, container, adminUser, adminPasswordKey, cancellationToken, server, resourceLocationId );
        }
#endregion

#region Forest Site Management
        /// <summary>
        /// Here admin and key are optional and default to null, unlike most credentialed methods,
        /// where they are required.
        /// </summary>
        public Task<ApiGetSitesResult> GetForestSites( string forest, IdentityProvider provider, string admin = null, string key = null, string filter = null, int? skip = null, int? take = null, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestSites( forest, provider, admin, key, filter, skip, take, cancellationToken );
        }

        /// <summary>
        /// Single site lookup by nameOrId with optional credentials.
        /// </summary>
        public Task<ApiGetSiteResult> GetForestSite( string forest, string nameOrId, IdentityProvider provider, string admin = null, string key = null, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestSite( forest, nameOrId, provider, admin, key, cancellationToken );
        }
#endregion

#region Forest Domain Sites Management
        /// <summary>
        /// Domain-scoped site listing; the same optional paging and credentials as the forest-level
        /// call.
        /// </summary>
        public Task<ApiGetSitesResult> GetForestDomainSites( string forest, string domain, IdentityProvider provider, string admin = null, string key = null, string filter = null, int? skip = null, int? take = null, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestDomainSites( forest, domain, provider, admin, key, filter, skip, take, cancellationToken );
        }

        /// <summary>
        /// Domain-scoped single site lookup.
        /// </summary>
        public Task<ApiGetSiteResult> GetForestDomainSite( string forest, string domain, string nameOrId, IdentityProvider provider, string admin = null, string key = null, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetForestDomainSite( forest, domain, nameOrId, provider, admin, key, cancellationToken );
        }
#endregion

#region User Authentication & Log on methods
        /// <summary>
        /// Marked obsolete in favour of ForestDomainLogonUser, which returns ApiLogonUserResult
        /// rather than ApiAuthenticateUserResult; it still forwards to the inner method of the same
        /// name.
        /// </summary>
        [Obsolete( "Use \"ForestDomainLogonUser\" instead" )]
        public Task<ApiAuthenticateUserResult> ForestDomainAuthenticateUser( IdentityProvider provider, string forest, string domain, string user, string key )
        {
            return this.identityClient.ForestDomainAuthenticateUser( provider, forest, domain, user, key );
        }

        /// <summary>
        /// Token-taking form of the obsolete domain authentication; it has the same forwarding
        /// behaviour.
        /// </summary>
        [Obsolete( "Use \"ForestDomainLogonUser\" instead" )]
        public Task<ApiAuthenticateUserResult> ForestDomainAuthenticateUser( IdentityProvider provider, string forest, string domain, string user, string key, CancellationToken cancellationToken )
        {
            return this.identityClient.ForestDomainAuthenticateUser( provider, forest, domain, user, key, cancellationToken );
        }

        /// <summary>
        /// Obsolete forest-level authentication, replaced by ForestLogonUser.
        /// </summary>
        [Obsolete( "Use \"ForestLogonUser\" instead" )]
        public Task<ApiAuthenticateUserResult> ForestAuthenticate( IdentityProvider provider, string forest, string user, string key )
        {
            return this.identityClient.ForestAuthenticate( provider, forest, user, key );
        }

        /// <summary>
        /// Token-taking form of the obsolete forest authentication.
        /// </summary>
        [Obsolete( "Use \"ForestLogonUser\" instead" )]
        public Task<ApiAuthenticateUserResult> ForestAuthenticate( IdentityProvider provider, string forest, string user, string key, CancellationToken cancellationToken )
        {
            return this.identityClient.ForestAuthenticate( provider, forest, user, key, cancellationToken );
        }

        /// <summary>
        /// Replacement for ForestDomainAuthenticateUser, taking the same five arguments.
        /// </summary>
        public Task<ApiLogonUserResult> ForestDomainLogonUser( IdentityProvider provider, string forest, string domain, string user, string key )
        {
            return this.identityClient.ForestDomainLogonUser( provider, forest, domain, user, key );
        }

        /// <summary>
        /// Token-taking domain logon.
        /// </summary>
        public Task<ApiLogonUserResult> ForestDomainLogonUser( IdentityProvider provider, string forest, string domain, string user, string key, CancellationToken cancellationToken )
        {
            return this.identityClient.ForestDomainLogonUser( provider, forest, domain, user, key, cancellationToken );
        }

        /// <summary>
        /// Forest-level logon with no domain.
        /// </summary>
        public Task<ApiLogonUserResult> ForestLogonUser( IdentityProvider provider, string forest, string user, string key )
        {
            return this.identityClient.ForestLogonUser( provider, forest, user, key );
        }

        /// <summary>
        /// Token-taking forest logon.
        /// </summary>
        public Task<ApiLogonUserResult> ForestLogonUser( IdentityProvider provider, string forest, string user, string key, CancellationToken cancellationToken )
        {
            return this.identityClient.ForestLogonUser( provider, forest, user, key, cancellationToken );
        }
#endregion

#region Methods for Subscription's Domains
        /// <summary>
        /// Subscription-level methods take no forest or provider; only the request settings stored
        /// by the constructor and the token are involved.
        /// </summary>
        public Task<ApiGetSubscriptionDomainsResult> GetSubscriptionDomains( CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetSubscriptionDomains( cancellationToken );
        }

        /// <summary>
        /// Returns the created domain model; the input model is forwarded unchanged.
        /// </summary>
        public Task<ApiSubscriptionDomainModel> CreateSubscriptionDomain( ApiCreateSubscriptionDomainModel domain, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.CreateSubscriptionDomain( domain, cancellationToken );
        }

        /// <summary>
        /// Returns a non-generic Task, so success is signalled only by completion and failure only
        /// by a faulted task or a thrown exception.
        /// </summary>
        public Task DeleteSubscriptionDomain( string domainId, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.DeleteSubscriptionDomain( domainId, cancellationToken );
        }

        /// <summary>
        /// Non-generic like the delete; the update model is forwarded as given.
        /// </summary>
        public Task UpdateSubscriptionDomain( string domainId, ApiUpdateSubscriptionDomainModel domain, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.UpdateSubscriptionDomain( domainId, domain, cancellationToken );
        }

        /// <summary>
        /// Targets only the primary resource location of the given domain, not the domain itself.
        /// </summary>
        public Task DeleteSubscriptionDomainPrimaryResourceLocationId( string domainId, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.DeleteSubscriptionDomainPrimaryResourceLocationId( domainId, cancellationToken );
        }

        /// <summary>
        /// Federated creation shares the return type with CreateSubscriptionDomain.
        /// </summary>
        public Task<ApiSubscriptionDomainModel> CreateFederatedDomain( ApiCreateFederatedDomainModel domain, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.CreateFederatedDomain( domain, cancellationToken );
        }

        /// <summary>
        /// Needs targetCustomer in addition to domainId, unlike DeleteSubscriptionDomain.
        /// </summary>
        public Task DeleteFederatedDomain( string targetCustomer, string domainId, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.DeleteFederatedDomain( targetCustomer, domainId, cancellationToken );
        }
#endregion

#region Ping & Version & Status related

        /// <summary>
        /// Provider-level ping with no forest; compare GetForestProviderPing above.
        /// </summary>
        public Task<bool> GetPing( IdentityProvider provider, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetPing( provider, cancellationToken );
        }

        /// <summary>
        /// Provider-level version, sharing its result type with GetForestProviderVersion.
        /// </summary>
        public Task<ApiGetVersionResult> GetVersion( IdentityProvider provider, CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetVersion( provider, cancellationToken );
        }

        /// <summary>
        /// Collects pings across providers in one result, taking only the token.
        /// </summary>
        public Task<ApiProviderPingsResult> GetProviderPings( CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetProviderPings( cancellationToken );
        }

        /// <summary>
        /// Collects versions across providers in one result.
        /// </summary>
        public Task<ApiProviderVersionsResult> GetProviderVersions( CancellationToken? cancellationToken = null )
        {
            return this.identityClient.GetProviderVersions( cancellationToken );
        }

        /// <summary>
        /// Readiness as a bool task, forwarded unchanged.
        /// </summary>
        public Task<bool> StatusReadiness( CancellationToken? cancellationToken = null )
        {
            return this.identityClient.StatusReadiness( cancellationToken );
        }

        /// <summary>
        /// Unlike the other status calls, this returns a ServiceStateInfo object rather than a
        /// bool.
        /// </summary>
        public Task<ServiceStateInfo> StatusConnect( CancellationToken? cancellationToken = null )
        {
            return this.identityClient.StatusConnect( cancellationToken );
        }

        /// <summary>
        /// Liveness as a bool task, forwarded unchanged.
        /// </summary>
        public Task<bool> StatusUp( CancellationToken? cancellationToken = null )
        {
            return this.identityClient.StatusUp( cancellationToken );
        }
#endregion Ping & Version & Status

        #endregion SDK Wrapped Functions
        // ******************************************************************
        // *                 END REGION: SDK Wrapped Functions              *
        // ******************************************************************

        #region Functions needed for IIdentityClient interface compatibility
        public string Admin => this.identityClient.Admin;
        /// <summary>
        /// Read on every access from the inner client, so it reflects that client's current value.
        /// </summary>
        public string Key => this.identityClient.Key;
        /// <summary>
        /// The cast reaches the interface member, so this compiles whether IdentityClient exposes
        /// BaseAddress publicly or only as an explicit interface implementation.
        /// </summary>
        public Uri BaseAddress => ((IIdentityClient)this.identityClient).BaseAddress;
        #endregion
    }
}
