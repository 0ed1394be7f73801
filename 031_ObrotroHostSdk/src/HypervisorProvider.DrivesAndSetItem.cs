/*
 * Handles drive setup, error mapping and Set-Item requests for a PowerShell navigation provider
 * over hypervisor connections and hosting units. PowerShell calls SetItemDynamicParameters first,
 * and its result becomes DynamicParameters. SetItem then validates the path, picks the connection
 * or the hosting unit branch, and calls an update helper. Each helper checks the dynamic
 * parameters, asks the service for its capabilities through WcfConnection, and chooses the
 * parameterized or the positional set call. Every failed ReturnRecord is turned into an
 * ErrorRecord by CreateErrorRecordForReturnRecord, using the two code-table callbacks, and is then
 * written and thrown as a terminating error.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Provider;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Utils.Strings;
using Obrotro.Xaxd.Wcf.Client.Models;

namespace Obrotro.Host.Sdk
{
    public partial class HypervisorProvider : NavigationCmdletProvider, IVerboseWriter
    {
        /// <summary>
        /// Looks for the authentication token in the XDAuthToken session variable
        /// </summary>
        protected string GetAuthToken()
        {
            // The null-conditional ToString yields null when the session variable does not exist,
            // so an unset variable and an empty one both fail the check below.
            var authToken = this.SessionState.PSVariable.GetValue("XDAuthToken")?.ToString();
            // string.Contains is an ordinal, case-sensitive match, so the token must hold the
            // lowercase text "bearer"; a value such as "Bearer xyz" fails this check.
            if (string.IsNullOrEmpty(authToken) || !authToken.Contains("bearer"))
            {
                // Missing or malformed tokens stop the caller with an Unauthorized return code
                // instead of returning null.
                throw new AdminConnectionException(ReturnCode.Unauthorized, ErrorCategory.AuthenticationError, "XDAuthToken not set");
            }

            return authToken;
        }

        /// <summary>
        /// Looks for the virtual site ID in the $XDVirtualSiteId session variable
        /// </summary>
        protected string GetVirtualSiteId()
        {
            // Unlike GetAuthToken this does no validation: an unset variable returns null and the
            // caller has to handle it.
            return this.SessionState.PSVariable.GetValue("XDVirtualSiteId")?.ToString();
        }

        /// <summary>
        /// Called when this provider is loaded to initialize the default drives for this provider
        /// </summary>
        /// <returns>A collection of drive info objects</returns>
        protected override Collection<PSDriveInfo> InitializeDefaultDrives()
        {
            VerboseWriter("Initialize default drives.");
            // The root is the drive name followed by ":\", so a drive name of Host gives the root
            // "Host:\". No credential is attached to the template.
            var driveTemplate = new PSDriveInfo(DriveName, ProviderInfo, $"{DriveName}:\\", DriveDescription, null);
            // Going through NewDrive applies the same null and empty-root checks and wraps the
            // template in HypervisorDriveInfo.
            var defaultDrive = NewDrive(driveTemplate);
            return new Collection<PSDriveInfo> { defaultDrive };
        }

        /// <summary>
        /// Called to create a new drive for this provider
        /// </summary>
        /// <param name="drive">An object describing the drive</param>
        /// <returns>A new drive info object for the drive specified by the inputs</returns>
        protected override PSDriveInfo NewDrive(PSDriveInfo drive)
        {
            VerboseWriter("Creating a new drive.");

            // A null drive produces a non-terminating error and a null result, so no drive is
            // created and the pipeline keeps running.
            if (drive == null)
            {
                WriteError(
                    SdkErrorRecord.CreateErrorRecord(
                        new ArgumentNullException(nameof(drive)),
                        HostStatus.InvalidPath,
                        ErrorCategory.InvalidArgument,
                        null));
                return null;
            }

            // An empty root is rejected the same way, and the offending drive is attached to the
            // error record as its target object.
            if (string.IsNullOrEmpty(drive.Root))
            {
                WriteError(
                    SdkErrorRecord.CreateErrorRecord(
                        new ArgumentException("drive.Root"),
                        HostStatus.InvalidPath,
                        ErrorCategory.InvalidArgument,
                        drive));
                return null;
            }

            // When the provider has no current drive, as during InitializeDefaultDrives, the
            // supplied info is wrapped in a HypervisorDriveInfo. Otherwise the existing drive is
            // returned and the supplied one is not used.
            if (this.PSDriveInfo == null)
            {
                return new HypervisorDriveInfo(drive);
            }

            return this.PSDriveInfo;
        }

        /// <summary>
        /// Called to remove a new drive for this provider
        /// </summary>
        /// <param name="drive">An object describing the drive to be removed</param>
        /// <returns>The drive info object for the drive removed</returns>
        protected override PSDriveInfo RemoveDrive(PSDriveInfo drive)
        {
            VerboseWriter("Removing a drive.");
            // Null handling mirrors NewDrive: a non-terminating error and a null result, without
            // calling the base implementation.
            if (drive == null)
            {
                WriteError(
                    SdkErrorRecord.CreateErrorRecord(
                        new ArgumentNullException(nameof(drive)),
                        HostStatus.InvalidPath,
                        ErrorCategory.InvalidArgument,
                        null));
                return null;
            }

            return base.RemoveDrive(drive);
        }

        /// <summary>
        /// Converts a failed service result into a PowerShell ErrorRecord. Unauthorized and
        /// Forbidden map to the PermissionDenied category, and every other code uses
        /// SdkErrorRecord's default category. Both lookup callbacks below are passed in so that the
        /// record can resolve its message text.
        /// </summary>
        private ErrorRecord CreateErrorRecordForReturnRecord(ReturnRecord result)
        {
            if (result.Matches(ReturnCode.Unauthorized) || result.Matches(ReturnCode.Forbidden))
            {
                return new SdkErrorRecord(result, ReturnCodeTable, StatusCodeTable, ErrorCategory.PermissionDenied);
            }

            return new SdkErrorRecord(result, ReturnCodeTable, StatusCodeTable);
        }

        /// <summary>
        /// Maps a code's type name to the resource table that holds its message. For example,
        /// "Some.ReturnCode" resolves to "Obrotro.XDPowerShell.Status", and a name ending in the
        /// service status type name gets that name prefixed. Any other name falls back to
        /// ReturnCodes.GetString.
        /// </summary>
        private string ReturnCodeTable(string code)
        {
            if (code.EndsWith(".ReturnCode", StringComparison.Ordinal))
            {
                return "Obrotro.XDPowerShell.Status";
            }

            if (code.EndsWith(this.statusCodes.ServiceStatusTypeName, StringComparison.Ordinal))
            {
                return "Obrotro.XDPowerShell." + this.statusCodes.ServiceStatusTypeName;
            }

            return ReturnCodes.GetString(code);
        }

        /// <summary>
        /// Message text comes only from the service's own status table. Codes of any other type get
        /// an empty string.
        /// </summary>
        private string StatusCodeTable(string code, string type)
        {
            return type.EndsWith(this.statusCodes.ServiceStatusTypeName, StringComparison.Ordinal) ? this.statusCodes.GetString(code) : string.Empty;
        }

        #region Item Cmdlets Overrides

        /// <summary>
        /// Modifies an item at the specified path
        /// </summary>
        /// <param name="path">The path to the item to be set.</param>
        /// <param name="value">The new value for the item.</param>
        protected override void SetItem(
            string path,
            object value)
        {
            VerboseWriter("Set item cmdlet");

            // Yields the container kind and the trailing path part, which is later read either as
            // a uid or as an item name.
            var containerType = HostingUnitServiceSdkHelper.ValidateItemPathForModifyOperation(path, DriveRoot, out var pathPart, 2, 2);
            // An invalid path is written and then thrown as terminating. ThrowTerminatingError
            // throws, so the return after it is not reached.
            if (containerType == HostingUnitServiceSdkHelper.PathContainerType.Unknown)
            {
                VerboseWriter("The path is invalid.");
                var recordError = CreateErrorRecordForReturnRecord(ReturnRecord.CreateRecord(HostStatus.InputPathInvalid));
                WriteError(recordError);
                ThrowTerminatingError(recordError);
                return;
            }

            // When the path part parses as a uid, every later lookup in this method uses id;
            // otherwise the part is treated as a name.
            var hasUid = HostingUnitServiceSdkHelper.TryGetUidFromPathPart(pathPart, out var id);

            object updatedItem;
            ReturnRecord result;
            switch (containerType)
            {
                case HostingUnitServiceSdkHelper.PathContainerType.Connections:
                {
                    // SetItemDynamicParameters returns SetConnectionItemCmdletParameters for
                    // connection paths, so on this branch the cast matches the object PowerShell
                    // bound. Only LoggingId is read here; the update helper rereads the rest.
                    var parameters = DynamicParameters as SetConnectionItemCmdletParameters;
                    HypervisorConnection hypervisorConnection;
                    if (!hasUid)
                    {
                        VerboseWriter("Update connection by name.");
                        result = UpdateHypervisorConnectionByName(pathPart, parameters.LoggingId, out hypervisorConnection);
                    }
                    else
                    {
                        VerboseWriter("Update connection by id.");
                        result = UpdateHypervisorConnectionById(id, parameters.LoggingId, out hypervisorConnection);
                    }

                    updatedItem = hypervisorConnection;
                    break;
                }
                // Every container type other than Connections is handled as a hosting unit.
                default:
                {
                    var wcfConnection = new WcfConnection(this);
                    // Exactly one identifier is filled in: the name with Guid.Empty when the path
                    // has no uid, or an empty name with the id when it does.
                    result = wcfConnection.CheckHostingUnitHypervisorConnectionIsAvailable(
                        hasUid ? string.Empty : pathPart, 
                        hasUid ? id : Guid.Empty);
                    // If the hosting unit's connection is unavailable, the command terminates here
                    // and no update is attempted.
                    if (!result.Matches(ReturnCode.Success))
                    {
                        VerboseWriter("The hostingUnits connection is not available.");
                        var newRecordError = CreateErrorRecordForReturnRecord(result);
                        WriteError(newRecordError);
                        ThrowTerminatingError(newRecordError);
                    }

                    HostingUnit hostingUnit;
                    if (!hasUid)
                    {
                        VerboseWriter("Update hostingUnit by name.");
                        result = UpdateHostingUnitByName(pathPart, out hostingUnit);
                    }
                    else
                    {
                        VerboseWriter("Update hostingUnit by Id.");
                        result = UpdateHostingUnitById(id, out hostingUnit);
                    }

                    // Applied before the item is written, so that the displayed path includes the
                    // provider's connection location.
                    PrefixPathWithProviderConnectionLocation(hostingUnit);

                    updatedItem = hostingUnit;
                    break;
                }
            }

            // Success writes the updated item under the caller's path. Any other result becomes a
            // terminating error carrying the service's code.
            if (result.Matches(HostStatus.Success))
            {
                WriteDisplayableItem(updatedItem, path, true);
            }
            else
            {
                var recordError = CreateErrorRecordForReturnRecord(result);
                WriteError(recordError);
                ThrowTerminatingError(recordError);
            }
        }

        /// <summary>
        /// Called to get any dynamic parameters required by the set item cmdlet for this location
        /// </summary>
        /// <param name="path">The path to the item whose value should be set</param>
        /// <param name="value">The new value for the item</param>
        /// <returns>A new dynamic parameter object used by this provider</returns>
        protected override object SetItemDynamicParameters(
            string path,
            object value)
        {
            // Identify the parameters if it is a connection or a hosting unit path.
            var containerType = HostingUnitServiceSdkHelper.ValidatePathContainer(path, DriveRoot);
            // Only connection paths get connection parameters. Every other path, including one
            // that does not validate, gets hosting unit parameters.
            if (containerType == HostingUnitServiceSdkHelper.PathContainerType.Connections)
            {
                return new SetConnectionItemCmdletParameters();
            }

            return new SetHostingUnitItemCmdletParameters();
        }

        /// <summary>
        /// Enforces the credential rules for a connection update. A credential object excludes the
        /// user name and both password forms, and only one password form may be given. At least one
        /// credential field or one of maintenance mode, address or zone must be supplied.
        /// </summary>
        private ReturnRecord ValidateSetConnectionParameters()
        {
            VerboseWriter("Validating the HypervisorConnection item parameters");

            var parameters = DynamicParameters as SetConnectionItemCmdletParameters;
            // The cast yields null when no connection parameter object was bound, which is
            // reported as a missing mandatory set.
            if (parameters == null)
            {
                VerboseWriter("None of the mandatory parameters have been specified.");
                return ReturnRecord.CreateRecord(HostStatus.MandatoryParameterSetMissing);
            }

            // For example, -HypervisorCredential together with -UserName returns
            // InvalidParameterCredentialSet.
            if (parameters.HypervisorCredential != null && (parameters.UserName != null || parameters.SecurePassword != null || parameters.Password != null))
            {
                VerboseWriter("The credential object is supplied so manual credentials cannot be supplied.");
                return ReturnRecord.CreateRecord(HostStatus.InvalidParameterCredentialSet);
            }

            // Supplying both Password and SecurePassword is rejected with the same status.
            if (parameters.SecurePassword != null && parameters.Password != null)
            {
                VerboseWriter("Either securePassword should be supplied or Password, not both.");
                return ReturnRecord.CreateRecord(HostStatus.InvalidParameterCredentialSet);
            }

            // For example, a call that gives only SSLThumbprint or CustomProperties makes both
            // flags false and returns MandatoryParameterSetMissing, because neither of those
            // counts toward either combination.
            bool validCredentialCombination = !(parameters.HypervisorCredential == null && parameters.UserName == null && parameters.Password == null && parameters.SecurePassword == null);
            bool validPropertyCombination = parameters.MaintenanceMode != null || parameters.HypervisorAddress != null || parameters.ZoneUid != null;
            if (!validCredentialCombination && !validPropertyCombination)
            {
                VerboseWriter("The credential object is not supplied so manual credentials should be supplied.");
                return ReturnRecord.CreateRecord(HostStatus.MandatoryParameterSetMissing);
            }

            VerboseWriter("The hypervisorConnection parameters ");
            VerboseWriter("The username is {0}", parameters.UserName);
            // The plain password is logged only as set or unset.
            VerboseWriter("The password is {0}", parameters.Password != null ? "set" : "unset");
            VerboseWriter("The maintenance mode is {0}", parameters.MaintenanceMode != null ? "set" : "unset");
            VerboseWriter("The secure password is {0}", parameters.SecurePassword);
            VerboseWriter("The credential is {0}", parameters.HypervisorCredential);
            VerboseWriter("The maintenance mode is {0}", parameters.MaintenanceMode);
            VerboseWriter("The ssl thumbprint is {0}", parameters.SSLThumbprint != null ? string.Join(", ", parameters.SSLThumbprint) : "unset");
            VerboseWriter("The custom properties are {0}", parameters.CustomProperties);
            VerboseWriter("The Zone Uid is {0}", parameters.ZoneUid);

            return ReturnRecord.CreateRecord(HostStatus.Success);
        }

        /// <summary>
        /// A hosting unit update needs at least one of network path, VM tagging, local storage
        /// caching or custom properties. A network path array that is present must not be empty.
        /// </summary>
        private ReturnRecord ValidateSetHostingUnitParameters()
        {
            VerboseWriter("Validating the HostingUnit item parameters");

            var parameters = DynamicParameters as SetHostingUnitItemCmdletParameters;
            if (parameters == null)
            {
                VerboseWriter("None of the mandatory parameters have been specified.");
                return ReturnRecord.CreateRecord(HostStatus.MandatoryParameterSetMissing);
            }

            if (parameters.NetworkPath == null && parameters.VmTagging == null && parameters.UseLocalStorageCaching == null && parameters.CustomProperties == null)
            {
                VerboseWriter("Not all the mandatory parameters have been specified.");
                return ReturnRecord.CreateRecord(HostStatus.MandatoryParameterSetMissing);
            }

            // An explicitly empty array, such as -NetworkPath @(), gives InvalidParameterSet
            // rather than being treated as not supplied.
            if (parameters.NetworkPath != null && parameters.NetworkPath.Length == 0)
            {
                VerboseWriter("NetworkPath parameter was specified, but is empty.");
                return ReturnRecord.CreateRecord(HostStatus.InvalidParameterSet);
            }

            VerboseWriter("The hostingUnit parameters ");
            VerboseWriter("The network paths are: ");
            if (parameters.NetworkPath != null)
            {
                // Each network path is logged on its own tab-indented line.
                Array.ForEach(parameters.NetworkPath, x => VerboseWriter("\t{0}", x));
            }
            else
            {
                VerboseWriter("{Not Supplied}");
            }

            VerboseWriter("The vmtaggingenabled is {0}", parameters.VmTagging);
            VerboseWriter("The useLocalStorageCaching is {0}", parameters.UseLocalStorageCaching);

            return ReturnRecord.CreateRecord(HostStatus.Success);
        }

        /// <summary>
        /// Validates the parameters, resolves the network paths, then updates by name through the
        /// service. It returns the validation failure, the service's result, or ObjectsNotFound
        /// when the capability query fails. hostingUnit stays null unless a service call sets it.
        /// </summary>
        private ReturnRecord UpdateHostingUnitByName(string name, out HostingUnit hostingUnit)
        {
            hostingUnit = null;
            var returnRecord = ValidateSetHostingUnitParameters();
            if (!returnRecord.Matches(HostStatus.Success))
            {
                return returnRecord;
            }

            // Resolves the network paths sent to the service; the raw parameter is still used
            // below for the specified flags.
            SetNetworkPaths(out var networkPaths);

            var parameters = DynamicParameters as SetHostingUnitItemCmdletParameters;

            VerboseWriter("Updating a HostingUnit.");

            // Unset nullable switches become false, and the matching specified flags carry the
            // difference. For example, VmTagging left unset sends VMTagging false with
            // IsVmTaggingSpecified false.
            var vmTaggingEnabled = false;
            if (parameters?.VmTagging.HasValue == true)
            {
                vmTaggingEnabled = parameters.VmTagging.Value;
            }

            var useLocalStorageCaching = false;
            if (parameters?.UseLocalStorageCaching.HasValue == true)
            {
                useLocalStorageCaching = parameters.UseLocalStorageCaching.Value;
            }

            var wcfConnection = new WcfConnection(this);
            // Capabilities decide which service call is made. If the query itself fails, its
            // record is replaced with ObjectsNotFound.
            returnRecord = wcfConnection.GetServiceAddedCapability(out var capabilities);
            if (returnRecord.Matches(ReturnCode.Success))
            {
                // Only the parameterized call carries CustomProperties and its specified flag; the
                // positional call below has no custom properties argument.
                if (capabilities.Contains(@"ParameterizedSetHostingUnit"))
                {
                    VerboseWriter("Using parameterized set hosting unit");

                    // this is the path using the new backend API that supports setting properties to null
                    returnRecord = wcfConnection.SetHostingUnitByNameParameterized(
                        out hostingUnit,
                        name, 
                        new SetHostingUnitParameters
                        {
                            IsNetworkPathsSpecified = parameters.NetworkPath != null,
                            NetworkPaths = networkPaths,
                            IsVmTaggingSpecified = parameters.VmTagging != null,
                            VMTagging = vmTaggingEnabled,
                            IsUseLocalStorageCachingSpecified = parameters.UseLocalStorageCaching != null,
                            UseLocalStorageCaching = useLocalStorageCaching,
                            IsCustomPropertiesSpecified = parameters.CustomProperties != null,
                            CustomProperties = parameters.CustomProperties
                        },
                        parameters.LoggingId);
                }
                else
                {
                    // Positional call used when the service does not advertise
                    // ParameterizedSetHostingUnit. Each value is preceded by its specified flag.
                    returnRecord = wcfConnection.SetHostingUnitByName(
                        out hostingUnit,
                        name, 
                        parameters.NetworkPath != null,
                        networkPaths,
                        parameters.VmTagging != null,
                        vmTaggingEnabled,
                        parameters.UseLocalStorageCaching != null,
                        useLocalStorageCaching,
                        parameters.LoggingId);
                }
            }
            else
            {
                // The capability query's own failure code is not passed on; ObjectsNotFound is
                // returned instead.
                returnRecord = ReturnRecord.CreateRecord(HostStatus.ObjectsNotFound);
            }

            return returnRecord;
        }

        /// <summary>
        /// Same flow as UpdateHostingUnitByName, except that the service calls identify the hosting
        /// unit by id.
        /// </summary>
        private ReturnRecord UpdateHostingUnitById(Guid id, out HostingUnit hostingUnit)
        {
            hostingUnit = null;
            var returnRecord = ValidateSetHostingUnitParameters();
            if (returnRecord.Matches(HostStatus.Success) == false)
            {
                return returnRecord;
            }

            SetNetworkPaths(out var networkPaths);

            VerboseWriter("Updating a HostingUnit.");

            var parameters = DynamicParameters as SetHostingUnitItemCmdletParameters;
            var vmTaggingEnabled = false;
            if (parameters?.VmTagging.HasValue == true)
            {
                vmTaggingEnabled = parameters.VmTagging.Value;
            }

            var useLocalStorageCaching = false;
            if (parameters?.UseLocalStorageCaching.HasValue == true)
            {
                useLocalStorageCaching = parameters.UseLocalStorageCaching.Value;
            }

            var wcfConnection = new WcfConnection(this);
            returnRecord = wcfConnection.GetServiceAddedCapability(out var capabilities);
            if (returnRecord.Matches(ReturnCode.Success) == true)
            {
                // As in the by-name path, only the parameterized call sends custom properties.
                if (capabilities.Contains(@"ParameterizedSetHostingUnit"))
                {
                    VerboseWriter("Using parameterized set hosting unit");

                    // this is the path using the new backend API that supports setting properties to null
                    returnRecord = wcfConnection.SetHostingUnitByIdParameterized(
                        out hostingUnit,
                        id,
                        new SetHostingUnitParameters
                        {
                            IsNetworkPathsSpecified = parameters.NetworkPath != null,
                            NetworkPaths = networkPaths,
                            IsVmTaggingSpecified = parameters.VmTagging != null,
                            VMTagging = vmTaggingEnabled,
                            IsUseLocalStorageCachingSpecified = parameters.UseLocalStorageCaching != null,
                            UseLocalStorageCaching = useLocalStorageCaching,
                            IsCustomPropertiesSpecified = parameters.CustomProperties != null,
                            CustomProperties = parameters.CustomProperties
                        },
                        parameters.LoggingId);
                }
                else
                {
                    returnRecord = wcfConnection.SetHostingUnitById(
                        out hostingUnit,
                        id,
                        parameters.NetworkPath != null,
                        networkPaths,
                        parameters.VmTagging != null,
                        vmTaggingEnabled,
                        parameters.UseLocalStorageCaching != null,
                        useLocalStorageCaching,
                        parameters.LoggingId);
                }
            }
            else
            {
                // A failed capability query is reported as ObjectsNotFound, as in the by-name
                // path.
                returnRecord = ReturnRecord.CreateRecord(HostStatus.ObjectsNotFound);
            }

            return returnRecord;
        }

        /// <summary>
        /// Updates a connection by id. If the current drive holds a virtual connection for that id,
        /// the update is applied there and stored on the drive, and the service is not called.
        /// Otherwise the service is called with either the parameterized or the positional API. The
        /// final status is logged and returned.
        /// </summary>
        private ReturnRecord UpdateHypervisorConnectionById(Guid id, Guid? loggingId, out HypervisorConnection hypervisorConnection)
        {
            hypervisorConnection = null;
            var returnRecord = ValidateSetConnectionParameters();
            if (returnRecord.Matches(HostStatus.Success) == false)
            {
                return returnRecord;
            }

            VerboseWriter("Updating a HypervisorConnection.");

            // Resolves the user name and secure password from the credential object or the
            // separate parameters. A null value means the field was not supplied.
            SetCredentials(out var userName, out var securePassword);

            var hypervisorAddresses = SetHypervisorAddress();

            var sslThumbprints = SetHypervisorSslThumbprints();

            // Tracks whether the virtual path handled the update, so that the service update below
            // is skipped.
            var updatedVirtualHypervisorConnection = false;
            // configAvailable becomes the specified flag for custom properties in the
            // parameterized call.
            var configAvailable = SetCustomProperties(out var customProperties);
            if (SessionState != null)
            {
                var driveInfo = HypervisorDriveInfo;
                if (driveInfo != null)
                {
                    var dataAvailable = driveInfo.GetHypervisorConnectionById(id);
                    // Either part of the returned pair being non-null means a virtual connection
                    // exists for this id.
                    if (dataAvailable.Item1 != null || dataAvailable.Item2 != null)
                    {
                        updatedVirtualHypervisorConnection = true;

                        VerboseWriter("Found virtual connection.");
                        returnRecord = SetVirtualHypervisorConnection(dataAvailable.Item1, dataAvailable.Item2, 
                            userName, securePassword, hypervisorAddresses, sslThumbprints, out hypervisorConnection);
                        // The drive's copy, with the secure password, is replaced only after a
                        // successful virtual update.
                        if (returnRecord.Matches(HostStatus.Success))
                        {
                            driveInfo.SetHypervisorConnectionById(id, hypervisorConnection, securePassword);
                        }
                    }
                }
            }

            if (!updatedVirtualHypervisorConnection)
            {
                // Returns whether maintenance mode was supplied, along with its value; both are
                // passed so that an unset mode is not sent as a change.
                var maintenanceModeEnabledIsSet = SetMaintenanceMode(out var maintenanceModeEnabledValue);

                // The using block disposes the password container once the service call returns,
                // and passwordGetter.Password is read only inside it.
                using (var passwordGetter = PasswordContainer.FromSecureString(securePassword))
                {
                    var wcfConnection = new WcfConnection(this);
                    returnRecord = wcfConnection.GetServiceAddedCapability(out var capabilities);
                    if (returnRecord.Matches(ReturnCode.Success) == true)
                    {
                        // Zone uid, custom properties and the Force flag are sent only through the
                        // parameterized call; the positional fallback has none of them.
                        if (capabilities.Contains(@"ParameterizedSetHypervisorConnection"))
                        {
                            // The zone uid is resolved only on this branch, because the positional
                            // call has no zone argument.
                            VerboseWriter("Using parameterized set hypervisor connection");

                            // This is the path using the new backend API that supports setting properties to null
                            var zoneUidIsSet = SetZoneUid(out var zoneUidValue);
                            returnRecord = wcfConnection.SetHypervisorConnectionByIdParameterized(
                                out hypervisorConnection,
                                id,
                                new SetHypervisorConnectionParameters
                                {
                                    IsUserNameSpecified = userName != null,
                                    UserName = userName,
                                    IsPasswordSpecified = securePassword != null,
                                    Password = passwordGetter.Password,
                                    IsHypervisorAddressSpecified = hypervisorAddresses != null,
                                    Addresses = hypervisorAddresses,
                                    IsMaintenanceModeSpecified = maintenanceModeEnabledIsSet,
                                    MaintenanceMode = maintenanceModeEnabledValue,
                                    IsCustomPropertiesSpecified = configAvailable, 
                                    CustomProperties = customProperties,
                                    IsSslThumbprintsSpecified = sslThumbprints != null,
                                    SslThumbprints = sslThumbprints,
                                    IsZoneUidSpecified = zoneUidIsSet,
                                    ZoneUid = zoneUidValue,
                                    Force = SetIgnoreConnectionState()
                                },
                                loggingId);
                        }
                        else
                        {
                            // Positional call used when the service does not advertise
                            // ParameterizedSetHypervisorConnection. Each value is preceded by its
                            // specified flag.
                            returnRecord = wcfConnection.SetHypervisorConnectionById(
                                out hypervisorConnection,
                                id,
                                userName != null,
                                userName,
                                securePassword != null,
                                passwordGetter.Password,
                                hypervisorAddresses != null,
                                hypervisorAddresses,
                                sslThumbprints != null,
                                sslThumbprints,
                                maintenanceModeEnabledIsSet,
                                maintenanceModeEnabledValue,
                                loggingId);
                        }
                    }
                    else
                    {
                        // As in the hosting unit updates, a failed capability query is reported as
                        // ObjectsNotFound.
                        returnRecord = ReturnRecord.CreateRecord(HostStatus.ObjectsNotFound);
                    }
                }
            }

            // The result is only logged here. Turning a failure into an error is left to SetItem.
            if (returnRecord.Matches(HostStatus.Success))
            {
                VerboseWriter("HypervisorConnection object updated successfully.");
            }
            else
            {
                VerboseWriter("HypervisorConnection object updating failed with result: {0}", returnRecord);
            }

            return returnRecord;
        }

        #endregion Item Cmdlets Overrides
    }
}
