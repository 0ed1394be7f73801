using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Obrotro.RalveVan.Cloud.DataStore.Models;
using Obrotro.Xaxd.DistributedTracing;
using static System.Net.ServicePointManager;
using static System.Net.SecurityProtocolType;
using Obrotro.Xaxd.Authentication.Profiles;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    /// <summary>
    /// This client is used to request data from the data store service.
    /// </summary>
    public sealed partial class DataStoreClient : IDataStoreClient
    {
        #region Helper Classes

        /// <summary>
        /// Matching structure to an HKMV response - used to enable dynamic responses to be returned and
        /// converted into meaningful responses.
        /// </summary>
        public class hkmv
        {
            /// <summary>
            /// The URL for managing this item
            /// </summary>
            public string Self { get; set; }
            /// <summary>
            /// If this is a symlink - then this is the target of it
            /// </summary>
            public string SymbolicLinkTarget { get; set; }
            /// <summary>
            /// Version number of this document - every change to the document increases this.
            /// </summary>
            public long Revision { get; set; }
            /// <summary>
            /// A checksum of the contents of this document
            /// </summary>
            public string Hash { get; set; }
            /// <summary>
            /// Timestamp of when this document was last modified
            /// </summary>
            public DateTime LastModified { get; set; }
            /// <summary>
            /// The content of this document in JSON format
            /// </summary>
            public Newtonsoft.Json.Linq.JToken Values { get; set; }
            /// <summary>
            /// If this is a collection of documents - then this is the immediate child documents for this key.
            /// NOTE: this is NOT a recursive listing - only the immediate children.
            /// </summary>
            public IList<hkmv> Children { get; set; }

            /// <summary>
            /// Default constructor initialises properties
            /// </summary>
            public hkmv()
            {
                // Starts empty so a response without children leaves Children as an empty list,
                // not null.
                Children = new List<hkmv>();
            }
        }
        #endregion

        #region License Related Methods

        /// <summary>
        /// This function receives the cloud valid license SKUs for the given virtual site
        /// </summary>
        /// <returns>Dictionary of license SKUs read from the stored values</returns>
        public async Task<Dictionary<string, IEnumerable<CloudLicenseSku>>> GetCloudValidLicensesAsync(string customerId, Guid virtualSiteId)
        {
            // Note the key uses HkmvClient.CustomerId, not the customerId argument, and the
            // control plane is resolved with a null customer.
            var key = string.Format("controlplanes/{0}/customers/{1}/licensing/{2}/cloudvalidlicenseskus", await GetControlPlaneIdAsync(null).ConfigureAwait(false), HkmvClient.CustomerId, virtualSiteId);
            // The numeric arguments are passed to HkmvClient unchanged; the document's Values hold
            // a JSON object keyed by licence name, each mapping to a list of SKUs.
            dynamic data = await HkmvClient.GetAsync(key, 100, 0, 0, HierarchicalKeyMultiValueKeyOutputFormat.Hierarchical).ConfigureAwait(false);
            // Null when the key has no document; otherwise the JSON is deserialised directly, so
            // unknown keys become dictionary entries.
            return data?.Values.ToObject<Dictionary<string, IEnumerable<CloudLicenseSku>>>();
        }

        #endregion

        #region Microservice User Options Related Methods

        /// <summary>
        /// Stored field names for the studio user; also used as the keys of the dictionary
        /// GetStudioUser returns.
        /// </summary>
        private static readonly String _studioUserUsername = "studioUserUsername";
        private static readonly String _studioUserPassword = "studioUserPassword";


        // AdminFull == xdFullAdminUsername/Password

        private static readonly String _fullAdminUsername = "xdFullAdminUsername";
        /// <summary>
        /// Paired with _fullAdminUsername; GetFullAdmin only returns both or neither.
        /// </summary>
        private static readonly String _fullAdminPassword = "xdFullAdminPassword";

        /// <summary>
        /// Maps stored option strings to Status; lookups are case-sensitive and an unlisted string
        /// throws KeyNotFoundException on the indexer.
        /// </summary>
        public static readonly Dictionary<String, Status> OptionDict =
            new Dictionary<string, Status>{
                {"testing", Status.Testing},
                {"opt_in", Status.Optin},
                {"default", Status.Default},
                {"opt_out", Status.Optout}
            };

        /// <summary>
        /// Maps stored partner status strings to PartnerStatus; keys are case-sensitive.
        /// </summary>
        public static readonly Dictionary<String, PartnerStatus> PartnerStatusDict =
            new Dictionary<string, PartnerStatus>{
                {"Unknown", PartnerStatus.Unknown},
                {"None", PartnerStatus.None},
                {"Partner", PartnerStatus.Partner},
                {"Tenant", PartnerStatus.Tenant}
            };

        public NetscalerGatewayConfiguration GetNetScalerGateway()
        {
            // Returned unchanged when no state is stored, so callers get an empty configuration
            // rather than null in that case.
            var netscalerGatewayConfiguration = new NetscalerGatewayConfiguration();
            var xdState = GetXdState();
            if (xdState != null)
            {
                // May replace the empty default with null if the stored state has no gateway
                // section.
                netscalerGatewayConfiguration = xdState.NetscalerGateway;
            }
            return netscalerGatewayConfiguration;
        }

        public Dictionary<string, string> GetStudioUser()
        {
            var user = new Dictionary<string, string>();
            // Only these two fields are fetched, so the rest of the returned XdState is not
            // populated.
            var fields = new string[] { _studioUserUsername, _studioUserPassword };

            var xdState = GetXdState(fields);
            if (xdState != null)
            {
                var username = xdState.StudioUserUsername;
                var password = xdState.StudioUserPassword;

                // Both halves must be present; a lone username or password yields an empty
                // dictionary rather than a partial one.
                if (username != null && password != null)
                {
                    // Dictionary keys reuse the stored field names, so callers look values up by
                    // "studioUserUsername"/"studioUserPassword".
                    user.Add(_studioUserUsername, username);
                    user.Add(_studioUserPassword, password);
                }
            }

            return user;
        }

        public Dictionary<string, string> GetFullAdmin()
        {
            var user = new Dictionary<string, string>();
            var fields = new string[] { _fullAdminUsername, _fullAdminPassword };

            var xdState = GetXdState(fields);
            if (xdState != null)
            {
                var username = xdState.xdFullAdminUsername;
                var password = xdState.xdFullAdminPassword;

                if (username != null && password != null)
                {
                    // Keys are "xdFullAdminUsername"/"xdFullAdminPassword", matching the fields
                    // requested above.
                    user.Add(_fullAdminUsername, username);
                    user.Add(_fullAdminPassword, password);
                }
            }

            return user;
        }

        /// <summary>
        /// Get XdState
        /// </summary>
        /// <returns>XdState</returns>
        public XdState GetXdState()
        {
            return GetXdState(HkmvClient.CustomerId);
        }

        public XdState GetXdState(String[] fields)
        {
            return GetXdState(HkmvClient.CustomerId, fields);
        }

        /// <summary>
        /// Get XdState filtered by supplied fields
        /// </summary>
        /// <returns>XdState</returns>
        public XdState GetXdState(String customerId, String[] fields = null)
        {
            // Unlike GetXdStateAsync, this passes 0 as the fourth numeric argument rather than 1.
            // When fields is non-null only those values are requested, so other XdState properties
            // come back at their defaults.
            dynamic data = HkmvClient.Get(string.Format("controlplanes/{0}/customers/{1}/xdstate", GetControlPlaneId(customerId), customerId), 100, 0, 0, HierarchicalKeyMultiValueKeyOutputFormat.Hierarchical, fields);
            return data?.Values.ToObject<XdState>();
        }

        public Task<XdState> GetXdStateAsync()
        {
            return GetXdStateAsync(HkmvClient.CustomerId);
        }

        public Task<XdState> GetXdStateAsync(String[] fields)
        {
            return GetXdStateAsync(HkmvClient.CustomerId, fields);
        }

        /// <summary>
        /// Get XdState
        /// </summary>
        /// <returns>XdState</returns>
        public async Task<XdState> GetXdStateAsync(String customerId, String[] fields = null)
        {
            // Passes 1 as the fourth numeric argument, where the synchronous overload passes 0, so
            // the two can return different shapes for the same key.
            dynamic data = await HkmvClient.GetAsync("controlplanes/" + await GetControlPlaneIdAsync(customerId).ConfigureAwait(false) + "/customers/" + customerId + "/xdstate", 100, 0, 1, HierarchicalKeyMultiValueKeyOutputFormat.Hierarchical, fields).ConfigureAwait(false);
            return data?.Values.ToObject<XdState>();
        }

        public Task<XdState> SetXdStateAsync(XdState data)
        {
            return SetXdStateAsync(HkmvClient.CustomerId, data);
        }

        public async Task<XdState> SetXdStateAsync(String customerId, XdState data)
        {
            // update
            var patchdata = new PatchValueAndConditionsParams()
            {
                Values = Newtonsoft.Json.Linq.JToken.FromObject(data),
                Conditions = null
            };

            // Patch first with array merge so only the supplied fields change; a null result is
            // taken to mean the key does not exist yet.
            dynamic result = await HkmvClient.PatchAsync("controlplanes/" + await GetControlPlaneIdAsync(customerId).ConfigureAwait(false) + "/customers/" + customerId + "/xdstate", patchdata, Newtonsoft.Json.Linq.MergeArrayHandling.Merge, HierarchicalKeyMultiValueKeyOutputFormat.Hierarchical).ConfigureAwait(false);

            // no change means we need to create it
            if (result == null)
            {
                // Create path: writes the whole XdState under the same key. The control plane id
                // is looked up again rather than reused from the patch call.
                result = await HkmvClient.SetAsync("controlplanes/" + await GetControlPlaneIdAsync(customerId).ConfigureAwait(false) + "/customers/" + customerId + "/xdstate", data, false, HierarchicalKeyMultiValueKeyOutputFormat.Hierarchical).ConfigureAwait(false);
            }

            // Returns whichever response was last obtained; null when both patch and create
            // returned nothing.
            return result?.Values.ToObject<XdState>();
        }

        public XdState SetXdState(XdState data)
        {
            return SetXdState(HkmvClient.CustomerId, data);
        }

        public XdState SetXdState(String customerId, XdState data)
        {
            // update
            var patchdata = new PatchValueAndConditionsParams()
            {
                Values = Newtonsoft.Json.Linq.JToken.FromObject(data),
                Conditions = null
            };

            // Sync-over-async: blocks the calling thread until the patch completes;
            // ConfigureAwait(false) keeps the continuation off the captured context so the wait
            // cannot deadlock on it.
            dynamic result = HkmvClient.PatchAsync(string.Format("controlplanes/{0}/customers/{1}/xdstate", GetControlPlaneId(customerId), customerId), patchdata, Newtonsoft.Json.Linq.MergeArrayHandling.Merge, HierarchicalKeyMultiValueKeyOutputFormat.Hierarchical).ConfigureAwait(false).GetAwaiter().GetResult();

            // no change means we need to create it
            if (result == null)
            {
                result = HkmvClient.SetAsync(string.Format("controlplanes/{0}/customers/{1}/xdstate", GetControlPlaneId(customerId), customerId), data, false, HierarchicalKeyMultiValueKeyOutputFormat.Hierarchical).ConfigureAwait(false).GetAwaiter().GetResult();
            }

            return result?.Values.ToObject<XdState>();
        }

        #endregion
    }
}
