using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Management.Automation.Provider;
using System.Security;
using Obrotro.Xaxd.Utils.Strings;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Authentication.Interfaces;
using DataContractAttribute = System.Runtime.Serialization.DataContractAttribute;

namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// A CmdletProvider for navigating HypervisorObjects through PowerShell
    /// </summary>
    public partial class HypervisorProvider : NavigationCmdletProvider, IVerboseWriter
    {
        #region Private properties
        private partial class WcfConnection : ISdkHostingUnitService
        {
            /// <summary>
            /// Resets the service group membership
            /// </summary>
            /// <param name="configInterServiceInstance">The service instance configuration</param>
            /// <param name="loggingId">The logging Id</param>
            /// <returns>The return record</returns>
            public ReturnRecord ResetServiceGroupMembership(
                ServiceInstance[] configInterServiceInstance,
                Guid? loggingId)
            {
                // This adapter does not serve this operation. Every call throws
                // NotSupportedException, so callers must reach this service through another path.
                // Changing it to a no-op would hide that the request was never carried out.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Get the set of service groups in the service group membership config.
            /// </summary>
            /// <param name="serviceInstances">The Service Instances</param>
            /// <returns>The return record</returns>
            public ReturnRecord GetServiceInstances(out ServiceInstance[] serviceInstances)
            {
                // No instances are ever returned here. The out parameter is never assigned because
                // the method always throws before returning.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Authorizes the security group with the ingress rules
            /// </summary>
            /// <param name="hypervisorConnection">The hypervisor connection for this operation</param>
            /// <param name="groupId">The group id</param>
            /// <param name="rule">The rule to approve</param>
            /// <param name="loggingId">The logging id</param>
            /// <returns>The return record</returns>
            public ReturnRecord AuthorizeSecurityGroupIngress(
                HypervisorConnection hypervisorConnection,
                string groupId,
                HypervisorSecurityGroupRule rule,
                Guid? loggingId)
            {
                // Security group rule changes are not carried out by this adapter. Any call
                // throws, so no ingress rule is ever applied through it.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Authorizes the security group with the egress rules
            /// </summary>
            /// <param name="hypervisorConnection">The hypervisor connection for this operation</param>
            /// <param name="groupId">The group id</param>
            /// <param name="rule">The rule to approve</param>
            /// <param name="loggingId">The logging id</param>
            /// <returns>The return record</returns>
            public ReturnRecord AuthorizeSecurityGroupEgress(
                HypervisorConnection hypervisorConnection,
                string groupId,
                HypervisorSecurityGroupRule rule,
                Guid? loggingId)
            {
                // Always throws, so no egress rule is applied through this adapter.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Revokes ingress for the specific rule
            /// </summary>
            /// <param name="hypervisorConnection">The hypervisor connection for this operation</param>
            /// <param name="groupId">The group id</param>
            /// <param name="rule">The rule to revoke</param>
            /// <param name="loggingId">The logging id</param>
            /// <returns>The return record</returns>
            public ReturnRecord RevokeSecurityGroupIngress(
                HypervisorConnection hypervisorConnection,
                string groupId,
                HypervisorSecurityGroupRule rule,
                Guid? loggingId)
            {
                // Always throws, so no ingress revocation happens through this adapter.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Revokes egress for the specific rule
            /// </summary>
            /// <param name="hypervisorConnection">The hypervisor connection for this operation</param>
            /// <param name="groupId">The group id</param>
            /// <param name="rule">The rule to revoke</param>
            /// <param name="loggingId">The logging id</param>
            /// <returns>The return record</returns>
            public ReturnRecord RevokeSecurityGroupEgress(
                HypervisorConnection hypervisorConnection,
                string groupId,
                HypervisorSecurityGroupRule rule,
                Guid? loggingId)
            {
                // Always throws, so no egress revocation happens through this adapter.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Register a PVS site with CVAD registry and store site id in PVS database
            /// </summary>
            /// <param name="siteId">The site id</param>
            /// <param name="siteName">The site name</param>
            /// <param name="farmId">The farm id</param>
            /// <param name="farmName">The farm name</param>
            /// <param name="resourceLocation">The CVAD resource location</param>
            /// <returns>The return record</returns>
            public ReturnRecord RegisterPvsSite(
                Guid siteId,
                string siteName,
                Guid farmId,
                string farmName,
                Guid resourceLocation)
            {
                // Site registration is not served here. The call always throws and leaves nothing
                // registered.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Unregister a PVS site account from CVAD registry
            /// </summary>
            /// <param name="siteId">The site id</param>
            /// <returns>The return record</returns>
            public ReturnRecord UnregisterPvsSite(Guid siteId)
            {
                // Always throws, so no site account is removed through this adapter.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Register a PVS server account with CVAD Registry
            /// </summary>
            /// <param name="cvadSiteId">The cvad site Id</param>
            /// <param name="publicKey">The public key</param>
            /// <param name="siteId">The site Id</param>
            /// <param name="siteName">The site name</param>
            /// <param name="farmId">The farm id</param>
            /// <param name="farmName">The farm name</param>
            /// <param name="serverId">The server Id</param>
            /// <param name="serverName">The server name</param>
            /// <param name="serverAddress">The server address</param>
            /// <param name="sslThumbprint">The ssl thumbprint</param>
            /// <returns>The return record</returns>
            public ReturnRecord RegisterPvsServer(
                out Guid cvadSiteId,
                out string publicKey,
                Guid siteId,
                string siteName,
                Guid farmId,
                string farmName,
                Guid serverId,
                string serverName,
                string serverAddress,
                string sslThumbprint)
            {
                // Always throws. Neither out value, cvadSiteId nor publicKey, is ever produced.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Unregister a PVS server account from CVAD registry
            /// </summary>
            /// <param name="serverId">The server Id</param>
            /// <returns>The return record</returns>
            public ReturnRecord UnregisterPvsServer(Guid serverId)
            {
                // Always throws, so no server account is removed through this adapter.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Gets the Registry public key from CVAD Registry
            /// </summary>
            /// <param name="publicKey">The public key</param>
            /// <param name="siteId">The site Id</param>
            /// <returns>The return record</returns>
            public ReturnRecord GetPublicKeyByPvsSiteId(out string publicKey, Guid siteId)
            {
                // Always throws. The publicKey out value is never set.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Gets Pvs Disk Information based on search filters
            /// </summary>
            /// <param name="diskInfoList">The disk information list</param>
            /// <param name="farmId">The farm id</param>
            /// <param name="siteId">The site id</param>
            /// <param name="diskLocatorId">The disk locator id</param>
            /// <param name="storeId">The store id</param>
            /// <returns>The return record</returns>
            public ReturnRecord GetPvsDiskInfo(
                out PvsDiskInfo[] diskInfoList,
                Guid? farmId,
                Guid? siteId,
                Guid? diskLocatorId,
                Guid? storeId)
            {
                // Always throws, whatever filters are given, including all null ones.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Gets the Pvs store
            /// </summary>
            /// <param name="stores">The stores</param>
            /// <param name="farmId">The farm id</param>
            /// <param name="siteId">The site id</param>
            /// <returns>The return record</returns>
            public ReturnRecord GetPvsStore(out PvsStore[] stores, Guid? farmId, Guid? siteId)
            {
                // Always throws, whatever farm or site filter is given.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Tests if the given collectionName is available or not
            /// </summary>
            /// <param name="isAvailable">if the collection name is avaialble</param>
            /// <param name="siteId">The site id</param>
            /// <param name="collectionName">The collection name for testing</param>
            /// <returns>The return record</returns>
            public ReturnRecord TestPvsCollectionNameAvailable(
                out bool isAvailable,
                Guid siteId,
                string collectionName)
            {
                // Always throws, so no availability answer is given. Callers cannot read
                // isAvailable as false.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Reset Enabled Features
            /// </summary>
            /// <returns>The return record</returns>
            public ReturnRecord ResetEnabledFeatures()
            {
                // Always throws. No feature state is changed.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Sets the hypervisor controller properties (Metadata)
            /// </summary>
            /// <param name="results">Results from the response</param>
            /// <param name="objectIds">Hypervisor Object Ids used for Lookup</param>
            /// <param name="objectName">A hypervisor object name used for Lookup</param>
            /// <param name="properties">A dictionary of parameters to pass to the Controller</param>
            /// <param name="allowUpdate">Allow the update of a preexisting property</param>
            /// <param name="loggingId">A Guid to identify this operation for logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord SetHypHostingUnitMetadata(
                    out Dictionary<string, string> results,
                    Guid[] objectIds,
                    string objectName,
                    Dictionary<string, string> properties,
                    bool allowUpdate,
                    Guid? loggingId)
            {
                // Metadata writes for hosting units are not served here. The call always throws,
                // and allowUpdate has no effect.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Removes the hypervisor controller properties (Metadata)
            /// </summary>
            /// <param name="objectIds">Hypervisor Object Ids used for Lookup</param>
            /// <param name="objectName">A hypervisor object name used for Lookup</param>
            /// <param name="properties">A dictionary of parameters to pass to the Controller</param>
            /// <param name="loggingId">A Guid to identify this operation for logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord RemoveHypHostingUnitMetadata(
                    Guid[] objectIds,
                    string objectName,
                    Dictionary<string, string> properties,
                    Guid? loggingId)
            {
                // Always throws. No hosting unit metadata is removed.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Sets the hypervisor controller properties (Metadata)
            /// </summary>
            /// <param name="results">Results from the response</param>
            /// <param name="objectIds">Hypervisor Object Ids used for Lookup</param>
            /// <param name="objectName">A hypervisor object name used for Lookup</param>
            /// <param name="properties">A dictionary of parameters to pass to the Controller</param>
            /// <param name="allowUpdate">Allow the update of a preexisting property</param>
            /// <param name="loggingId">A Guid to identify this operation for logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord SetHypHypervisorConnectionMetadata(
                    out Dictionary<string, string> results,
                    Guid[] objectIds,
                    string objectName,
                    Dictionary<string, string> properties,
                    bool allowUpdate,
                    Guid? loggingId)
            {
                // Always throws. No connection metadata is written, whatever allowUpdate is.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Removes the hypervisor controller properties (Metadata)
            /// </summary>
            /// <param name="objectIds">Hypervisor Object Ids used for Lookup</param>
            /// <param name="objectName">A hypervisor object name used for Lookup</param>
            /// <param name="properties">A dictionary of parameters to pass to the Controller</param>
            /// <param name="loggingId">A Guid to identify this operation for logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord RemoveHypHypervisorConnectionMetadata(
                    Guid[] objectIds,
                    string objectName,
                    Dictionary<string, string> properties,
                    Guid? loggingId)
            {
                // Always throws. No connection metadata is removed.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Adds a scope to a hypervisor connection
            /// </summary>
            /// <param name="ids">hypervisor connection Ids</param>
            /// <param name="names">hypervisor connection names</param>
            /// <param name="scopes">scopes to add to the hypervisor connection</param>
            /// <returns>a return status</returns>
            public ReturnRecord AddHypervisorConnectionScope(
                Guid[] ids,
                string[] names,
                string[] scopes)
            {
                // Always throws. No scope is added to any connection, by id or by name.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Removes a scope to a hypervisor connection
            /// </summary>
            /// <param name="ids">hypervisor connection Ids</param>
            /// <param name="names">hypervisor connection names</param>
            /// <param name="scopes">scopes to remove from the hypervisor connection</param>
            /// <returns>a return status</returns>
            public ReturnRecord RemoveHypervisorConnectionScope(
                Guid[] ids,
                string[] names,
                string[] scopes)
            {
                // Always throws. No scope is removed from any connection.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Adds a scope to a hypervisor connection
            /// </summary>
            /// <param name="ids">hypervisor connection Ids</param>
            /// <param name="names">hypervisor connection names</param>
            /// <param name="scopes">scopes to add to the hypervisor connection</param>
            /// <param name="loggingId">A Guid to identify this operation for logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord AddHypervisorConnectionScopeWithLogging(
                Guid[] ids,
                string[] names,
                string[] scopes,
                Guid? loggingId)
            {
                // The logging variant behaves the same as the plain one: it always throws, and
                // loggingId is not recorded.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Removes a scope to a hypervisor connection
            /// </summary>
            /// <param name="ids">hypervisor connection Ids</param>
            /// <param name="names">hypervisor connection names</param>
            /// <param name="scopes">scopes to remove from the hypervisor connection</param>
            /// <param name="loggingId">A Guid to identify this operation for logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord RemoveHypervisorConnectionScopeWithLogging(
                Guid[] ids,
                string[] names,
                string[] scopes,
                Guid? loggingId)
            {
                // The logging variant always throws. No scope is removed.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Adds a hypervisor address to a hypervisor connection by Id
            /// </summary>
            /// <param name="connection">hypervisor connection</param>
            /// <param name="hypervisorConnectionId">hypervisor connection Id</param>
            /// <param name="address">the address of the hypervisor</param>
            /// <param name="loggingId">A Guid to identify this operation for logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord AddAddressToHypervisorConnectionId(
                out HypervisorConnection connection,
                Guid hypervisorConnectionId,
                string address,
                Guid? loggingId)
            {
                // Always throws. The connection out value is never returned and no address is
                // added.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Adds a hypervisor address to a hypervisor connection by name
            /// </summary>
            /// <param name="connection">hypervisor connection</param>
            /// <param name="hypervisorConnectionName">hypervisor connection name</param>
            /// <param name="address">the address of the hypervisor</param>
            /// <param name="loggingId">A Guid to identify this operation for logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord AddAddressToHypervisorConnectionName(
                out HypervisorConnection connection,
                string hypervisorConnectionName,
                string address,
                Guid? loggingId)
            {
                // Always throws. No address is added by name.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Removes a hypervisor address from a hypervisor connection by Id
            /// </summary>
            /// <param name="connection">The updated hypervisor connection</param>
            /// <param name="hypervisorConnectionId">The hypervisor connection Id</param>
            /// <param name="address">The address of the hypervisor</param>
            /// <param name="loggingId">The Guid to identify this operation for logging</param>
            /// <returns>A return status</returns>
            public ReturnRecord RemoveAddressForHypervisorConnectionId(
                out HypervisorConnection connection,
                Guid hypervisorConnectionId,
                string address,
                Guid? loggingId)
            {
                // Always throws. No address is removed by id.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Removes a hypervisor address from a hypervisor connection by name
            /// </summary>
            /// <param name="connection">The updated hypervisor connection</param>
            /// <param name="hypervisorConnectionName">The hypervisor connection name to update</param>
            /// <param name="address">The address of the hypervisor</param>
            /// <param name="loggingId">The Guid to identify this operation for logging</param>
            /// <returns>A return status</returns>
            public ReturnRecord RemoveAddressForHypervisorConnectionName(
                out HypervisorConnection connection,
                string hypervisorConnectionName,
                string address,
                Guid? loggingId)
            {
                // Always throws. No address is removed by name.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Refresh the hypervisor connection objects
            /// </summary>
            /// <param name="connection">A hypervisor connection</param>
            /// <param name="loggingId">The Guid to identify this operation for logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord RefreshHypervisorConnectionForConnection(
                HypervisorConnection connection,
                Guid? loggingId)
            {
                // Always throws. The connection is not refreshed.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Get all XenServer Hosts under one XenServer pool
            /// </summary>
            /// <param name="addresses">all XenServer hosts binded with this XenServer pool</param>
            /// <param name="connection">A hypervisor connection</param>
            /// <param name="password">A password for the hypervisor</param>
            /// <returns>a return status</returns>
            public ReturnRecord GetAllXenServerAddresses(
                out string[] addresses,
                HypervisorConnection connection,
                char[] password)
            {
                // Always throws. The password array passed in is not read here.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Get all HypervisorHostDetails under hypervisor connection
            /// </summary>
            /// <param name="hostDetailsResponse">all XenServer Host Details under this connection</param>
            /// <param name="connection">A hypervisor connection</param>
            /// <param name="password">A password for the hypervisor</param>
            /// <returns>a return status</returns>
            public ReturnRecord GetAllServerAddressDetails(
                out HypervisorHostDetails[] hostDetailsResponse,
                HypervisorConnection connection,
                char[] password)
            {
                // Always throws. No host details are returned.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Gets the hypervisor connection type factories
            /// </summary>
            /// <param name="hypervisorPlugins">The list of available hypervisor plugins</param>
            /// <param name="locale">the locale (all, en, ja, etc based on http://msdn.microsoft.com/en-us/library/ee825488%28v=cs.20%29.aspx)</param>
            /// <returns>the return record</returns>
            public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorConnectionTypeFactories(
                out HypervisorPlugin[] hypervisorPlugins,
                string locale)
            {
                // Always throws for any locale value.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Gets the hypervisor extended connection type factories
            /// </summary>
            /// <param name="hypervisorPlugins">The list of available hypervisor plugins</param>
            /// <param name="includeUnavailable">Flag for including unavailable hypervisor plugins</param>
            /// <param name="locale">the locale (all, en, ja, etc based on http://msdn.microsoft.com/en-us/library/ee825488%28v=cs.20%29.aspx)</param>
            /// <param name="clientSupportedTypes">the clinet supported connection types</param>
            /// <returns>the return record</returns>
            public ReturnRecord GetHypervisorExtendedConnectionTypeFactories(
                out HypervisorPlugin[] hypervisorPlugins,
                bool includeUnavailable,
                string locale,
                string[] clientSupportedTypes)
            {
                // Always throws, whether includeUnavailable is true or false.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Gets the hypervisor extended connection type factories by zoneId
            /// </summary>
            /// <param name="hypervisorPlugins">The list of available hypervisor plugins</param>
            /// <param name="zoneId">the zone Id</param>
            /// <param name="includeUnavailable">Flag for including unavailable hypervisor plugins</param>
            /// <param name="locale">the locale (all, en, ja, etc based on http://msdn.microsoft.com/en-us/library/ee825488%28v=cs.20%29.aspx)</param>
            /// <param name="clientSupportedTypes">the client supported connection types</param>
            /// <returns>the return record</returns>
            public ReturnRecord GetHypervisorExtendedConnectionTypeFactoriesInZone(
                out HypervisorPlugin[] hypervisorPlugins,
                Guid zoneId,
                bool includeUnavailable,
                string locale,
                string[] clientSupportedTypes)
            {
                // Always throws for any zone id.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Gets the item's configuration data
            /// </summary>
            /// <param name="configurationData">a name/value pair containing a array of strings</param>
            /// <param name="connection">A hypervisor connection</param>
            /// <param name="password">A password for the hypervisor</param>
            /// <param name="itemPath">the item path</param>
            /// <returns>the return status</returns>
            public ReturnRecord GetConfigurationDataForItem(
                out Dictionary<string, object> configurationData,
                HypervisorConnection connection,
                char[] password,
                string itemPath)
            {

                // Always throws. No configuration data is read for the item path.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Gets the item's configuration data
            /// </summary>
            /// <param name="configurationData">an ItemConfigurationObject</param>
            /// <param name="connection">A hypervisor connection</param>
            /// <param name="password">A password for the hypervisor</param>
            /// <param name="itemPath">the item path</param>
            /// <returns>the return status</returns>
            public ReturnRecord GetConfigurationObjectForItem(
                out ItemConfigurationObject configurationData,
                HypervisorConnection connection,
                char[] password,
                string itemPath)
            {
                // Always throws. No configuration object is produced.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Gets the updated VM list after the optimize scope change
            /// </summary>
            /// <param name="vmObjectList">The list of available VM names and Id</param>
            /// <param name="connection">A hypervisor connection</param>
            /// <param name="password">A password for the hypervisor</param>
            /// <returns>the return record</returns>
            public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorVmObjectList(
                out HypervisorVMObject[] vmObjectList,
                HypervisorConnection connection,
                char[] password)
            {
                // Always throws. No VM list is returned.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Creates a snapshot of a VM
            /// </summary>
            /// <param name="operationId">A Guid that can be used to identify the operation</param>
            /// <param name="connection">A hypervisor connection</param>
            /// <param name="vmPath">path to the machine to whos snapshot we will return</param>
            /// <param name="password">A password for the hypervisor</param>
            /// <param name="snapshotName">The name of the snapshot</param>
            /// <param name="snapshotDescription">The description of the snapshot</param>
            /// <param name="loggingId">A Guid to identify this operation for logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord NewVMSnapshot(
                out Guid operationId,
                HypervisorConnection connection,
                string vmPath,
                char[] password,
                string snapshotName,
                string snapshotDescription,
                Guid? loggingId)
            {
                // Always throws. No snapshot is started and no operationId is produced.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Creates a  snapshot item based on a provided operation Id
            /// </summary>
            /// <param name="snapshotItem">The hypervisor item</param>
            /// <param name="connection">A hypervisor connection</param>
            /// <param name="operationId">Guid to identify the operation</param>
            /// <param name="password">A password for the hypervisor</param>
            /// <returns>a return status</returns>
            public ReturnRecord GetSnapshotItem(
                out HypervisorObject snapshotItem,
                HypervisorConnection connection,
                Guid operationId,
                char[] password)
            {
                // Always throws. Polling by operation id is not served here.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Starts a VM
            /// </summary>
            /// <param name="connection">A hypervisor connection</param>
            /// <param name="vmPath">the path to the VM we will start</param>
            /// <param name="password">A password for the hypervisor</param>
            /// <returns>a return status</returns>
            public ReturnRecord StartVm(HypervisorConnection connection, string vmPath, char[] password)
            {
                // Always throws. The VM is not started.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Stops a VM
            /// </summary>
            /// <param name="connection">A hypervisor connection</param>
            /// <param name="vmPath">the path to the VM we will stop</param>
            /// <param name="password">A password for the hypervisor</param>
            /// <returns>a return status</returns>
            public ReturnRecord StopVm(HypervisorConnection connection, string vmPath, char[] password)
            {
                // Always throws. The VM is not stopped.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Tests to see if a HostingUnitName is available
            /// </summary>
            /// <param name="availability">a List that will contain the status of each name</param>
            /// <param name="names">An array containing the names to test</param>
            /// <returns>a return status</returns>
            public ReturnRecord TestHostingUnitNameAvailable(out bool[] availability, string[] names)
            {
                // Always throws. No availability array is produced, even for an empty names array.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Tests to see if a HypervisorConnectionName is available
            /// </summary>
            /// <param name="availability">a List that will contain the status of each name</param>
            /// <param name="names">An array containing the names to test</param>
            /// <returns>a return status</returns>
            public ReturnRecord TestHypervisorConnectionNameAvailable(out bool[] availability, string[] names)
            {
                // Always throws. No availability array is produced, even for an empty names array.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Gets the regions for a hypervisor connection
            /// </summary>
            /// <param name="regions">The list of available regions for a hypervisor connection</param>
            /// <param name="hypervisorConnection">The hypervisor connection</param>
            /// <param name="password">The password, which may be null for AWS connections</param>
            /// <returns>a return status</returns>
            public ReturnRecord GetHypervisorConnectionRegions(
                out HypervisorRegion[] regions,
                HypervisorConnection hypervisorConnection,
                char[] password)
            {
                // Always throws, whether or not a password is given.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Gets the localized strings for the given Hypervisor connection
            /// </summary>
            /// <param name="strings">An array containing all strings that meet the specified criteria</param>
            /// <param name="hypervisorConnection">The hypervisor connection</param>
            /// <param name="password">The password, which may be null for AWS connections</param>
            /// <param name="category">The category of strings sought</param>
            /// <param name="locale">The locale of the strings</param>
            /// <param name="lookupKey">Returned strings will contain, but are not limited to, the lookupKey</param>
            /// <returns>a return status</returns>
            public ReturnRecord GetHypervisorLocalizedStrings(
                out HypervisorString[] strings,
                HypervisorConnection hypervisorConnection,
                char[] password,
                string locale,
                string category,
                string lookupKey)
            {
                // Always throws. No localized strings are returned for any locale, category or
                // key.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Sets the ConfigurationPackageUri of the matching Hypervisor connection type VSC and hypervisor type
            /// </summary>
            /// <param name="updatedConfiguration">the update VolumeServiceConfiguration</param>
            /// <param name="volumeServiceConfigurationName">the name of the volume service configuration</param>
            /// <param name="connectionType">the connection type for this update</param>
            /// <param name="volumeWorkerPackageUri">The package Uri to update to</param>
            /// <returns>a return status</returns>
            public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetVolumeServiceConfigurationPackageUriByNameAndType(
                out VolumeServiceConfiguration updatedConfiguration,
                string volumeServiceConfigurationName,
                string connectionType,
                Uri volumeWorkerPackageUri)
            {
                // Always throws. No volume service configuration is changed.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Sets the TemplateId of the matching Hypervisor connection type VSC and hypervisor type
            /// </summary>
            /// <param name="updatedConfiguration">the update VolumeServiceConfiguration</param>
            /// <param name="volumeServiceConfigurationName">the name of the volume service configuration</param>
            /// <param name="connectionType">the connection type for this update</param>
            /// <param name="regionName">the region name</param>
            /// <param name="templateId">The template id to update to</param>
            /// <returns>a return status</returns>
            public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetVolumeServiceConfigurationTemplateIdByNameAndType(
                out VolumeServiceConfiguration updatedConfiguration,
                string volumeServiceConfigurationName,
                string connectionType,
                string regionName,
                string templateId)
            {
                // Always throws. No template id is changed.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Adds a storage to a hosting unit
            /// </summary>
            /// <param name="hostingUnit">The hosting unit</param>
            /// <param name="hostingUnitId">The hosting unit Id</param>
            /// <param name="storagePath">The path to the storage</param>
            /// <param name="storageType">The type of this storage</param>
            /// <param name="isConnection">Flag to modify the connection</param>
            /// <param name="loggingId">Guid to identity logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord AddStorageToHostingUnitId(
                out HostingUnit hostingUnit,
                Guid hostingUnitId,
                string storagePath,
                StorageType storageType,
                bool isConnection,
                Guid? loggingId)
            {
                // Storage changes on hosting units are not served by this adapter. Each of these
                // calls always throws, and the isConnection flag has no effect here.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Adds a storage to a hosting unit tier
            /// </summary>
            /// <param name="hostingUnit">The hosting unit</param>
            /// <param name="hostingUnitId">The hosting unit Id</param>
            /// <param name="storagePath">The path to the storage</param>
            /// <param name="storageTier">The tier of this storage</param>
            /// <param name="isConnection">Flag to modify the connection</param>
            /// <param name="loggingId">Guid to identity logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord AddStorageToHostingUnitTierId(
                out HostingUnit hostingUnit,
                Guid hostingUnitId,
                string storagePath,
                string storageTier,
                bool isConnection,
                Guid? loggingId)
            {
                // Always throws. No tiered storage is added by id.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Adds a storage to a hosting unit
            /// </summary>
            /// <param name="hostingUnit">The hosting unit</param>
            /// <param name="hostingUnitName">The hosting unit name</param>
            /// <param name="storagePath">The path to the storage</param>
            /// <param name="storageType">The type of this storage</param>
            /// <param name="isConnection">Flag to modify the connection</param>
            /// <param name="loggingId">Guid to identity logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord AddStorageToHostingUnitName(
                out HostingUnit hostingUnit,
                string hostingUnitName,
                string storagePath,
                StorageType storageType,
                bool isConnection,
                Guid? loggingId)
            {
                // Always throws. No storage is added by name.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Adds a storage to a hosting hosting unit tier
            /// </summary>
            /// <param name="hostingUnit">The hosting unit</param>
            /// <param name="hostingUnitName">The hosting unit name</param>
            /// <param name="storagePath">The path to the storage</param>
            /// <param name="storageTier">The tier of this storage</param>
            /// <param name="isConnection">Flag to modify the connection</param>
            /// <param name="loggingId">Guid to identity logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord AddStorageToHostingUnitTierName(
                out HostingUnit hostingUnit,
                string hostingUnitName,
                string storagePath,
                string storageTier,
                bool isConnection,
                Guid? loggingId)
            {
                // Always throws. No tiered storage is added by name.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Sets a storage on a hosting unit
            /// </summary>
            /// <param name="hostingUnit">The hosting unit</param>
            /// <param name="hostingUnitName">The hosting unit name</param>
            /// <param name="storagePath">The path to the storage</param>
            /// <param name="storageType">The type of this storage</param>
            /// <param name="superseded">Set the ?superseded? flag</param>
            /// <param name="isSupersededSet">Use the ?superseded? flag, default value is false</param>
            /// <param name="loggingId">Guid to identity logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord SetStorageForHostingUnitName(
                out HostingUnit hostingUnit,
                string hostingUnitName,
                string storagePath,
                StorageType storageType,
                bool superseded,
                bool isSupersededSet,
                Guid? loggingId)
            {
                // Always throws, so neither the superseded flag nor isSupersededSet has any
                // effect.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Sets a storage on a hosting unit
            /// </summary>
            /// <param name="hostingUnit">The hosting unit</param>
            /// <param name="hostingUnitId">The hosting unit Id</param>
            /// <param name="storagePath">The path to the storage</param>
            /// <param name="storageType">The type of this storage</param>
            /// <param name="superseded">Set the ?superseded? flag</param>
            /// <param name="isSupersededSet">Use the ?superseded? flag, default value is false</param>
            /// <param name="loggingId">Guid to identity logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord SetStorageForHostingUnitId(
                out HostingUnit hostingUnit,
                Guid hostingUnitId,
                string storagePath,
                StorageType storageType,
                bool superseded,
                bool isSupersededSet,
                Guid? loggingId)
            {
                // Always throws. No storage is set by id.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Sets a storage tier on a hosting unit
            /// </summary>
            /// <param name="hostingUnit">The hosting unit</param>
            /// <param name="hostingUnitName">The hosting unit name</param>
            /// <param name="storagePath">The path to the storage</param>
            /// <param name="storageTier">The tier of this storage</param>
            /// <param name="superseded">Set the ?superseded? flag</param>
            /// <param name="isSupersededSet">Use the ?superseded? flag, default value is false</param>
            /// <param name="loggingId">Guid to identity logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord SetStorageForHostingUnitTierName(
                out HostingUnit hostingUnit,
                string hostingUnitName,
                string storagePath,
                string storageTier,
                bool superseded,
                bool isSupersededSet,
                Guid? loggingId)
            {
                // Always throws. No tiered storage is set by name.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Sets a storage tier on a hosting unit
            /// </summary>
            /// <param name="hostingUnit">The hosting unit</param>
            /// <param name="hostingUnitId">The hosting unit Id</param>
            /// <param name="storagePath">The path to the storage</param>
            /// <param name="storageTier">The tier of this storage</param>
            /// <param name="superseded">Set the ?superseded? flag</param>
            /// <param name="isSupersededSet">Use the ?superseded? flag, default value is false</param>
            /// <param name="loggingId">Guid to identity logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord SetStorageForHostingUnitTierId(
                out HostingUnit hostingUnit,
                Guid hostingUnitId,
                string storagePath,
                string storageTier,
                bool superseded,
                bool isSupersededSet,
                Guid? loggingId)
            {
                // Always throws. No tiered storage is set by id.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Removes a storage from a hosting unit
            /// </summary>
            /// <param name="hostingUnit">The hosting unit</param>
            /// <param name="hostingUnitId">The hosting unit Id</param>
            /// <param name="storagePath">The path to the storage</param>
            /// <param name="storageType">The type of this storage</param>
            /// <param name="isConnection">Flag to modify the connection</param>
            /// <param name="loggingId">Guid to identity logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord RemoveStorageForHostingUnitId(
                out HostingUnit hostingUnit,
                Guid hostingUnitId,
                string storagePath,
                StorageType storageType,
                bool isConnection,
                Guid? loggingId)
            {
                // Always throws. No storage is removed by id.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Removes a storage from a hosting unit tier
            /// </summary>
            /// <param name="hostingUnit">The hosting unit</param>
            /// <param name="hostingUnitId">The hosting unit Id</param>
            /// <param name="storagePath">The path to the storage</param>
            /// <param name="storageTier">The tier of this storage</param>
            /// <param name="isConnection">Flag to modify the connection</param>
            /// <param name="loggingId">Guid to identity logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord RemoveStorageForHostingUnitTierId(
                out HostingUnit hostingUnit,
                Guid hostingUnitId,
                string storagePath,
                string storageTier,
                bool isConnection,
                Guid? loggingId)
            {
                // Always throws. No tiered storage is removed by id.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Removes a storage from a hosting unit
            /// </summary>
            /// <param name="hostingUnit">The hosting unit</param>
            /// <param name="hostingUnitName">The hosting unit name</param>
            /// <param name="storagePath">The path to the storage</param>
            /// <param name="storageType">The type of this storage</param>
            /// <param name="isConnection">Flag to modify the connection</param>
            /// <param name="loggingId">Guid to identity logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord RemoveStorageForHostingUnitName(
                out HostingUnit hostingUnit,
                string hostingUnitName,
                string storagePath,
                StorageType storageType,
                bool isConnection,
                Guid? loggingId)
            {
                // Always throws. No storage is removed by name.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Removes a storage from a hosting unit tier
            /// </summary>
            /// <param name="hostingUnit">The hosting unit</param>
            /// <param name="hostingUnitName">The hosting unit name</param>
            /// <param name="storagePath">The path to the storage</param>
            /// <param name="storageTier">The tier of this storage</param>
            /// <param name="isConnection">Flag to modify the connection</param>
            /// <param name="loggingId">Guid to identity logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord RemoveStorageForHostingUnitTierName(
                out HostingUnit hostingUnit,
                string hostingUnitName,
                string storagePath,
                string storageTier,
                bool isConnection,
                Guid? loggingId)
            {
                // Always throws. No tiered storage is removed by name.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Adds a network to a hosting unit
            /// </summary>
            /// <param name="hostingUnit">The hosting unit</param>
            /// <param name="hostingUnitId">The hosting unit Id</param>
            /// <param name="networkPath">The path to the network</param>
            /// <param name="isConnection">Flag to modify the connection</param>
            /// <param name="loggingId">Guid to identity logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord AddNetworkToHostingUnitId(
                out HostingUnit hostingUnit,
                Guid hostingUnitId,
                string networkPath,
                bool isConnection,
                Guid? loggingId)
            {
                // Network changes on hosting units are not served here. The call always throws.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Adds a network to a hosting unit
            /// </summary>
            /// <param name="hostingUnit">The hosting unit</param>
            /// <param name="hostingUnitName">The hosting unit name</param>
            /// <param name="networkPath">The path to the network</param>
            /// <param name="isConnection">Flag to modify the connection</param>
            /// <param name="loggingId">Guid to identity logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord AddNetworkToHostingUnitName(
                out HostingUnit hostingUnit,
                string hostingUnitName,
                string networkPath,
                bool isConnection,
                Guid? loggingId)
            {
                // Always throws. No network is added by name.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Removes a network from a hosting unit
            /// </summary>
            /// <param name="hostingUnit">The hosting unit</param>
            /// <param name="hostingUnitId">The hosting unit Id</param>
            /// <param name="networkPath">The path to the network</param>
            /// <param name="isConnection">Flag to modify the connection</param>
            /// <param name="loggingId">Guid to identity logging</param>
            /// <returns>a return status</returns>
            public ReturnRecord RemoveNetworkForHostingUnitId(
                out HostingUnit hostingUnit,
                Guid hostingUnitId,
                string networkPath,
                bool isConnection,
                Guid? loggingId)
            {
                // Always throws. No network is removed.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Gets a url to a consle mathcing with the VM machine id
            /// </summary>
            /// <param name="url">url to the console for this machine</param>
            /// <param name="connection">A hypervisor connection</param>
            /// <param name="password">A password for the hypervisor</param>
            /// <param name="machineId">the VM machine id</param>
            /// <returns>a return status</returns>
            public ReturnRecord GetMachineConsole(
                out string url,
                HypervisorConnection connection,
                char[] password,
                string machineId)
            {
                // Always throws. No console url is returned.
                throw new NotSupportedException();
            }

            /// <summary>
            /// get the test result of hypervisor connection
            /// </summary>
            /// <param name="testResult">The result of each address</param>
            /// <param name="HypervisorConnectionName">Name of the EAC Hypervisor Connection</param>
            /// <param name="HypervisorConnectionUid">Guid of EAC HypervisorConnection</param>
            /// <param name="authorizingEntity">Entity that will receive the authorizingEntity</param>
            /// <returns>a return status</returns>
            public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestHypervisorConnection(
                out HypervisorConnectionTestResult[] testResult,
                string HypervisorConnectionName,
                Guid HypervisorConnectionUid,
                AuthorizingEntity authorizingEntity)
            {
                // Always throws. No test result is produced for the named or identified
                // connection.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Builds the service client from the stored admin parameters. If construction fails,
            /// it reports the failure as a terminating connection error. ThrowTerminatingError
            /// raises an exception, so any failure here stops the calling command and never returns
            /// normally.
            /// </summary>
            private void ConnectionRetrieval()
            {
                try
                {
                    // All connection settings come from adminParams, so the address, binding,
                    // authentication, bearer token, trace context, virtual site and security mode
                    // must be set before this runs. The client is assigned to the field only if
                    // the constructor completes.
                    this.client = new SdkHostingUnitServiceClient(
                            this.adminParams.AdminAddress,
                            this.adminParams.EndpointAddress,
                            this.adminParams.AdminBinding,
                            this.adminParams.AuthType,
                            this.adminParams.BearerToken,
                            this.adminParams.AdminClientIP,
                            this.adminParams.TraceParent,
                            this.adminParams.TraceState,
                            Constants.Instance.Log,
                            this.adminParams.VirtualSiteId,
                            this.adminParams.AuthenticationProfile,
                            this.adminParams.SecurityMode);
                }
                catch (AdminConnectionException ex)
                {
                    // AdminConnectionException is caught before the general Exception handler. C#
                    // requires the more specific catch to come first, and this order keeps its
                    // original message and code instead of the wrapped form built below.
                    this.provider.VerboseWriter("AdminException caught {0}", ex.Message);
                    // The record carries ErrorCreatingAdminConnection with the ConnectionError
                    // category, so scripts can tell a failed connection apart from other provider
                    // errors.
                    ErrorRecord errorRecord = SdkErrorRecord.CreateErrorRecord(
                            ex,
                            ReturnCode.ErrorCreatingAdminConnection,
                            ErrorCategory.ConnectionError);
                    // The error is written to the pipeline before the terminating throw, so it
                    // shows up in the error stream as well as in the terminating exception.
                    this.provider.WriteError(errorRecord);
                    // Throws out of this method, so execution never reaches the null check below
                    // through this path.
                    this.provider.ThrowTerminatingError(errorRecord);
                }
                catch (Exception ex)
                {
                    // Any other failure, such as a binding or address problem raised by the client
                    // constructor, is wrapped with the admin address added, so the user can see
                    // which endpoint failed.
                    string message = ex.Message;
                    Exception currentException;
                    // Walks the whole InnerException chain so that the reported text shows every
                    // nested cause, not just the outermost one. For example, an outer message "A"
                    // wrapping "B", which wraps "C", becomes "A\r\n\tB\r\n\tC". The loop ends when
                    // InnerException is null, so an exception with no inner cause leaves the
                    // message unchanged.
                    for (currentException = ex.InnerException; currentException != null; currentException = currentException.InnerException)
                    {
                        // Each nested message goes on its own tab-indented line, so the causes
                        // stay readable when the shell prints the error record.
                        message += "\r\n\t" + currentException.Message;
                    }

                    // The format string from ReturnCodes takes the admin address and the flattened
                    // message as its two arguments. The original exception is kept as the inner
                    // exception, so its stack and type are not lost.
                    ErrorRecord errorRecord = SdkErrorRecord.CreateErrorRecord(
                            new InvalidOperationException(
                                string.Format(
                                CultureInfo.CurrentCulture,
                                ReturnCodes.GetString(ReturnCode.ErrorCreatingAdminConnection),
                                this.adminParams.AdminAddress,
                                message), ex),
                            ReturnCode.ErrorCreatingAdminConnection,
                            ErrorCategory.ConnectionError);

                    // The verbose line logs only the outer message; the full chain travels in the
                    // error record.
                    this.provider.VerboseWriter("Exception caught {0}", ex.Message);
                    this.provider.WriteError(errorRecord);
                    // Terminates the command, so the null check below is reached only after the
                    // constructor has completed without throwing.
                    this.provider.ThrowTerminatingError(errorRecord);
                }

                // Guards against going on with no client. Later service calls would otherwise fail
                // with a null reference instead of a clear connection error.
                if (this.client == null)
                {
                    this.provider.VerboseWriter("No admin connection created ");
                    // This uses the no-connection message text but the same
                    // ErrorCreatingAdminConnection return code. Callers that check the code see
                    // the same value as when construction throws.
                    ErrorRecord errorRecord = SdkErrorRecord.CreateErrorRecord(
                            new InvalidOperationException(
                                string.Format(
                                    CultureInfo.CurrentCulture,
                                    ReturnCodes.GetString(ReturnCode.ErrorCreatingAdminConnectionNoConnection),
                                    this.adminParams.AdminAddress)),
                            ReturnCode.ErrorCreatingAdminConnection,
                            ErrorCategory.ConnectionError);
                    // As above, the error is written first and then raised as terminating, so
                    // nothing after this method runs against a missing client.
                    this.provider.WriteError(errorRecord);
                    this.provider.ThrowTerminatingError(errorRecord);
                }
            }
        }

        #endregion

        #region Hypervisor cmdlet runtime parameter classes

        /// <summary>
        /// Class to specify the runtime parameters used for hypervisor connection sdk cmdlets Set-Item calls
        /// </summary>
        private class SetConnectionItemCmdletParameters : LoggingAdminCmdletParameters
        {
            /// <summary>
            /// Gets or sets the local user name if needed to access the hypervisor
            /// </summary>
            [ParameterAttribute()]
            [ValidateNotNullAttribute]
            public string UserName { get; set; }

            /// <summary>
            /// Gets or sets a plain text password used to access the hypervisor
            /// </summary>
            [ParameterAttribute()]
            [ValidateNotNullAttribute]
            public string Password { get; set; }

            /// <summary>
            /// Gets or sets a secure password used to access the hypervisor
            /// </summary>
            [ParameterAttribute()]
            [ValidateNotNullAttribute]
            public SecureString SecurePassword { get; set; }

            /// <summary>
            /// Gets or sets a PSCredential object, which contains the local user name used to access the hypervisor
            /// </summary>
            [ParameterAttribute()]
            [ValidateNotNullAttribute]
            [CredentialAttribute]
            public PSCredential HypervisorCredential { get; set; }

            /// <summary>
            /// Gets or sets the maintenance mode flag
            /// </summary>
            [ParameterAttribute()]
            public bool? MaintenanceMode { get; set; }

            /// <summary>
            /// Gets or sets the optional hypervisor addresses
            /// </summary>
            [ParameterAttribute()]
            public string[] HypervisorAddress { get; set; }

            /// <summary>
            /// Gets or sets the optional custom connection properties
            /// </summary>
            [Parameter(Mandatory = false)]
            public string CustomProperties { get; set; }

            /// <summary>
            /// Gets or sets the optional hypervisor SSL Thumbprints
            /// </summary>
            [ParameterAttribute()]
            public string[] SSLThumbprint { get; set; }

            /// <summary>
            /// Gets or sets the optional zone Uid
            /// </summary>
            [ParameterAttribute()]
            public Guid? ZoneUid { get; set; }

            /// <summary>
            /// Gets or sets the IgnoreConnectionState flag
            /// </summary>
            [ParameterAttribute()]
            public SwitchParameter IgnoreConnectionState { get; set; }
        }

        /// <summary>
        /// Class to specify the runtime parameters used for hosting unit sdk cmdlets Set-Item calls
        /// </summary>
        private class SetHostingUnitItemCmdletParameters : LoggingAdminCmdletParameters
        {
            /// <summary>
            /// Gets or sets the network information
            /// </summary>
            [ParameterAttribute()]
            [ValidateNotNullAttribute]
            public string[] NetworkPath { get; set; }

            /// <summary>
            /// Gets or sets the VM Tagging property
            /// </summary>
            [ParameterAttribute()]
            public bool? VmTagging { get; set; }

            /// <summary>
            /// Gets or sets a value indicating whether to use local storage caching
            /// </summary>
            [ParameterAttribute()]
            public bool? UseLocalStorageCaching { get; set; }

            /// <summary>
            /// Gets or sets the optional custom connection properties
            /// </summary>
            [Parameter(Mandatory = false)]
            public string CustomProperties { get; set; }
        }

        #endregion
    }
}
