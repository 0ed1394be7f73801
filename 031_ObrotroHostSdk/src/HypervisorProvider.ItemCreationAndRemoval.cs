/*
 * Creates and removes items for a PowerShell navigation provider over a hypervisor drive: hosting
 * units, hypervisor connections and security groups are built from the current cmdlet's dynamic
 * parameters, and connections, hosting units or inventory objects are removed by path. The
 * creation methods read the typed DynamicParameters and log them through VerboseWriter. They then
 * expand provider paths to full paths, convert those to hypervisor-form paths, and call a
 * WcfConnection, choosing a parameterized service call when the service reports the matching
 * capability string. Connections created without Persist are kept in the drive's session cache,
 * and a name found in that cache blocks both a new connection of that name and a hosting unit
 * built on it. RemoveItemDynamicParameters sets a Removing flag that HasChildItems consumes, and
 * RemoveItem dispatches on how many path elements remain after the drive is stripped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Provider;
using System.Security;
using System.Text;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Host.Sdk.Cmdlets;
using Obrotro.Xaxd.Utils.Strings;

namespace Obrotro.Host.Sdk
{
    public partial class HypervisorProvider : NavigationCmdletProvider, IVerboseWriter
    {
        /// <summary>
        /// Creates a hosting unit called name and, when the service returns one, sets its FullPath
        /// to the caller's provider path. The order is: fetch service capabilities, validate
        /// parameters against them, reject a connection held only in the session cache, confirm the
        /// connection is available, convert every path to hypervisor form, gather additional
        /// storage from a job group, and then pick one of three creation calls. Early failures
        /// return their record with hostingUnit null.
        /// </summary>
        private ReturnRecord CreateHostingUnit(string name, string path, out HostingUnit hostingUnit)
        {
            WcfConnection connection = new WcfConnection(this);
            // Capabilities are fetched first because both validation and the choice of creation
            // call further down depend on them; if this query fails, its record is returned with
            // hostingUnit null.
            ReturnRecord returnRecord = connection.GetServiceAddedCapability(out string[] capability);
            if (returnRecord.Matches(ReturnCode.Success))
            {
                NewHostingUnitItemCmdletParameters newHostingUnitParameters = DynamicParameters as NewHostingUnitItemCmdletParameters;
                returnRecord = ValidateNewHostingUnitParameters(newHostingUnitParameters, capability);
                // A failed validation is returned unchanged with hostingUnit null, before anything
                // is logged or sent to the service.
                if (!returnRecord.Matches(HostStatus.Success))
                {
                    hostingUnit = null;
                    return returnRecord;
                }

                // Missing parameters at this point are treated as a programming error: they are
                // traced and thrown as InvalidOperationException rather than returned as a
                // ReturnRecord.
                if (newHostingUnitParameters == null)
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceErr("Must create a hosting unit with NewHostingUnitItemCmdletParameters");
                    throw new InvalidOperationException("Must create a hosting unit with NewHostingUnitItemCmdletParameters");
                }

                VerboseWriter("Creating a HostingUnit.");
                VerboseWriter("The hostingUnit parameters ");
                VerboseWriter("The connectionName is {0}", newHostingUnitParameters.HypervisorConnectionName);
                VerboseWriter("The connectionUid is {0}", newHostingUnitParameters.HypervisorConnectionUid);
                VerboseWriter("The root path is {0}", newHostingUnitParameters.RootPath);
                // Storage and availability zone paths are logged only when the array is non-null
                // and non-empty; pvd storage paths are logged whenever the array is non-null.
                if (newHostingUnitParameters.StoragePath != null && newHostingUnitParameters.StoragePath.Length > 0)
                {
                    VerboseWriter("The storage paths are: ");
                    Array.ForEach(newHostingUnitParameters.StoragePath, x => VerboseWriter("\t{0}", x));
                }

                if (newHostingUnitParameters.AvailabilityZonePath != null && newHostingUnitParameters.AvailabilityZonePath.Length > 0)
                {
                    VerboseWriter("The availability zone paths are: ");
                    Array.ForEach(newHostingUnitParameters.AvailabilityZonePath, x => VerboseWriter("\t{0}", x));
                }
                VerboseWriter("The network paths are: ");
                Array.ForEach(newHostingUnitParameters.NetworkPath, x => VerboseWriter("\t{0}", x));
                VerboseWriter("The no vm tagging is {0}", newHostingUnitParameters.NoVmTagging);
                VerboseWriter("The use local storage caching is {0}", newHostingUnitParameters.UseLocalStorageCaching);
                if (newHostingUnitParameters.PersonalvDiskStoragePath != null)
                {
                    VerboseWriter("The pvd storage paths are: ");
                    Array.ForEach(newHostingUnitParameters.PersonalvDiskStoragePath, x => VerboseWriter("\t{0}", x));
                }


                string rootPath = newHostingUnitParameters.RootPath;
                // Null optional path arrays become empty arrays, so the expansion and conversion
                // steps below simply run zero times for them.
                string[] storagePath = newHostingUnitParameters.StoragePath ?? Array.Empty<string>();
                string[] pvdStoragePath = newHostingUnitParameters.PersonalvDiskStoragePath ?? Array.Empty<string>();
                string[] networkPath = newHostingUnitParameters.NetworkPath;
                string[] gpuGroupPath = newHostingUnitParameters.GpuTypePath ?? Array.Empty<string>();
                string[] availabilityZonePath = newHostingUnitParameters.AvailabilityZonePath ?? Array.Empty<string>();
                string hypervisorConnectionName = newHostingUnitParameters.HypervisorConnectionName;
                Guid connectionGuid = newHostingUnitParameters.HypervisorConnectionUid;

                // A null or empty root path falls back to the drive's current location.
                if (string.IsNullOrEmpty(rootPath))
                {
                    rootPath = PSDriveInfo.CurrentLocation;
                }

                // A cache hit on either the connection object or its stored password means the
                // connection lives only in this session, such as one CreateHypervisorConnection
                // caches when Persist is false. A hosting unit must be built on a persisted
                // connection, so this returns HypervisorConnectionForHostingUnitIsVirtual.
                if (SessionState != null)
                {
                    HypervisorDriveInfo hyperDriveInfo = HypervisorDriveInfo;
                    if (hyperDriveInfo != null)
                    {
                        (HypervisorConnection hypervisorConnection, SecureString securePassword) = hyperDriveInfo.GetHypervisorConnectionByName(newHostingUnitParameters.HypervisorConnectionName);
                        if (hypervisorConnection != null || securePassword != null)
                        {
                            VerboseWriter("Supplied connection is virtual, must use a persistent connection.");
                            hostingUnit = null;
                            return ReturnRecord.CreateRecord(HostStatus.HypervisorConnectionForHostingUnitIsVirtual);
                        }
                    }
                }

                VerboseWriter("Checking connection is available");
                // An unavailable connection is written as an error and then raised as terminating,
                // so in that case execution never reaches the service calls below.
                returnRecord = connection.CheckHypervisorConnectionIsAvailable(hypervisorConnectionName, connectionGuid);
                if (!returnRecord.Matches(ReturnCode.Success))
                {
                    ErrorRecord errorRecord = CreateErrorRecordForReturnRecord(returnRecord);
                    WriteError(errorRecord);
                    ThrowTerminatingError(errorRecord);
                }
                // Relative or drive-relative paths are expanded through the session's path
                // intrinsics before conversion; without a SessionState the strings go to
                // conversion unchanged.
                if (SessionState != null)
                {
                    SessionState ss = SessionState;
                    PathIntrinsics pathIntrinsics = ss.Path;
                    rootPath = GetFullPath(rootPath, pathIntrinsics);
                    storagePath = storagePath.Select(x => GetFullPath(x, pathIntrinsics)).ToArray();
                    pvdStoragePath = pvdStoragePath.Select(x => GetFullPath(x, pathIntrinsics)).ToArray();
                    networkPath = networkPath.Select(x => GetFullPath(x, pathIntrinsics)).ToArray();
                    gpuGroupPath = gpuGroupPath.Select(x => GetFullPath(x, pathIntrinsics)).ToArray();
                    availabilityZonePath = availabilityZonePath.Select(x => GetFullPath(x, pathIntrinsics)).ToArray();
                }
                // Each full path is passed to ExtractHypervisorPath together with the drive
                // prefix, and the results are the path forms sent to the service.
                string hypervisorPathForm = HostingUnitServiceSdkHelper.ExtractHypervisorPath(rootPath, "XDHyp:\\");
                string[] hypervisorStoragePaths = new string[storagePath.Length];
                // The pvd array starts as a copy of the input and is then overwritten element by
                // element, which gives the same outcome as the fresh arrays used for the other
                // path kinds.
                string[] hypervisorPvdStoragePaths = pvdStoragePath.ToArray();
                string[] hypervisorNetworkPaths = new string[networkPath.Length];
                string[] hypervisorAvailabilityZonePaths = new string[availabilityZonePath.Length];
                string[] hypervisorGpuGroupPaths = new string[gpuGroupPath.Length];

                for (int i = 0; i < storagePath.Length; i++)
                {
                    hypervisorStoragePaths[i] = HostingUnitServiceSdkHelper.ExtractHypervisorPath(storagePath[i], "XDHyp:\\");
                    VerboseWriter("The storagePath is {0}", hypervisorStoragePaths[i]);
                }

                for (int i = 0; i < pvdStoragePath.Length; i++)
                {
                    hypervisorPvdStoragePaths[i] = HostingUnitServiceSdkHelper.ExtractHypervisorPath(pvdStoragePath[i], "XDHyp:\\");
                    VerboseWriter("The pvd storagePath is {0}", hypervisorPvdStoragePaths[i]);
                }

                for (int i = 0; i < networkPath.Length; i++)
                {
                    hypervisorNetworkPaths[i] = HostingUnitServiceSdkHelper.ExtractHypervisorPath(networkPath[i], "XDHyp:\\");
                    VerboseWriter("The networkPath is {0}", hypervisorNetworkPaths[i]);
                }

                for (int i = 0; i < gpuGroupPath.Length; i++)
                {
                    hypervisorGpuGroupPaths[i] = HostingUnitServiceSdkHelper.ExtractHypervisorPath(gpuGroupPath[i], "XDHyp:\\");
                    VerboseWriter("The gpuGroupPath is {0}", hypervisorGpuGroupPaths[i]);
                }

                for (int i = 0; i < availabilityZonePath.Length; i++)
                {
                    hypervisorAvailabilityZonePaths[i] = HostingUnitServiceSdkHelper.ExtractHypervisorPath(availabilityZonePath[i], "XDHyp:\\");
                    VerboseWriter("The availabilityZonePath is {0}", hypervisorAvailabilityZonePaths[i]);
                }
                VerboseWriter("The root path is {0}", hypervisorPathForm);
                AdditionalStorage[] additionalStorage;
                // Additional storage comes from storage definitions recorded earlier in session
                // state under the JobGroup id. A Guid.Empty job group, missing job info or a
                // missing SessionState all give an empty array instead.
                if (!newHostingUnitParameters.JobGroup.Equals(Guid.Empty))
                {
                    NewStorageJobInfo createdStorageDefinitions = ProviderJobHelper.GetStorageJobInfo(newHostingUnitParameters.JobGroup, SessionState);
                    if ((createdStorageDefinitions != null) && (SessionState != null))
                    {
                        SessionState ss = SessionState;
                        PathIntrinsics pathIntrinsics = ss.Path;
                        List<AdditionalStorage> hypAdditionalStorage = new List<AdditionalStorage>();
                        foreach (string storageName in createdStorageDefinitions.StorageDefinitions.Keys)
                        {
                            NewStorageInfo definition = createdStorageDefinitions.StorageDefinitions[storageName];
                            Storage[] storageLocations = new Storage[definition.StoragePath.Length];
                            for (int i = 0; i < storageLocations.Length; i++)
                            {
                                // Each additional storage location goes through the same full-path
                                // and then hypervisor-path conversion as the main storage paths.
                                string hypervisorPath = HostingUnitServiceSdkHelper.ExtractHypervisorPath(GetFullPath(definition.StoragePath[i], pathIntrinsics), "XDHyp:\\");
                                storageLocations[i] = new Storage {StoragePath = hypervisorPath};
                            }
                            hypAdditionalStorage.Add(new AdditionalStorage {Name = storageName, Description = definition.Description, StorageLocations = storageLocations});
                        }
                        additionalStorage = hypAdditionalStorage.ToArray();
                        // The job info is removed from session state only after all of its
                        // definitions have been copied into additionalStorage.
                        ProviderJobHelper.RemoveStorageJobInfo(newHostingUnitParameters.JobGroup, SessionState);
                    }
                    else
                    {
                        additionalStorage = Array.Empty<AdditionalStorage>();
                    }
                }
                else
                {
                    additionalStorage = Array.Empty<AdditionalStorage>();
                }

                // Only the parameterized call carries GPU type paths, availability zone paths,
                // additional storage and custom properties; the two fallback calls leave them out.
                // In the fallback, a non-empty connection name takes priority over the connection
                // Guid.
                if (capability.Contains("ParameterizedNewHostingUnit"))
                {
                    // VmTaggingEnabled is the inverse of the NoVmTagging switch. For example, a
                    // NoVmTagging switch that is present gives VmTaggingEnabled = false.
                    returnRecord=  connection.NewHostingUnitParameterized(out hostingUnit, new NewHostingUnitParameters()
                    {
                        Name = name,
                        ConnectionId = connectionGuid,
                        ConnectionName = hypervisorConnectionName,
                        RootPath = hypervisorPathForm,
                        NetworkPaths = hypervisorNetworkPaths,
                        VmTaggingEnabled = !(bool) newHostingUnitParameters.NoVmTagging,
                        UseLocalStorageCaching = (bool) newHostingUnitParameters.UseLocalStorageCaching,
                        StoragePaths = hypervisorStoragePaths,
                        PvdStoragePaths = hypervisorPvdStoragePaths,
                        GpuTypePaths = hypervisorGpuGroupPaths,
                        AvailabilityZonePaths = hypervisorAvailabilityZonePaths,
                        AdditionalStorage = additionalStorage,
                        CustomProperties = newHostingUnitParameters.CustomProperties
                    }, newHostingUnitParameters.LoggingId);
                }
                else if (!string.IsNullOrEmpty(hypervisorConnectionName))
                {
                    returnRecord = connection.NewHostingUnitForConnectionName(out hostingUnit, name, hypervisorConnectionName, hypervisorPathForm, hypervisorNetworkPaths, !(bool) newHostingUnitParameters.NoVmTagging, (bool) newHostingUnitParameters.UseLocalStorageCaching, hypervisorStoragePaths, hypervisorPvdStoragePaths,  newHostingUnitParameters.LoggingId);
                }
                else
                {
                    returnRecord = connection.NewHostingUnitForConnectionId(out hostingUnit, name, connectionGuid, hypervisorPathForm, hypervisorNetworkPaths, !(bool) newHostingUnitParameters.NoVmTagging, (bool) newHostingUnitParameters.UseLocalStorageCaching, hypervisorStoragePaths, hypervisorPvdStoragePaths, newHostingUnitParameters.LoggingId);
                }
                // The hosting unit's FullPath is then set to the caller's provider path only when
                // the service returned an object.
                PrefixPathWithProviderConnectionLocation(hostingUnit);

                if (hostingUnit != null)
                {
                    hostingUnit.FullPath = path;
                }
            }
            else
            {
                hostingUnit = null;
            }
            return returnRecord;
        }

        /// <summary>
        /// Creates a hypervisor connection called name at path. It validates parameters, rejects a
        /// name already in the session cache, builds the credentials, and calls the service, using
        /// the parameterized call when that capability is advertised. When Persist is false and the
        /// result counts as created, the connection and its password are stored in the drive's
        /// session cache and Success is returned.
        /// </summary>
        private ReturnRecord CreateHypervisorConnection(string name, string path, out HypervisorConnection hypervisorConnection)
        {
            ReturnRecord returnRecord = ValidateNewConnectionParameters();
            if (!returnRecord.Matches(HostStatus.Success))
            {
                hypervisorConnection = null;
                return returnRecord;
            }
            NewConnectionItemCmdletParameters connectionParameters = DynamicParameters as NewConnectionItemCmdletParameters;

            // Metadata keys and values are converted with ToString into a string dictionary;
            // absent metadata becomes an empty dictionary, so both service calls receive a
            // dictionary.
            Dictionary<string, string> metaData = connectionParameters.Metadata != null
                ? connectionParameters.Metadata.Keys.Cast<object>().ToDictionary(x => x.ToString(), x => connectionParameters.Metadata[x].ToString())
                : new Dictionary<string, string>();

            // Whitespace is trimmed from each address, so " host1 " becomes "host1"; the trimmed
            // list is both logged and sent.
            string[] addresses = connectionParameters.HypervisorAddress.Select(address => address.Trim()).ToArray();

            VerboseWriter("Creating a HypervisorConnection.");
            VerboseWriter("The hypervisorConnection parameters ");
            VerboseWriter("The address is {0}", string.Join(",", addresses));
            VerboseWriter("The plugin id is {0}", connectionParameters.PluginId);
            VerboseWriter("The Persist flag is {0}", connectionParameters.Persist);
            VerboseWriter("The Scope is {0}", connectionParameters.Scope != null ? string.Join(",", connectionParameters.Scope) : "not set");
            VerboseWriter("The hyp connection type is {0}", connectionParameters.ConnectionType);
            VerboseWriter("The custom properties is {0}", connectionParameters.CustomProperties);
            VerboseWriter("The SSL thumbprints are {0}", connectionParameters.SSLThumbprint != null ? string.Join(",", connectionParameters.SSLThumbprint) : "not set");
            VerboseWriter("The connection zone uid is {0}", (connectionParameters.ZoneUid)?.ToString() ?? string.Empty);
            VerboseWriter("The metadata is {0}", connectionParameters.Metadata != null ? string.Join(",", metaData.Select(entry => entry.Key + "->" + entry.Value).ToArray()) : "not set");
            // Only the session cache is checked for a name clash here. A hit on either the cached
            // object or its password returns HypervisorConnectionDuplicateObjectExists.
            if (SessionState != null)
            {
                HypervisorDriveInfo hyperDriveInfo = HypervisorDriveInfo;
                if (hyperDriveInfo != null)
                {
                    (HypervisorConnection hypervisorConnectionTemp, SecureString securePassword) = hyperDriveInfo.GetHypervisorConnectionByName(name);
                    if (hypervisorConnectionTemp != null || securePassword != null)
                    {
                        VerboseWriter("Connection with the same name already exists.");
                        hypervisorConnection = null;
                        return ReturnRecord.CreateRecord(HostStatus.HypervisorConnectionDuplicateObjectExists);
                    }
                }
            }

            string username;
            SecureString securePassword2;
            // A supplied credential takes precedence over the separate UserName and password
            // parameters. A leading backslash is dropped from its user name, so "\admin" becomes
            // "admin".
            if (connectionParameters.HypervisorCredential != null)
            {
                username = connectionParameters.HypervisorCredential.UserName;
                if (username.StartsWith("\\", StringComparison.OrdinalIgnoreCase))
                {
                    username = username.Remove(0, 1);
                }
                securePassword2 = connectionParameters.HypervisorCredential.Password;
            }
            else
            {
                username = connectionParameters.UserName;
                // A non-empty SecurePassword is used as it is; otherwise the plain Password string
                // is copied character by character into a new SecureString.
                if (connectionParameters.SecurePassword != null && connectionParameters.SecurePassword.Length > 0)
                {
                    securePassword2 = connectionParameters.SecurePassword;
                }
                else
                {
                    securePassword2 = new SecureString();
                    string password = connectionParameters.Password;
                    for (int i = 0; i < password.Length; i++)
                    {
                        char raw = password[i];
                        securePassword2.AppendChar(raw);
                    }
                }
            }

            // The password container is disposed when this block ends, after the service call has
            // read its Password.
            using (PasswordContainer securePasswordContainer = PasswordContainer.FromSecureString(securePassword2))
            {
                WcfConnection connection = new WcfConnection(this);
                returnRecord = connection.GetServiceAddedCapability(out var capability);
                // If the capability query fails, the result is replaced with ObjectsNotFound
                // rather than keeping the service's own record, and no connection is created.
                if (returnRecord.IsSuccess)
                {
                    if (capability.Contains("ParameterizedNewHypervisorExtendedConnection"))
                    {
                        NewHypervisorExtendedConnectionParameters parameters = new NewHypervisorExtendedConnectionParameters()
                        {
                            Name = name,
                            UserName = username,
                            Password = securePasswordContainer.Password,
                            ConnectionType = connectionParameters.ConnectionType,
                            Addresses = addresses,
                            PluginId = connectionParameters.PluginId,
                            Commit = (bool) connectionParameters.Persist,
                            Scope = connectionParameters.Scope,
                            Metadata = metaData,
                            CustomProperties = connectionParameters.CustomProperties,
                            SslThumbprints = connectionParameters.SSLThumbprint,
                            ZoneUid = connectionParameters.ZoneUid
                        };
                        returnRecord = connection.NewHypervisorExtendedConnectionParameterized(out hypervisorConnection, parameters, connectionParameters.LoggingId);
                    }
                    else
                    {
                        // The fallback call passes ConnectionType as a string and sends no custom
                        // properties, SSL thumbprints or zone uid.
                        returnRecord = connection.NewHypervisorExtendedConnection(out hypervisorConnection, name, username, securePasswordContainer.Password, connectionParameters.ConnectionType.ToString(), addresses, connectionParameters.PluginId, (bool)connectionParameters.Persist, connectionParameters.Scope, metaData, connectionParameters.LoggingId);
                    }
                }
                else
                {
                    hypervisorConnection = null;
                    returnRecord = ReturnRecord.CreateRecord(HostStatus.ObjectsNotFound);
                }
            }
            if (hypervisorConnection != null)
            {
                hypervisorConnection.FullPath = path;
            }
            VerboseWriter("HypervisorConnection object creation status: {0}", returnRecord);
            // For a connection that is not persisted, Success and the two ComputeRsmIgnored create
            // codes all count as created. The object and password are added to the session cache
            // and the result is rewritten to Success. Without a SessionState or drive info, the
            // record is returned as the service gave it.
            if (!(bool)connectionParameters.Persist && (returnRecord.Matches(HostStatus.Success) || returnRecord.Matches(ReturnCode.ComputeRsmIgnoredConnectionCreateErrorInServiceCodeMissing) || returnRecord.Matches(ReturnCode.ComputeRsmIgnoredConnectionCreateErrorInService)) && SessionState != null)
            {
                HypervisorDriveInfo hyperDriveInfo = HypervisorDriveInfo;
                if (hyperDriveInfo != null)
                {
                    VerboseWriter("Adding HypervisorConnection object to session cache.");
                    hyperDriveInfo.NewHypervisorConnection(hypervisorConnection, securePassword2);
                    returnRecord = ReturnRecord.CreateRecord(HostStatus.Success);
                }
            }
            return returnRecord;
        }

        /// <summary>
        /// Creates a security group named after the last element of path, inside a VPC. The VPC is
        /// found either as the parent of path, when there are four elements, or as the hosting
        /// unit's root path, when there are three elements under hosting units. Missing parameters
        /// return MandatoryParameterSetMissing. Any other path shape, or a non-VPC target, returns
        /// CannotCreateSecurityGroupHere. Otherwise the result is the record from the path lookup
        /// or from the service.
        /// </summary>
        private ReturnRecord CreateSecurityGroup(string path, out HypervisorSecurityGroupObject securityGroup)
        {
            securityGroup = null;
            VerboseWriter("CreateSecurityGroup entry: path={0}", path);

            NewSecurityGroupItemCmdletParameters securityGroupParams = DynamicParameters as NewSecurityGroupItemCmdletParameters;
            if (securityGroupParams == null)
            {
                VerboseWriter("CreateSecurityGroup: parameters == null");
                return ReturnRecord.CreateRecord(HostStatus.MandatoryParameterSetMissing);
            }

            WcfConnection connection = new WcfConnection(this);
            // Resolving the path yields the connection, the container type, the split path
            // elements and, under hosting units, the hosting unit; a failure returns the lookup's
            // own record.
            if (!HostingUnitServiceSdkHelper.TryGetHypervisorConnectionFromPath(connection, this, DriveRoot, path, out var connectionResult, out ReturnRecord retVal))
            {
                VerboseWriter("CreateSecurityGroup: TryGetHypervisorConnectionFromPath failed with: {0}", retVal.ReturnValue);
                return retVal;
            }

            VerboseWriter("CreateSecurityGroup: ContainerType={0}, Path.Length={1}", connectionResult.ContainerType, connectionResult.PathElements.Length);

            string vpcId;
            // With four elements the group's parent, which is path without its last element, must
            // itself be an item whose type is VirtualPrivateCloud.
            if (connectionResult.PathElements.Length == 4)
            {
                // The user is trying to create the security group in the VPC itself
                string vpcPath = HostingUnitServiceSdkHelper.StripLastPathElement(path);
                if (!TryGetVpcId(vpcPath, out vpcId))
                {
                    return ReturnRecord.CreateRecord(HostStatus.CannotCreateSecurityGroupHere);
                }
            }
            else if ((connectionResult.PathElements.Length == 3) && (connectionResult.ContainerType == HostingUnitServiceSdkHelper.PathContainerType.HostingUnits))
            {
                // The user is trying to create the security group in the root path of the hosting unit, so we need to check that the path points to a VPC within the root path
                if (!TryGetVpcId(connectionResult.HostingUnit.RootPath, out vpcId))
                {
                    return ReturnRecord.CreateRecord(HostStatus.CannotCreateSecurityGroupHere);
                }
            }
            else
            {
                return ReturnRecord.CreateRecord(HostStatus.CannotCreateSecurityGroupHere);
            }

            // In both accepted shapes, the last path element is the group name sent to the
            // service.
            string securityGroupName = connectionResult.PathElements[connectionResult.PathElements.Length-1];
            VerboseWriter("CreateSecurityGroup: Creating SecurityGroup with name={0}, vpcId={1}, description={2}", securityGroupName, vpcId, securityGroupParams.Description);
            retVal = connection.NewSecurityGroup(out securityGroup, connectionResult.HypervisorConnection, securityGroupName, securityGroupParams.Description, vpcId, securityGroupParams.LoggingId);

            if (retVal.IsSuccess)
            {
                // FullPath joins the parent path with the name the service returned rather than
                // the last path element, so it follows the name the service actually used.
                StringBuilder fullPath = new StringBuilder(HostingUnitServiceSdkHelper.StripLastPathElement(path));
                fullPath.Append("\\");
                fullPath.Append(securityGroup.FullName);
                securityGroup.FullPath = fullPath.ToString();
                VerboseWriter("CreateSecurityGroup: FullPath={0}", securityGroup.FullPath);
            }
            else
            {
                VerboseWriter("CreateSecurityGroup: NewSecurityGroup failed with: {0}", retVal.ReturnValue);
            }

            return retVal;
        }

        /// <summary>
        /// Reads the item at path through GetItemAtPath. It returns true with the item's Id only
        /// when the item is a HypervisorObject of type VirtualPrivateCloud; any other object, or no
        /// object, gives false with vpcId null.
        /// </summary>
        private bool TryGetVpcId(string path, out string vpcId)
        {
            VerboseWriter("TryGetVpcId entry: path='{0}'", path);
            var hypervisorObject = GetItemAtPath(path) as HypervisorObject;
            if (hypervisorObject != null)
            {
                if (hypervisorObject.ObjectType == NodeType.VirtualPrivateCloud)
                {
                    vpcId = hypervisorObject.Id;
                    VerboseWriter("TryGetVpcId: Path={0}, VpcId={1}", path, vpcId);
                    return true;
                }

                VerboseWriter("TryGetVpcId: Object at path '{0}' is not a VPC ({1})", path, hypervisorObject.ObjectType);
            }
            else
            {
                VerboseWriter("TryGetVpcId: failed to read object at path '{0}'", path);
            }
            
            vpcId = null;
            return false;
        }

        /// <summary>
        /// Returns true for every path, except that while a removal's dynamic parameters have
        /// Removing set, the first call clears the flag and returns false. Later calls on the same
        /// parameters see true again. PowerShell asks HasChildItems before removing an item to
        /// decide whether to warn about children, so this lets a single removal go ahead without
        /// that check.
        /// </summary>
        protected override bool HasChildItems(string path)
        {
            RemoveItemCmdletParameters removeParameters = DynamicParameters as RemoveItemCmdletParameters;
            if (removeParameters != null && removeParameters.Removing)
            {
                removeParameters.Removing = false;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes the item at path according to how many elements remain after the drive is
        /// stripped. Fewer than two is InputPathInvalid, more than two removes an inventory object
        /// named by the last element, and exactly two is resolved to a connection or a hosting
        /// unit. Any result other than Success is written as an error and then thrown as
        /// terminating.
        /// </summary>
        protected override void RemoveItem(string path, bool recurse)
        {
            VerboseWriter("Remove item cmdlet");
            string[] pathElements = HostingUnitServiceSdkHelper.StripDriveAndSplitPath(path, DriveRoot);
            VerboseWriter("RemoveItem: pathElements == {0}", string.Join(", ", pathElements));
            // The logging id comes from the dynamic parameters through a direct cast, which throws
            // InvalidCastException if they are not LoggingAdminCmdletParameters.
            Guid? loggingId = ((LoggingAdminCmdletParameters)DynamicParameters).LoggingId;
            ReturnRecord returnRecord;
            if (pathElements.Length < 2)
            {
                VerboseWriter("The path must specify a connection or hosting unit");
                returnRecord = ReturnRecord.CreateRecord(HostStatus.InputPathInvalid);
            }
            else if (pathElements.Length > 2)
            {
                // in this case it must be a modification of an object such as a storage or network location
                string inventoryName = pathElements[pathElements.Length - 1];
                returnRecord = RemoveInventoryObject(path, inventoryName, loggingId);
            }
            else
            {
                // Both element-count limits are 2, and the returned container type decides whether
                // the out connectionName is removed as a connection or as a hosting unit; any
                // other type is InputPathInvalid.
                switch (HostingUnitServiceSdkHelper.ValidateItemPathForModifyOperation(path, DriveRoot, out string connectionName, 2, 2))
                {
                case HostingUnitServiceSdkHelper.PathContainerType.Connections:
                    returnRecord = RemoveConnection(path, connectionName, loggingId);
                    break;
                case HostingUnitServiceSdkHelper.PathContainerType.HostingUnits:
                    returnRecord = RemoveHostingUnit(path, connectionName, loggingId);
                    break;
                default:
                    returnRecord = ReturnRecord.CreateRecord(HostStatus.InputPathInvalid);
                    break;
                }
            }

            if (!returnRecord.Matches(HostStatus.Success))
            {
                VerboseWriter("Remove item failed with {0}", returnRecord.ReturnValue);
                ErrorRecord errorRecord = CreateErrorRecordForReturnRecord(returnRecord);
                WriteError(errorRecord);
                ThrowTerminatingError(errorRecord);
            }
        }

        /// <summary>
        /// Supplies the removal flag that HasChildItems reads; each call returns a new parameters
        /// object with Removing already set to true.
        /// </summary>
        protected override object RemoveItemDynamicParameters(string path, bool recurse)
        {
            var removeParameters = new RemoveItemCmdletParameters
            {
                Removing = true
            };
            return removeParameters;
        }
    }
}
