/*
 * Declares the client contract for a HierarchicalKeyMultiValue data store. It covers listing
 * customers and control planes, reading and writing per-customer configuration, key attachments
 * and secrets, and generic key get, set and delete. It also covers editions, partner and tenant
 * links, features, virtual site ids and XdState. Most operations come as a synchronous method plus
 * a Task-returning Async twin, but several pairs differ in parameters, so check both before
 * switching. Many key operations have an overload whose first argument is a control plane name.
 * HkmvClient and AclClient have public setters, so the sub-clients can be swapped after
 * construction.
 */
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.RalveVan.Cloud.DataStore.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using static Obrotro.RalveVan.Cloud.DataStore.Client.DataStoreClient;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public interface IDataStoreClient
    {
        /// <summary>
        /// Both sub-client properties are settable; code that already read the old instance keeps
        /// that reference after a new one is assigned.
        /// </summary>
        HierarchicalKeyMultiValueClient HkmvClient { get; set; }
        AclClient AclClient { get; set; }
        /// <summary>
        /// The parameter name gives seconds, but the type is a bare int, so passing 30000 to mean
        /// thirty seconds compiles and asks for 30000 seconds, over eight hours.
        /// </summary>
        void SetTimeout(int requestTimeoutSeconds);
        public string GetCustomerId();
        /// <summary>
        /// limit defaults to 1000 on every enumeration and GetAllCustomers method here, so omitting
        /// it equals passing 1000.
        /// </summary>
        Task<IList<string>> EnumerateCustomersAsync(int limit = 1000);
        Task<IList<string>> EnumerateActiveCustomersAsync(int limit = 1000);
        /// <summary>
        /// Only states is required: op defaults to stateOperation.include and includeSymbolicLinks
        /// to false, so passing a list alone equals passing include, 1000 and false explicitly.
        /// </summary>
        Task<IList<string>> EnumerateCustomersByStateAsync(List<string> states, stateOperation op = stateOperation.include, int limit = 1000, bool includeSymbolicLinks = false);
        Task<IList<string>> EnumerateControlPlanesAsync(int limit = 1000);
        Task<HierarchicalKeyMultiValue> GetCustomerAsync(string customerId);
        /// <summary>
        /// The async form takes depth (default 2), while the sync GetAllCustomers takes only limit,
        /// so a non-default depth forces the async call.
        /// </summary>
        Task<List<HierarchicalKeyMultiValue>> GetAllCustomersAsync(int limit = 1000, int depth = 2);
        /// <summary>
        /// customerId defaults to null here and in GetControlPlaneId, so both can be called with no
        /// argument.
        /// </summary>
        Task<string> GetControlPlaneIdAsync(string customerId = null);
        IList<string> EnumerateCustomers(int limit = 1000);
        HierarchicalKeyMultiValue GetCustomer(string customerId);
        List<HierarchicalKeyMultiValue> GetAllCustomers(int limit = 1000);
        string GetControlPlaneId(string customerId = null);
        string GetServiceBusConnectionString();

        string Ping();

        /// <summary>
        /// Some section getters return string-to-string maps; others, such as resource provider,
        /// config service, RDS and CWC, return string-to-object maps whose values need casting.
        /// </summary>
        Task<Dictionary<string, string>> GetVpcAsync();
        Task<Dictionary<string, string>> GetAmazonAsync();
        Task<Dictionary<string, string>> GetAdAsync();
        Task<Dictionary<string, string>> GetNetScalerAsync();
        Task<Dictionary<string, string>> GetBastionAsync();
        /// <summary>
        /// Database lookups return DataStoreClient.hkmv rather than a dictionary; credentials can
        /// be fetched by database name or by customer id.
        /// </summary>
        Task<DataStoreClient.hkmv> GetDatabasesAsync();
        Task<DataStoreClient.hkmv> GetDatabaseForCustomerAsync(string customerId);
        Task<Dictionary<string, string>> GetDatabaseCredentialsAsync(string dbname);
        Task<Dictionary<string, string>> GetDatabaseCredentialsForCustomerAsync(string customerId);
        Task<Dictionary<string, object>> GetResourceProviderAsync();
        Task<Dictionary<string, object>> GetConfigServiceAsync();
        Task<Dictionary<string, object>> GetRdsAsync();
        Task<Dictionary<string, object>> GetCwcAsync();
        Task<Dictionary<string, string>> GetPtahDataForCustomerAsync(string customerId);
        Task<Dictionary<string, string>> SetPtahDataForCustomerAsync(string customerId, Dictionary<string, string> data);

        Dictionary<string, string> GetVpc();
        Dictionary<string, string> GetAmazon();
        Dictionary<string, string> GetAd();
        Dictionary<string, string> GetNetScaler();
        Dictionary<string, string> GetBastion();
        DataStoreClient.hkmv GetDatabases();
        DataStoreClient.hkmv GetDatabaseForCustomer(string customerId);
        Dictionary<string, string> GetDatabaseCredentials(string dbname);
        Dictionary<string, string> GetDatabaseCredentialsForCustomer(string customerId);
        /// <summary>
        /// For the same customerId, GetDatabaseConnection returns one string, while
        /// GetDatabaseConnections returns a string map.
        /// </summary>
        string GetDatabaseConnection(string customerId);
        Task<string> GetDatabaseConnectionAsync(string customerId);
        Dictionary<string, string> GetDatabaseConnections(string customerId);
        Task<Dictionary<string, string>> GetDatabaseConnectionsAsync(string customerId);
        /// <summary>
        /// Both parameters default to null, so a call with no arguments is valid; transactionId
        /// also appears on the depth-based GetKeyValue overloads.
        /// </summary>
        DDCList GetDDCsForCustomer(string customerId = null, string transactionId = null);
        Task<DDCList> GetDDCsForCustomerAsync(string customerId = null, string transactionId = null);

        Dictionary<string, object> GetResourceProvider();
        Dictionary<string, object> GetConfigService();
        Dictionary<string, object> GetRds();
        Dictionary<string, object> GetCwc();
        /// <summary>
        /// Keyed twice: each outer string maps to an inner string-to-object map.
        /// </summary>
        Dictionary<string, Dictionary<string, object>> GetControlPlaneMetadata();
        /// <summary>
        /// Provisioning data has a sync Get, a sync Set and an async Set, but no async Get in this
        /// interface.
        /// </summary>
        Dictionary<string, string> GetProvisioningDataForCustomer(string customerId);
        Dictionary<string, string> SetProvisioningDataForCustomer(string customerId, Dictionary<string, string> data);
        Task<Dictionary<string, string>> SetProvisioningDataForCustomerAsync(string customerId, Dictionary<string, string> data);
        Dictionary<string, string> GetPtahDataForCustomer(string customerId);
        Dictionary<string, string> SetPtahDataForCustomer(string customerId, Dictionary<string, string> data);

        //  Key Attachment API
        Task<IList<HierarchicalKeyMultiValueAttachment>> DeleteKeyAttachmentAsync(string controlplane, string key, string attachmentName);
        /// <summary>
        /// The delete returns a list of HierarchicalKeyMultiValueAttachment rather than a success
        /// flag.
        /// </summary>
        IList<HierarchicalKeyMultiValueAttachment> DeleteKeyAttachment(string controlplane, string key, string attachmentName);
        /// <summary>
        /// Upserts come in four forms: sync or async, each reading content from a local file path
        /// or from a Stream, with an explicit contentType string.
        /// </summary>
        Task<HierarchicalKeyMultiValueAttachment> UpsertKeyAttachmentAsync(string controlplane, string key, string attachmentName, string localFileName, string contentType);
        HierarchicalKeyMultiValueAttachment UpsertKeyAttachment(string controlplane, string key, string attachmentName, string localFileName, string contentType);
        Task<HierarchicalKeyMultiValueAttachment> UpsertKeyAttachmentAsync(string controlplane, string key, string attachmentName, Stream stream, string contentType);
        HierarchicalKeyMultiValueAttachment UpsertKeyAttachment(string controlplane, string key, string attachmentName, Stream stream, string contentType);
        /// <summary>
        /// Downloads write into a caller-supplied Stream or local file path and return a bool, not
        /// the content.
        /// </summary>
        Task<bool> GetKeyAttachmentAsync(string controlplane, string key, string attachmentName, Stream stream);
        bool GetKeyAttachment(string controlplane, string key, string attachmentName, Stream stream);
        Task<bool> GetKeyAttachmentAsync(string controlplane, string key, string attachmentName, string localFileName);
        bool GetKeyAttachment(string controlplane, string key, string attachmentName, string localFileName);
        /// <summary>
        /// Every attachment call requires controlplane; none has an overload without it.
        /// </summary>
        Task<IList<HierarchicalKeyMultiValueAttachment>> GetKeyAttachmentsAsync(string controlplane, string key);
        IList<HierarchicalKeyMultiValueAttachment> GetKeyAttachments(string controlplane, string key);

        // Key Secret API
        Task<HierarchicalKeyMultiValueSecret> GetKeySecretAsync(string controlplane, string key, string secretName);

        // generic API 
        Dictionary<string, object> GetKeyValue(string key);
        /// <summary>
        /// controlplane comes first and key second; both are strings, so swapping them compiles
        /// without warning.
        /// </summary>
        Dictionary<string, object> GetKeyValue(string controlplane, string key);

        /// <summary>
        /// The generic forms differ from the non-generic GetKeyValue only in return type: T instead
        /// of Dictionary&lt;string, object&gt;.
        /// </summary>
        T GetKeyValue<T>(string key);
        T GetKeyValue<T>(string controlplane, string key);
        /// <summary>
        /// The wildcard lookup defaults depth to 0 and limit to 100, not the 1000 used by the
        /// customer enumerations.
        /// </summary>
        Task<List<HierarchicalKeyMultiValue>> GetKeyValueWildAsync(string key, int depth = 0, int limit = 100);
        List<HierarchicalKeyMultiValue> GetKeyValueWild(string key, int depth = 0, int limit = 100);
        /// <summary>
        /// Passing depth selects this overload: GetKeyValue("a", 2) binds here, while
        /// GetKeyValue("a", "b") binds to the two-string control-plane overload.
        /// </summary>
        DataStoreClient.hkmv GetKeyValue(string key, int depth, int limit = 100, string transactionId = null);
        DataStoreClient.hkmv GetKeyValue(string controlplane, string key, int depth, int limit = 100, string transactionId = null);

        Task<T> GetKeyValueAsync<T>(string key);
        Task<T> GetKeyValueAsync<T>(string controlplane, string key);
        /// <summary>
        /// The async depth overloads mirror the sync ones; no non-generic async GetKeyValueAsync
        /// returns a dictionary.
        /// </summary>
        Task<DataStoreClient.hkmv> GetKeyValueAsync(string key, int depth, int limit = 100, string transactionId = null);
        Task<DataStoreClient.hkmv> GetKeyValueAsync(string controlplane, string key, int depth, int limit = 100, string transactionId = null);

        /// <summary>
        /// conditions defaults to null; mergeArrayHandling takes Json.NET's MergeArrayHandling enum
        /// (Concat, Union, Replace, Merge) and defaults to Merge.
        /// </summary>
        Dictionary<string, object> SetKeyValue(string key, object data, string conditions = null, MergeArrayHandling mergeArrayHandling = MergeArrayHandling.Merge);
        Dictionary<string, object> SetKeyValue(string controlplane, string key, object data, string conditions = null, MergeArrayHandling mergeArrayHandling = MergeArrayHandling.Merge);
        /// <summary>
        /// data is typed object, so the compiler never checks it against T, which types only the
        /// result.
        /// </summary>
        T SetKeyValue<T>(string key, object data, string conditions = null, MergeArrayHandling mergeArrayHandling = MergeArrayHandling.Merge);
        T SetKeyValue<T>(string controlplane, string key, object data, string conditions = null, MergeArrayHandling mergeArrayHandling = MergeArrayHandling.Merge);

        Task<T> SetKeyValueAsync<T>(string key, object data, string conditions = null, MergeArrayHandling mergeArrayHandling = MergeArrayHandling.Merge);
        Task<T> SetKeyValueAsync<T>(string controlplane, string key, object data, string conditions = null, MergeArrayHandling mergeArrayHandling = MergeArrayHandling.Merge);
        /// <summary>
        /// recursive has no default and must be passed; neither DeleteKey form takes a control
        /// plane.
        /// </summary>
        Dictionary<string, object> DeleteKey(string key, bool recursive);
        Task<Dictionary<string, object>> DeleteKeyAsync(string key, bool recursive);
        /// <summary>
        /// Takes the key plus an array of values and has no async form in this interface.
        /// </summary>
        Dictionary<string, object> DeleteKeyValues(string key, string[] values);

        Task<string> SetCustomerAliasAsync(string customerId, string alias);
        string SetCustomerAlias(string customerId, string alias);

        Dictionary<string, object> GetCwcSettings();
        /// <summary>
        /// Credential lookups return ObviNexAuthenticationProfile, keyed either by a Guid virtual
        /// site id or by a tenant customer id string.
        /// </summary>
        ObviNexAuthenticationProfile GetAdminCredentialsForVirtualSiteId(Guid virtualSiteId);
        ObviNexAuthenticationProfile GetTenantCredentials(string tenantCustomerId);
        ObviNexAuthenticationProfile GetTenantCredentialsForVirtualSiteId(Guid virtualSiteId);

        /// <summary>
        /// Edition and partner status each have a parameterless form and a customerId form, in sync
        /// and async versions; SetCustomerServiceProfile takes only a preApproved flag.
        /// </summary>
        CustomerServiceProfile GetCustomerServiceProfile(string customerId);
        CustomerServiceProfile SetCustomerServiceProfile(string customerId, bool preApproved);
        string GetEdition();
        string GetEdition(string customerId);
        PartnerStatus GetPartnerStatus();
        PartnerStatus GetPartnerStatus(string customerId);
        Dictionary<string, object> GetTenantsForPartner(string customerId);
        string GetPartnerForTenant(string customerId);

        Task<CustomerServiceProfile> GetCustomerServiceProfileAsync(string customerId);
        Task<CustomerServiceProfile> SetCustomerServiceProfileAsync(string customerId, bool preApproved);
        Task<string> GetEditionAsync();
        Task<string> GetEditionAsync(string customerId);
        Task<PartnerStatus> GetPartnerStatusAsync();
        Task<PartnerStatus> GetPartnerStatusAsync(string customerId);
        Task<Dictionary<string, object>> GetTenantsForPartnerAsync(string customerId);
        Task<string> GetPartnerForTenantAsync(string customerId);

        /// <summary>
        /// A single feature read returns a string map; the plural reads return an outer
        /// string-keyed map of such maps.
        /// </summary>
        Dictionary<string, string> GetFeature(string feature);
        Task<Dictionary<string, string>> GetFeatureAsync(string feature);
        Dictionary<string, Dictionary<string, string>> GetFeatures();
        Dictionary<string, Dictionary<string, string>> GetFeaturesForCust(string customerId, string edition = null);
        /// <summary>
        /// Only this async customer form takes a feature filter, defaulting to "*"; edition
        /// defaults to null in both customer forms.
        /// </summary>
        Task<Dictionary<string, Dictionary<string, string>>> GetFeaturesForCustAsync(string customerId, string edition = null, string feature = "*");
        Task<Dictionary<string, Dictionary<string, string>>> GetFeatureForCustomerEditionAsync(string customerId, string feature, string edition = null);
        Task<Dictionary<string, string>> SetFeatureForCustomerAsync(string customerId, string feature, Dictionary<string, string> data);
        Task<Dictionary<string, CustomerFeatureDetails>> GetFeatureEnabledDetailsForCustomerAsync(string customerId, string edition = null);
        Dictionary<string, CustomerFeatureDetails> GetFeatureEnabledDetailsForCustomer(string customerId, string edition = null);
        Dictionary<string, Dictionary<string, string>> GetFeaturesForControlPlane(string edition = null);
        /// <summary>
        /// The setter takes a Status value; the getter accepts an optional controlPlaneId
        /// defaulting to null.
        /// </summary>
        Dictionary<string, string> SetCanaryOptionForCustomer(string customerId, Status status);
        Dictionary<string, string> GetCanaryOptionForCustomer(string customerId, string controlPlaneId = null);
        Task<Dictionary<string, string>> SetCanaryOptionForCustomerAsync(string customerId, Status status);
        Task<Dictionary<string, string>> GetCanaryOptionForCustomerAsync(string customerId, string controlPlaneId = null);

        /// <summary>
        /// Feature writes target the control plane, an edition or a customer, each taking and
        /// returning a string map.
        /// </summary>
        Dictionary<string, string> SetFeatureForControlPlane(string feature, Dictionary<string, string> data);
        Dictionary<string, string> SetFeatureForEdition(string edition, string feature, Dictionary<string, string> data);
        Dictionary<string, string> SetFeatureForCustomer(string customerId, string feature, Dictionary<string, string> data);
        /// <summary>
        /// Pairs a hubCustomerId with a spokeCustomerId; Set and Get return
        /// IEnumerable&lt;string&gt;, and Delete returns a bool.
        /// </summary>
        Task<IEnumerable<string>> SetAggregationMappingForCustomerAsync(string hubCustomerId, string spokeCustomerId);
        Task<Boolean> DeleteAggregationMappingForCustomerAsync(string hubCustomerId, string spokeCustomerId);
        Task<IEnumerable<string>> GetAggregationMappingForCustomerAsync(string hubCustomerId);

        Task<string> SetDatabaseMonitorServiceConfigAsync(string config);
        Task<string> GetDatabaseMonitorServiceConfigAsync();

        /// <summary>
        /// Licenses come either as one string or as a list of entry strings.
        /// </summary>
        string GetCloudValidLicenses();
        List<string> GetCloudValidLicenseEntries();
        string SetEdition(string customerId, string edition);
        /// <summary>
        /// entitlementGuid is a string, not a Guid, and defaults to null.
        /// </summary>
        Boolean SetPartnerStatus(string customerId, PartnerStatus partner, string entitlementGuid = null);
        Boolean AddTenantToPartner(string partnerId, string customerId);
        Boolean RemoveTenantFromPartner(string partnerId, string customerId);

        Task<string> SetEditionAsync(string customerId, string edition);
        Task<Boolean> SetPartnerStatusAsync(string customerId, PartnerStatus partner, string entitlementGuid = null);
        Task<Boolean> AddTenantToPartnerAsync(string partnerId, string customerId);
        Task<Boolean> RemoveTenantFromPartnerAsync(string partnerId, string customerId);

        string SetVirtualSiteIdEdition(string customerId, Guid virtualSiteId, string edition);
        Task<string> SetVirtualSiteIdEditionAsync(string customerId, Guid virtualSiteId, string edition);
        /// <summary>
        /// virtualSiteId is a nullable Guid defaulting to null, so a caller may supply an id or
        /// omit it; a Guid is returned either way.
        /// </summary>
        Guid CreateVirtualSiteId(string customerId, string edition, Guid? virtualSiteId = null);
        Task<Guid> CreateVirtualSiteIdAsync(string customerId, string edition, Guid? virtualSiteId = null);
        HierarchicalKeyMultiValue DeleteVirtualSiteId(string customerId, Guid virtualSiteId);
        IDictionary<Guid, string> GetVirtualSiteIds(string customerId);
        /// <summary>
        /// Only the async listing takes skipCache, which defaults to false.
        /// </summary>
        Task<IDictionary<Guid, string>> GetVirtualSiteIdsAsync(string customerId, bool skipCache = false);
        string GetVirtualSiteIdEdition(string customerId, Guid virtualSiteId);

        Dictionary<string, string> GetWebSocket();
        Dictionary<string, string> GetStorefrontState();

        Task<Dictionary<string, string>> GetWebSocketAsync();
        Task<Dictionary<string, string>> GetStorefrontStateAsync();

        Dictionary<string, string> GetFeatureSettings(string feature);
        NetscalerGatewayConfiguration GetNetScalerGateway();

        Dictionary<string, string> GetStudioUser();
        Dictionary<string, string> GetFullAdmin();

        XdState GetXdState();
        XdState GetXdState(string[] fields);
        /// <summary>
        /// GetXdState(null) binds to the fields overload, because this one would need its default
        /// filled in; pass (string)null to reach this one.
        /// </summary>
        XdState GetXdState(string customerId, string[] fields = null);
        Task<XdState> GetXdStateAsync();
        Task<XdState> GetXdStateAsync(string[] fields);
        Task<XdState> GetXdStateAsync(string customerId, string[] fields = null);
        /// <summary>
        /// Writes take a whole XdState and return one, with or without a leading customerId.
        /// </summary>
        Task<XdState> SetXdStateAsync(XdState data);
        Task<XdState> SetXdStateAsync(string customerId, XdState data);
        XdState SetXdState(XdState data);
        XdState SetXdState(string customerId, XdState data);

    }
}
