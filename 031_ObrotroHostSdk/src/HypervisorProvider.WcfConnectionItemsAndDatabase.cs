/*
 * Forwards hosting unit, hypervisor connection and hypervisor item calls from the provider's
 * WcfConnection to Proxy, converting names between their provider and service forms on the way.
 * Paths going out are passed through ProviderHelper.HclEscapeName. Hosting units coming back on
 * success go through HostingUnitServiceSdkHelper.EscapeHostingUnit, and hypervisor objects go
 * through PowershellEscapeHypervisorObject. Connection, delete and security group calls are
 * forwarded with their arguments unchanged. The database, service status, common query and
 * metadata members throw NotSupportedException instead of reaching Proxy.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Xaxd.Authentication;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Provider;
using System.Security;

namespace Obrotro.Host.Sdk
{
    public partial class HypervisorProvider : NavigationCmdletProvider, IVerboseWriter
    {
        private partial class WcfConnection : ISdkHostingUnitService
        {
            /// <summary>
            /// Escapes every path in the request, sends the escaped request to Proxy, and escapes
            /// the returned hosting unit for the provider when the call succeeds.
            /// </summary>
            public ReturnRecord NewHostingUnitParameterized(out HostingUnit hostingUnit, NewHostingUnitParameters parameters, Guid? loggingId)
            {
                // All reassignments below are made on the object returned by ShallowCopy, not on
                // parameters itself. Compare the SetHostingUnit*Parameterized methods, which write
                // the escaped paths back into the caller's object.
                var escapedParameters = parameters.ShallowCopy();
                escapedParameters.RootPath = ProviderHelper.HclEscapeName(escapedParameters.RootPath);
                // NetworkPaths has no null fallback here, so callers must set it. The path arrays
                // below treat null as empty, so the service receives an empty array rather than
                // null.
                escapedParameters.NetworkPaths = escapedParameters.NetworkPaths.Select(x => ProviderHelper.HclEscapeName(x)).ToArray();
                escapedParameters.StoragePaths = (escapedParameters.StoragePaths ?? Array.Empty<string>()).Select(x => ProviderHelper.HclEscapeName(x)).ToArray();
                escapedParameters.PvdStoragePaths = (escapedParameters.PvdStoragePaths ?? Array.Empty<string>()).Select(x => ProviderHelper.HclEscapeName(x)).ToArray();
                escapedParameters.GpuTypePaths = (escapedParameters.GpuTypePaths ?? Array.Empty<string>()).Select(x => ProviderHelper.HclEscapeName(x)).ToArray();
                escapedParameters.AvailabilityZonePaths = (escapedParameters.AvailabilityZonePaths ?? Array.Empty<string>()).Select(x => ProviderHelper.HclEscapeName(x)).ToArray();
                // Each AdditionalStorage entry and each of its Storage locations is rebuilt as a
                // new object, so the escaped StoragePath is written only to the copies. Only
                // StoragePath is escaped; Description, Name, StorageTypeUid, StorageId and
                // Superseded are copied as they are. StorageLocations on each entry must be
                // non-null, since it is enumerated without a fallback.
                escapedParameters.AdditionalStorage = (escapedParameters.AdditionalStorage ?? Array.Empty<AdditionalStorage>()).Select(x => new AdditionalStorage
                {
                    Description = x.Description,
                    Name = x.Name,
                    StorageTypeUid = x.StorageTypeUid,
                    StorageLocations = x.StorageLocations.Select(y => new Storage
                    {
                        StorageId = y.StorageId,
                        StoragePath = ProviderHelper.HclEscapeName(y.StoragePath),
                        Superseded = y.Superseded
                    }).ToArray()
                }).ToArray();
                // The out value comes directly from Proxy. It is handed back to the caller whether
                // or not the call succeeded.
                var result = Proxy.NewHostingUnitParameterized(out hostingUnit, escapedParameters, loggingId);
                // Converting back to the provider form happens only on success. The returned unit
                // is not checked for null here, unlike in the Get methods below.
                if (result.IsSuccess)
                {
                    HostingUnitServiceSdkHelper.EscapeHostingUnit(hostingUnit);
                }
                return result;
            }

            /// <summary>
            /// Forwarded unchanged: name, addresses, scope, metadata and the password array reach
            /// Proxy as passed, with no escaping.
            /// </summary>
            public ReturnRecord NewHypervisorConnection(out HypervisorConnection connection, string name, string userName, char[] password, ConnectionType connectionType, string[] addresses, string pluginId, bool commit, string[] scope, Dictionary<string, string> metadata, Guid? loggingId)
            {
                return Proxy.NewHypervisorConnection(out connection, name, userName, password, connectionType, addresses, pluginId, commit, scope, metadata, loggingId);
            }

            public ReturnRecord NewHypervisorExtendedConnection(out HypervisorConnection connection, string name, string userName, char[] password, string connectionType, string[] addresses, string pluginId, bool commit, string[] scope, Dictionary<string, string> metadata, Guid? loggingId)
            {
                return Proxy.NewHypervisorExtendedConnection(out connection, name, userName, password, connectionType, addresses, pluginId, commit, scope, metadata, loggingId);
            }

            public ReturnRecord NewHypervisorExtendedConnectionParameterized(out HypervisorConnection connection, NewHypervisorExtendedConnectionParameters parameters, Guid? loggingId)
            {
                return Proxy.NewHypervisorExtendedConnectionParameterized(out connection, parameters, loggingId);
            }

            /// <summary>
            /// Every Get method for a single hosting unit follows the same pattern. It forwards the
            /// lookup, then escapes the returned unit only when the call succeeded and a unit was
            /// actually returned. A successful lookup that yields null is passed back to the caller
            /// as null.
            /// </summary>
            public ReturnRecord GetHostingUnitByUid(out HostingUnit hostingUnit, Guid id)
            {
                // The id goes to Proxy as it is, because only names and paths are escaped in this
                // class.
                var result = Proxy.GetHostingUnitByUid(out hostingUnit, id);
                if (result.IsSuccess && hostingUnit != null)
                {
                    HostingUnitServiceSdkHelper.EscapeHostingUnit(hostingUnit);
                }
                return result;
            }

            public ReturnRecord GetHostingUnitExtendedByUid(out HostingUnit hostingUnit, Guid id)
            {
                var result = Proxy.GetHostingUnitExtendedByUid(out hostingUnit, id);
                if (result.IsSuccess && hostingUnit != null)
                {
                    HostingUnitServiceSdkHelper.EscapeHostingUnit(hostingUnit);
                }
                return result;
            }

            /// <summary>
            /// The name is forwarded without HclEscapeName. This differs from the create and set
            /// paths, where path strings are escaped before leaving the provider.
            /// </summary>
            public ReturnRecord GetHostingUnitByName(out HostingUnit hostingUnit, string name)
            {
                var result = Proxy.GetHostingUnitByName(out hostingUnit, name);
                if (result.IsSuccess && hostingUnit != null)
                {
                    HostingUnitServiceSdkHelper.EscapeHostingUnit(hostingUnit);
                }
                return result;
            }

            public ReturnRecord GetHostingUnitExtendedByName(out HostingUnit hostingUnit, string name)
            {
                var result = Proxy.GetHostingUnitExtendedByName(out hostingUnit, name);
                if (result.IsSuccess && hostingUnit != null)
                {
                    HostingUnitServiceSdkHelper.EscapeHostingUnit(hostingUnit);
                }
                return result;
            }

            /// <summary>
            /// Calls Proxy.GetAllHostingUnitsExtended, the same service call as
            /// GetAllHostingUnitsExtended below. The two methods therefore return the same data.
            /// </summary>
            public ReturnRecord GetAllHostingUnits(out HostingUnit[] hostingUnits)
            {
                // The result goes into a local first, is escaped element by element in place, and
                // is then assigned to the out parameter. On failure the caller still receives
                // whatever array Proxy produced, left unescaped.
                var result = Proxy.GetAllHostingUnitsExtended(out var hostingUnits1);
                if (result.IsSuccess && hostingUnits1 != null)
                {
                    // Each element is escaped individually. An array of three units leads to three
                    // EscapeHostingUnit calls, one per element.
                    foreach (var item in hostingUnits1)
                    {
                        HostingUnitServiceSdkHelper.EscapeHostingUnit(item);
                    }
                }
                hostingUnits = hostingUnits1;
                return result;
            }

            public ReturnRecord GetAllHostingUnitsExtended(out HostingUnit[] hostingUnits)
            {
                var result = Proxy.GetAllHostingUnitsExtended(out var hostingUnits1);
                if (result.IsSuccess && hostingUnits1 != null)
                {
                    foreach (var item in hostingUnits1)
                    {
                        HostingUnitServiceSdkHelper.EscapeHostingUnit(item);
                    }
                }
                hostingUnits = hostingUnits1;
                return result;
            }

            /// <summary>
            /// Calls the extended by-uid proxy method, so it behaves exactly like
            /// GetHypervisorExtendedConnectionByUid. The by-name pair below, in contrast, calls two
            /// different proxy methods.
            /// </summary>
            public ReturnRecord GetHypervisorConnectionByUid(out HypervisorConnection connection, Guid id)
            {
                return Proxy.GetHypervisorExtendedConnectionByUid(out connection, id);
            }

            public ReturnRecord GetHypervisorExtendedConnectionByUid(out HypervisorConnection connection, Guid id)
            {
                return Proxy.GetHypervisorExtendedConnectionByUid(out connection, id);
            }

            public ReturnRecord GetHypervisorConnectionByName(out HypervisorConnection connection, string name)
            {
                return Proxy.GetHypervisorConnectionByName(out connection, name);
            }

            public ReturnRecord GetHypervisorExtendedConnectionByName(out HypervisorConnection connection, string name)
            {
                return Proxy.GetHypervisorExtendedConnectionByName(out connection, name);
            }

            /// <summary>
            /// The path is escaped with HclEscapeName using the second argument true, the same form
            /// used by the other item lookups. Returned objects are converted with
            /// PowershellEscapeHypervisorObject rather than EscapeHostingUnit.
            /// </summary>
            public ReturnRecord GetHypervisorItem(out HypervisorObject hypervisorObject, string path, HypervisorConnection connection, char[] password)
            {
                var result = Proxy.GetHypervisorItem(out var hypervisorObject1, ProviderHelper.HclEscapeName(path, true), connection, password);
                if (result.IsSuccess && hypervisorObject1 != null)
                {
                    // This runs only when the call succeeded and an object was returned. A null
                    // result is passed through unchanged.
                    HostingUnitServiceSdkHelper.PowershellEscapeHypervisorObject(hypervisorObject1);
                }
                hypervisorObject = hypervisorObject1;
                return result;
            }

            /// <summary>
            /// Both path and rootPath are escaped before the call. Each returned child object is
            /// converted for the provider, provided the call succeeded and the array is non-null.
            /// </summary>
            public ReturnRecord GetHypervisorItemContents(out HypervisorObject[] hypervisorObjects, string path, string rootPath, HypervisorConnection connection, char[] password, bool force)
            {
                var result = Proxy.GetHypervisorItemContents(out var hypervisorObjects1, ProviderHelper.HclEscapeName(path, true), ProviderHelper.HclEscapeName(rootPath, true), connection, password, force);
                if (result.IsSuccess && hypervisorObjects1 != null)
                {
                    foreach (var item in hypervisorObjects1)
                    {
                        HostingUnitServiceSdkHelper.PowershellEscapeHypervisorObject(item);
                    }
                }
                hypervisorObjects = hypervisorObjects1;
                return result;
            }

            /// <summary>
            /// Only path and rootPath are escaped. The filter values resourceType, containsName,
            /// tags, id, additionalDataFilter and amiId, along with continuationToken, are
            /// forwarded exactly as given. Paging values maxRecords, skip and forwardDirection pass
            /// straight through to Proxy.
            /// </summary>
            public ReturnRecord GetHypervisorFilteredItems(out HypervisorObject[] hypervisorObjects, string path, string rootPath, HypervisorConnection connection, char[] password, string resourceType, string continuationToken, int maxRecords, int skip, string containsName, bool forwardDirection, string tags, string id, string additionalDataFilter, string amiId, bool warn, bool force)
            {
                var result = Proxy.GetHypervisorFilteredItems(out var hypervisorObjects1, ProviderHelper.HclEscapeName(path, true), ProviderHelper.HclEscapeName(rootPath, true), connection, password, resourceType, continuationToken, maxRecords, skip, containsName, forwardDirection, tags, id, additionalDataFilter, amiId, warn, force);
                if (result.IsSuccess && hypervisorObjects1 != null)
                {
                    foreach (var item in hypervisorObjects1)
                    {
                        // Each filtered result gets the same PowershellEscapeHypervisorObject
                        // conversion as in GetHypervisorItemContents.
                        HostingUnitServiceSdkHelper.PowershellEscapeHypervisorObject(item);
                    }
                }
                hypervisorObjects = hypervisorObjects1;
                return result;
            }

            /// <summary>
            /// The delete, security group removal and connection rename methods below are straight
            /// forwards to Proxy. They have no escaping in either direction.
            /// </summary>
            public ReturnRecord DeleteHypervisorConnectionById(Guid id, Guid? loggingId)
            {
                return Proxy.DeleteHypervisorConnectionById(id, loggingId);
            }

            public ReturnRecord DeleteHypervisorConnectionByName(string name, Guid? loggingId)
            {
                return Proxy.DeleteHypervisorConnectionByName(name, loggingId);
            }

            public ReturnRecord DeleteHostingUnitById(Guid id, Guid? loggingId)
            {
                return Proxy.DeleteHostingUnitById(id, loggingId);
            }

            public ReturnRecord DeleteHostingUnitByName(string name, Guid? loggingId)
            {
                return Proxy.DeleteHostingUnitByName(name, loggingId);
            }

            public ReturnRecord RemoveSecurityGroup(HypervisorConnection hypervisorConnection, string groupId, Guid? loggingId)
            {
                return Proxy.RemoveSecurityGroup(hypervisorConnection, groupId, loggingId);
            }

            /// <summary>
            /// The new name is sent as given and is not escaped. The returned unit is escaped only
            /// when the rename succeeds.
            /// </summary>
            public ReturnRecord RenameHostingUnitById(out HostingUnit hostingUnit, Guid id, string newName, Guid? loggingId)
            {
                var result = Proxy.RenameHostingUnitById(out hostingUnit, id, newName, loggingId);
                if (result.IsSuccess)
                {
                    HostingUnitServiceSdkHelper.EscapeHostingUnit(hostingUnit);
                }
                return result;
            }

            public ReturnRecord RenameHostingUnitByName(out HostingUnit hostingUnit, string name, string newName, Guid? loggingId)
            {
                var result = Proxy.RenameHostingUnitByName(out hostingUnit, name, newName, loggingId);
                if (result.IsSuccess)
                {
                    HostingUnitServiceSdkHelper.EscapeHostingUnit(hostingUnit);
                }
                return result;
            }

            public ReturnRecord RenameHypervisorConnectionById(out HypervisorConnection hypervisorConnection, Guid id, string newName, Guid? loggingId)
            {
                return Proxy.RenameHypervisorConnectionById(out hypervisorConnection, id, newName, loggingId);
            }

            public ReturnRecord RenameHypervisorConnectionByName(out HypervisorConnection hypervisorConnection, string name, string newName, Guid? loggingId)
            {
                return Proxy.RenameHypervisorConnectionByName(out hypervisorConnection, name, newName, loggingId);
            }

            /// <summary>
            /// Returns the proxy's record directly. No hosting unit object comes back, so there is
            /// nothing to escape.
            /// </summary>
            public ReturnRecord CheckHostingUnitHypervisorConnectionIsAvailable(string hostingUnitName, Guid hostingUnitId)
            {
                return Proxy.CheckHostingUnitHypervisorConnectionIsAvailable(hostingUnitName, hostingUnitId);
            }

            public ReturnRecord SetVirtualHypervisorConnection(HypervisorConnection connection, char[] password)
            {
                return Proxy.SetVirtualHypervisorConnection(connection, password);
            }


            /// <summary>
            /// A null networkPaths becomes an empty array before the paths are escaped. The service
            /// therefore never receives null, and isNetworkPathSpecified is forwarded on its own
            /// alongside it. For example, null with isNetworkPathSpecified false sends an empty
            /// array and false.
            /// </summary>
            public ReturnRecord SetHostingUnitById(out HostingUnit hostingUnit, Guid id, bool isNetworkPathSpecified, string[] networkPaths, bool isVmTaggingEnabledSpecified, bool vmTaggingEnabled, bool isUseLocalStorageCachingSpecified, bool useLocalStorageCaching, Guid? loggingId)
            {
                var result = Proxy.SetHostingUnitById(out hostingUnit, id, isNetworkPathSpecified, (networkPaths ?? Array.Empty<string>()).Select(x => ProviderHelper.HclEscapeName(x)).ToArray(), isVmTaggingEnabledSpecified, vmTaggingEnabled, isUseLocalStorageCachingSpecified, useLocalStorageCaching, loggingId);
                if (result.IsSuccess)
                {
                    HostingUnitServiceSdkHelper.EscapeHostingUnit(hostingUnit);
                }
                return result;
            }

            public ReturnRecord SetHostingUnitByIdParameterized(out HostingUnit hostingUnit, Guid id, SetHostingUnitParameters parameters, Guid? loggingId)
            {
                // The escaping writes back into the caller's parameters object, so after the call
                // its NetworkPaths hold the escaped names. Paths are escaped only when
                // IsNetworkPathsSpecified is true, and in that case NetworkPaths must be non-null.
                if (parameters.IsNetworkPathsSpecified)
                {
                    parameters.NetworkPaths = parameters.NetworkPaths.Select(x => ProviderHelper.HclEscapeName(x)).ToArray();
                }
                var result = Proxy.SetHostingUnitByIdParameterized(out hostingUnit, id, parameters, loggingId);
                if (result.IsSuccess)
                {
                    // The returned unit is escaped on success, the same way as in
                    // SetHostingUnitById.
                    HostingUnitServiceSdkHelper.EscapeHostingUnit(hostingUnit);
                }
                return result;
            }

            /// <summary>
            /// Same as SetHostingUnitById, except the unit is identified by name. That name is
            /// forwarded unescaped, while the network paths are escaped after a null is turned into
            /// an empty array.
            /// </summary>
            public ReturnRecord SetHostingUnitByName(out HostingUnit hostingUnit, string name, bool isNetworkPathSpecified, string[] networkPaths, bool isVmTaggingEnabledSpecified, bool vmTaggingEnabled, bool isUseLocalStorageCachingSpecified, bool useLocalStorageCaching, Guid? loggingId)
            {
                var result = Proxy.SetHostingUnitByName(out hostingUnit, name, isNetworkPathSpecified, (networkPaths ?? Array.Empty<string>()).Select(x => ProviderHelper.HclEscapeName(x)).ToArray(), isVmTaggingEnabledSpecified, vmTaggingEnabled, isUseLocalStorageCachingSpecified, useLocalStorageCaching, loggingId);
                if (result.IsSuccess)
                {
                    HostingUnitServiceSdkHelper.EscapeHostingUnit(hostingUnit);
                }
                return result;
            }

            public ReturnRecord SetHostingUnitByNameParameterized(out HostingUnit hostingUnit, string name, SetHostingUnitParameters parameters, Guid? loggingId)
            {
                // As in SetHostingUnitByIdParameterized, the caller's parameters object is
                // modified in place, and only when IsNetworkPathsSpecified is true.
                if (parameters.IsNetworkPathsSpecified)
                {
                    parameters.NetworkPaths = parameters.NetworkPaths.Select(x => ProviderHelper.HclEscapeName(x)).ToArray();
                }
                var result = Proxy.SetHostingUnitByNameParameterized(out hostingUnit, name, parameters, loggingId);
                if (result.IsSuccess)
                {
                    HostingUnitServiceSdkHelper.EscapeHostingUnit(hostingUnit);
                }
                return result;
            }

            /// <summary>
            /// Each value is paired with an is*Specified flag, and all of them are forwarded
            /// together unchanged. The password array, addresses and thumbprints reach Proxy
            /// exactly as passed.
            /// </summary>
            public ReturnRecord SetHypervisorConnectionById(out HypervisorConnection hypervisorConnection, Guid id, bool isUserNameSpecified, string userName, bool isPasswordSpecified, char[] password, bool isHypervisorAddressSpecified, string[] hypervisorAddress, bool isSslThumbprintsSpecified, string[] sslThumbprints, bool isMaintenanceModeSpecified, bool maintenanceMode, Guid? loggingId)
            {
                return Proxy.SetHypervisorConnectionById(out hypervisorConnection, id, isUserNameSpecified, userName, isPasswordSpecified, password, isHypervisorAddressSpecified, hypervisorAddress, isSslThumbprintsSpecified, sslThumbprints, isMaintenanceModeSpecified, maintenanceMode, loggingId);
            }

            public ReturnRecord SetHypervisorConnectionByIdParameterized(out HypervisorConnection hypervisorConnection, Guid id, SetHypervisorConnectionParameters parameters, Guid? loggingId)
            {
                return Proxy.SetHypervisorConnectionByIdParameterized(out hypervisorConnection, id, parameters, loggingId);
            }

            public ReturnRecord SetHypervisorConnectionByName(out HypervisorConnection hypervisorConnection, string name, bool isUserNameSpecified, string userName, bool isPasswordSpecified, char[] password, bool isHypervisorAddressSpecified, string[] hypervisorAddress, bool isSslThumbprintsSpecified, string[] sslThumbprints, bool isMaintenanceModeSpecified, bool maintenanceMode, Guid? loggingId)
            {
                return Proxy.SetHypervisorConnectionByName(out hypervisorConnection, name, isUserNameSpecified, userName, isPasswordSpecified, password, isHypervisorAddressSpecified, hypervisorAddress, isSslThumbprintsSpecified, sslThumbprints, isMaintenanceModeSpecified, maintenanceMode, loggingId);
            }

            public ReturnRecord SetHypervisorConnectionByNameParameterized(out HypervisorConnection hypervisorConnection, string name, SetHypervisorConnectionParameters parameters, Guid? loggingId)
            {
                return Proxy.SetHypervisorConnectionByNameParameterized(out hypervisorConnection, name, parameters, loggingId);
            }

            /// <summary>
            /// Forwarded unchanged. The returned security group object is not escaped.
            /// </summary>
            public ReturnRecord NewSecurityGroup(out HypervisorSecurityGroupObject securityGroup, HypervisorConnection hypervisorConnection, string name, string description, string vpcId, Guid? loggingId)
            {
                return Proxy.NewSecurityGroup(out securityGroup, hypervisorConnection, name, description, vpcId, loggingId);
            }

            /// <summary>
            /// This operation throws NotSupportedException before doing anything. Callers get an
            /// exception rather than a failed ReturnRecord, and the out parameter is never
            /// assigned.
            /// </summary>
            public ReturnRecord RemoveNetworkForHostingUnitName(out HostingUnit hostingUnit, string hostingUnitName, string networkPath, bool isConnection, Guid? loggingId)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Every database schema, version, credential and connection member from here through
            /// TestDBConnection throws NotSupportedException without calling Proxy. Code that tests
            /// IsSuccess on these calls will get an exception instead.
            /// </summary>
            public ReturnRecord GetDBVersionChangeScript(out string script, out bool needsExclusive, out bool canUndo, string databaseName, Version targetVersion, string dataStore, bool isAzureDatabase)
            {
                throw new NotSupportedException();
            }

            public ReturnRecord GetPossibleDBVersions(out Version[] versions, bool includeCurrent, bool includeUpgrades, bool includeDowngrades, bool includeUnreachable, string dataStore)
            {
                throw new NotSupportedException();
            }

            public ReturnRecord GetSchemas(out string schema, string databaseName, string serviceGroupName, string scriptType, bool localDatabase, string sid, string dataStore)
            {
                throw new NotSupportedException();
            }

            public ReturnRecord GetDBSchemaUsingConfiguration(out string schema, SchemaConfiguration schemaConfiguration)
            {
                throw new NotSupportedException();
            }

            public ReturnRecord SetDBCredentials(string login, byte[] password, string dataStore, Guid? loggingId)
            {
                throw new NotSupportedException();
            }

            public ReturnRecord GetDBConnection(out string connectionString, string dataStore)
            {
                throw new NotSupportedException();
            }

            public ReturnRecord SetDBConnection(out ServiceStatus status, out Dictionary<string, string> errorData, string connectionString, string dataStore, bool force, Guid? loggingId)
            {
                throw new NotSupportedException();
            }

            public ReturnRecord TestDBConnection(out ServiceStatus status, out Dictionary<string, string> extraData, string connectionString, string dataStore, bool returnExtraDatabaseData, string login, byte[] password)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Like the database members, CommonGet throws rather than forwarding. The count and
            /// record out values are never produced.
            /// </summary>
            public ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Throws NotSupportedException. No service status or error data is returned through
            /// the out parameters.
            /// </summary>
            public ReturnRecord GetServiceStatus(out ServiceStatus status, out Dictionary<string, string> errorData)
            {
                throw new NotSupportedException();
            }


            /// <summary>
            /// The metadata set and remove operations also throw NotSupportedException. No object
            /// ids or properties are sent to Proxy.
            /// </summary>
            public ReturnRecord SetServiceMetadata(out Dictionary<string, string> results, Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId)
            {
                throw new NotSupportedException();
            }

            public ReturnRecord RemoveServiceMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties, Guid? loggingId)
            {
                throw new NotSupportedException();
            }
        }
    }
}
