/*
 * Updates a named hypervisor connection for a PowerShell navigation provider, and declares the
 * dynamic parameter classes its item cmdlets bind. The update first validates the set-item
 * parameters and reads credentials, addresses, thumbprints and optional flags from them. It then
 * either changes a virtual connection held by the current drive or sends the change through a
 * WcfConnection, whose call shape depends on the capabilities the service reports. WcfConnection
 * wraps the hosting unit service client: every call goes through Proxy, and hosting unit paths are
 * escaped before sending and the returned unit after success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Provider;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Utils.Strings;
using Obrotro.Xaxd.Wcf.Client;
using Obrotro.Xaxd.Wcf.Client.Models;

namespace Obrotro.Host.Sdk
{
    public partial class HypervisorProvider : NavigationCmdletProvider, IVerboseWriter
    {
        /// <summary>
        /// Status code table read from the Constants singleton when the provider is constructed.
        /// </summary>
        readonly StatusCodes statusCodes = Constants.Instance.StatusCodes;

        /// <summary>
        /// Returns the validation failure unchanged if ValidateSetConnectionParameters fails.
        /// Otherwise a connection found in the drive's virtual store is updated locally, and any
        /// other name is sent to the service; either way the outcome is logged and returned.
        /// </summary>
        private ReturnRecord UpdateHypervisorConnectionByName(string name, Guid? loggingId, out HypervisorConnection hypervisorConnection)
        {
            // Set first so that every return path, including the early validation failure, leaves
            // the out value defined.
            hypervisorConnection = null;
            ReturnRecord ret = ValidateSetConnectionParameters();
            if (!ret.Matches(HostStatus.Success))
            {
                return ret;
            }

            VerboseWriter("Updating a HypervisorConnection.");

            bool updatingVirtualHypervisorConnection = false;
            string userName;
            SecureString password;
            // Either output may be null when the user supplied no credential of that kind, and the
            // service call turns null into a false Is...Specified flag.
            SetCredentials(out userName, out password);

            // Both helpers return null when the parameter was absent, which is distinct from an
            // empty array supplied by the user.
            var hypAddresses = SetHypervisorAddress();
            var hypervisorSslThumbprints = SetHypervisorSslThumbprints();

            bool setCustomProperties = SetCustomProperties(out var customProperties);

            // Only with a session state and a hypervisor drive is the virtual store consulted;
            // without them the name always goes to the service.
            if (SessionState != null)
            {
                var driveInfo = HypervisorDriveInfo;
                if (driveInfo != null)
                {
                    (HypervisorConnection connection, SecureString password) conn = driveInfo.GetHypervisorConnectionByName(name);

                    // Either a connection object or a stored password counts as a match, so the
                    // service is not called for that name.
                    if (conn.connection != null || conn.password != null)
                    {
                        updatingVirtualHypervisorConnection = true;
                        VerboseWriter("Found virtual connection.");

                        // This overwrites ret, and a failure here is returned as is; the service
                        // path below is not tried as a fallback.
                        ret = SetVirtualHypervisorConnection(conn.connection, conn.password, userName, password, hypAddresses, hypervisorSslThumbprints, out hypervisorConnection);
                        if (ret.Matches(HostStatus.Success))
                        {
                            // conn.connection is the same object SetVirtualHypervisorConnection
                            // modified in place, stored back with the password from this command's
                            // parameters.
                            driveInfo.SetHypervisorConnectionByName(name, conn.connection, password);
                        }
                    }
                }
            }

            if (!updatingVirtualHypervisorConnection)
            {
                // Maintenance mode is read only on the service path; the virtual path does not use
                // it.
                bool setMaintenanceMode = SetMaintenanceMode(out var maintenanceMode);

                // The container is disposed when the using block ends, after the service call has
                // received pw.Password.
                using (var pw = PasswordContainer.FromSecureString(password))
                {
                    var conn = new WcfConnection(this);

                    // The capability list decides which service overload is used.
                    ret = conn.GetServiceAddedCapability(out string[] capabilities);
                    if (ret.Matches(ReturnCode.Success))
                    {
                        // Only the parameterized call carries custom properties, zone UID and the
                        // force flag. With the older overload those parameters are read but not
                        // sent.
                        if (capabilities.Contains("ParameterizedSetHypervisorConnection"))
                        {
                            VerboseWriter("Using parameterized set hypervisor connection by name");
                            var setZoneUid = SetZoneUid(out Guid zoneUid);
                            // Each Is...Specified flag tells the service which fields to change.
                            // For example, with only -UserName given, IsUserNameSpecified is true
                            // while the password, address, thumbprint, maintenance mode, custom
                            // property and zone flags are all false.
                            ret = conn.SetHypervisorConnectionByNameParameterized(out hypervisorConnection, name, new SetHypervisorConnectionParameters
                            {
                                IsUserNameSpecified = userName != null,
                                UserName = userName,
                                IsPasswordSpecified = password != null,
                                Password = pw.Password,
                                IsHypervisorAddressSpecified = hypAddresses != null,
                                Addresses = hypAddresses,
                                IsMaintenanceModeSpecified = setMaintenanceMode,
                                MaintenanceMode = maintenanceMode,
                                IsCustomPropertiesSpecified = setCustomProperties,
                                CustomProperties = customProperties,
                                SslThumbprints = hypervisorSslThumbprints,
                                IsSslThumbprintsSpecified = hypervisorSslThumbprints != null,
                                IsZoneUidSpecified = setZoneUid,
                                ZoneUid = zoneUid,
                                Force = SetIgnoreConnectionState(),
                            }, loggingId);
                        }
                        else
                        {
                            ret = conn.SetHypervisorConnectionByName(out hypervisorConnection, name, userName != null, userName, password != null, pw.Password, hypAddresses != null, hypAddresses, hypervisorSslThumbprints != null, hypervisorSslThumbprints, setMaintenanceMode, maintenanceMode, loggingId);
                        }
                    }
                    else
                    {
                        // Any failure of the capability query is reported as ObjectsNotFound,
                        // whatever code the query returned.
                        ret = ReturnRecord.CreateRecord(HostStatus.ObjectsNotFound);
                    }
                }
            }

            if (ret.Matches(HostStatus.Success))
            {
                VerboseWriter("HypervisorConnection object updated successfully.");
            }
            else
            {
                VerboseWriter("HypervisorConnection object updating failed with result: {0}", ret);
            }
            return ret;
        }

        /// <summary>
        /// Splits the nullable MaintenanceMode parameter into a specified flag and a value: null
        /// gives (false, false), and $true gives (true, true). The dynamic parameters are taken to
        /// be SetConnectionItemCmdletParameters.
        /// </summary>
        private bool SetMaintenanceMode(out bool maintenanceMode)
        {
            var setParams = DynamicParameters as SetConnectionItemCmdletParameters;
            maintenanceMode = setParams.MaintenanceMode ?? false;
            return setParams.MaintenanceMode.HasValue;
        }
        /// <summary>
        /// Outputs the custom properties string, or null when absent, and returns whether it was
        /// supplied.
        /// </summary>
        private bool SetCustomProperties(out string customProperties)
        {
            var setParams = DynamicParameters as SetConnectionItemCmdletParameters;
            customProperties = setParams.CustomProperties ?? null;
            return setParams.CustomProperties != null;
        }

        /// <summary>
        /// An absent ZoneUid yields Guid.Empty, so callers must rely on the returned flag rather
        /// than on the value to know whether a zone was given.
        /// </summary>
        private bool SetZoneUid(out Guid zoneUid)
        {
            var setParams = DynamicParameters as SetConnectionItemCmdletParameters;
            zoneUid = setParams.ZoneUid ?? Guid.Empty;
            return setParams.ZoneUid.HasValue;
        }

        /// <summary>
        /// Precedence is HypervisorCredential, then SecurePassword, then Password. The user name
        /// comes from the credential when one is given; otherwise it comes from the UserName
        /// parameter and may be null even when a password is set.
        /// </summary>
        private void SetCredentials(out string userName, out SecureString password)
        {
            var setParams = DynamicParameters as SetConnectionItemCmdletParameters;

            if (setParams.HypervisorCredential != null)
            {
                userName = setParams.HypervisorCredential.UserName;
                // Only one leading backslash is removed, so "\admin" becomes "admin" and "\\admin"
                // becomes "\admin".
                if (userName.StartsWith(@"\", StringComparison.OrdinalIgnoreCase))
                {
                    userName = userName.Remove(0, 1);
                }
                password = setParams.HypervisorCredential.Password;
                VerboseWriter("The username is  {0} and is set in the HypervisorCredential parameter", userName);
                VerboseWriter("The password is set in the HypervisorCredential parameter.");
                return;
            }

            userName = setParams.UserName;

            if (setParams.SecurePassword != null)
            {
                VerboseWriter("The password is set in the SecurePassword parameter.");
                password = setParams.SecurePassword;
            }
            else if (setParams.Password != null)
            {
                VerboseWriter("The password is set in the Password parameter.");
                // A plain-text Password is turned into a SecureString through a PasswordContainer,
                // and AsSecureString is read before the container is disposed.
                using (PasswordContainer tempPassword = new PasswordContainer(setParams.Password.ToCharArray()))
                {
                    password = tempPassword.AsSecureString;
                }
            }
            else
            {
                password = null;
            }
        }

        /// <summary>
        /// Returns a trimmed copy of each address in input order, for example " host1 " becoming
        /// "host1". The result is null when the parameter was not bound, and an empty array when an
        /// empty array was bound.
        /// </summary>
        private string[] SetHypervisorAddress()
        {
            string[] returnAddresses = null;

            var setParams = DynamicParameters as SetConnectionItemCmdletParameters;
            if (setParams != null && setParams.HypervisorAddress != null)
            {
                returnAddresses = new string[setParams.HypervisorAddress.Length];
                int count = 0;
                foreach (var hypAddress in setParams.HypervisorAddress)
                {
                    VerboseWriter("One of the entries for the hypervisorAddress is '{0}'", hypAddress);
                    returnAddresses[count] = hypAddress.Trim();
                    count++;
                }


                VerboseWriter("The hypervisorAddress parameter has been set.");
            }

            return returnAddresses;
        }

        /// <summary>
        /// False unless the parameter object exists and IgnoreConnectionState is exactly true; the
        /// result becomes the Force field of the parameterized update.
        /// </summary>
        private bool SetIgnoreConnectionState()
        {
            bool ignoreConnectionState = false;

            var setParams = DynamicParameters as SetConnectionItemCmdletParameters;
            if (setParams != null)
            {
                ignoreConnectionState = setParams.IgnoreConnectionState == true;
            }

            return ignoreConnectionState;
        }

        /// <summary>
        /// Same shape as SetHypervisorAddress: null when absent, otherwise each thumbprint trimmed,
        /// keeping the array length and order.
        /// </summary>
        private string[] SetHypervisorSslThumbprints()
        {
            string[] sslThumbprints = null;

            var setParams = DynamicParameters as SetConnectionItemCmdletParameters;
            if (setParams != null && setParams.SSLThumbprint != null)
            {
                sslThumbprints = new string[setParams.SSLThumbprint.Length];
                int count = 0;
                foreach (var thumbprints in setParams.SSLThumbprint)
                {
                    VerboseWriter("One of the entries for the hypervisor ssl thumbprint is '{0}'", thumbprints);
                    sslThumbprints[count] = thumbprints.Trim();
                    count++;
                }


                VerboseWriter("The hypervisor Ssl Thumbprint parameter has been set.");
            }

            return sslThumbprints;
        }




        /// <summary>
        /// Reads set-hosting-unit parameters rather than connection parameters. Each network path
        /// is resolved to a provider path and then reduced to a hypervisor-relative path under the
        /// XDHyp:\ root. An absent parameter gives an empty array, not null.
        /// </summary>
        private void SetNetworkPaths(out string[] networkPaths)
        {
            var setParams = DynamicParameters as SetHostingUnitItemCmdletParameters;

            if (setParams.NetworkPath != null)
            {
                networkPaths = new string[setParams.NetworkPath.Length];
                const string rootPath = @"XDHyp:\";
                for (int index = 0; index < setParams.NetworkPath.Length; ++index)
                {
                    if (SessionState != null)
                    {
                        ProviderInfo pi;
                        PSDriveInfo driveInfo;
                        // Converts the PowerShell path, which may be drive-qualified or relative,
                        // into the provider's internal form without requiring the item to exist.
                        networkPaths[index] = SessionState.Path.GetUnresolvedProviderPathFromPSPath(setParams.NetworkPath[index], out pi, out driveInfo);
                    }

                    // Without a session state no slot has been written yet, so the element passed
                    // here is still null.
                    networkPaths[index] = HostingUnitServiceSdkHelper.ExtractHypervisorPath(networkPaths[index], rootPath);
                }
            }
            else
            {
                networkPaths = Array.Empty<string>();
            }
        }

        /// <summary>
        /// Changes the given connection object in place: the user name, addresses and thumbprints
        /// are each replaced only when non-null. The virtual update is then sent to the service,
        /// and the same object is returned on success.
        /// </summary>
        private ReturnRecord SetVirtualHypervisorConnection(HypervisorConnection connection, SecureString connPassword, string userName, SecureString password, string[] hypervisorAddress, string[] sslThumbprints, out HypervisorConnection hypervisorConnection)
        {
            hypervisorConnection = null;

            PasswordContainer pw = null;
            ReturnRecord ret;
            try
            {
                // The new password wins when one was supplied; otherwise the connection's stored
                // password is sent again.
                pw = password == null ? PasswordContainer.FromSecureString(connPassword) : PasswordContainer.FromSecureString(password);

                if (userName != null)
                {
                    connection.UserName = userName;
                }

                if (hypervisorAddress != null)
                {
                    connection.HypervisorAddress = hypervisorAddress;
                }

                if (sslThumbprints != null)
                {
                    connection.SslThumbprints = sslThumbprints;
                }

                var conn = new WcfConnection(this);
                ret = conn.SetVirtualHypervisorConnection(connection, pw.Password);
            }
            finally
            {
                // The finally block disposes the container even if the service call throws; the
                // null check covers a throw before pw was assigned.
                pw?.Dispose();
            }

            // On failure the out value stays null, although the connection object has already been
            // modified.
            if (ret.Matches(HostStatus.Success))
            {
                hypervisorConnection = connection;
            }

            return ret;
        }

        /// <summary>
        /// PowerShell creates providers through a public parameterless constructor.
        /// </summary>
        public HypervisorProvider()
        {
        }

        /// <summary>
        /// Checks only the keys of a hashtable argument, never its values, and rejects any key
        /// containing one of the listed characters.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
        sealed class ValidateNameCharactersAttribute : ValidateArgumentsAttribute
        {
            public ValidateNameCharactersAttribute(string invalidCharacters)
            {
                this.InvalidCharacters = invalidCharacters;
            }

            private string InvalidCharacters
            {
                get;
                set;
            }

            /// <summary>
            /// Each key is validated through its ToString form, so non-string keys such as numbers
            /// are checked by their text.
            /// </summary>
            protected override void Validate(object arguments, EngineIntrinsics engineIntrinsics)
            {
                foreach (var key in ((Hashtable)arguments).Keys)
                {
                    Validate(key.ToString());
                }
            }
            private void Validate(object arguments)
            {
                if (arguments == null)
                {
                    return;
                }

                string argAsString;
                if (!((argAsString = (arguments as string)) != null))
                {
                    throw new ParameterBindingException("ValidateCharactersAttribute: unsupported argument type.");
                }

                // For example, with "." in the list, the key "a.b" fails and the message lists
                // every invalid character.
                if (argAsString.IndexOfAny(this.InvalidCharacters.ToCharArray()) >= 0)
                {
                    throw new ParameterBindingException("The string contains illegal characters. The following characters are invalid:" + this.InvalidCharacters);
                }
            }
        }

        /// <summary>
        /// Dynamic parameters for creating a hosting unit. NetworkPath is the only mandatory
        /// parameter, and the storage and GPU type path parameters accept an empty array but not
        /// null.
        /// </summary>
        class NewHostingUnitItemCmdletParameters : LoggingAdminCmdletParameters
        {
            [Parameter]
            [ValidateNotNull]
            public string HypervisorConnectionName { set; get; }

            [Parameter]
            [StringToGuidConverter]
            public Guid HypervisorConnectionUid { set; get; }

            [Parameter]
            [ValidateNotNull]
            public string RootPath { set; get; }

            [Parameter(Mandatory = true)]
            [ValidateNotNull]
            public string[] NetworkPath { set; get; }

            [Parameter]
            [ValidateNotNull]
            public string[] AvailabilityZonePath { set; get; }

            [Parameter]
            public SwitchParameter NoVmTagging { set; get; }

            [Parameter]
            public SwitchParameter UseLocalStorageCaching { set; get; }

            [Parameter]
            [ValidateNotNull]
            [AllowEmptyCollection]
            public string[] StoragePath { set; get; }

            [ValidateNotNull]
            [Parameter]
            public string[] PersonalvDiskStoragePath { set; get; }

            [ValidateNotNull]
            [Parameter]
            [AllowEmptyCollection]
            public string[] GpuTypePath { set; get; }

            [Parameter(Mandatory = false)]
            public string CustomProperties { get; set; }

            [Parameter]
            public Guid JobGroup { set; get; }
        }

        /// <summary>
        /// Dynamic parameters for creating a connection. The credential can be given as
        /// HypervisorCredential, SecurePassword or UserName with Password, and only ConnectionType
        /// is mandatory.
        /// </summary>
        class NewConnectionItemCmdletParameters : LoggingAdminCmdletParameters
        {
            [Parameter]
            [ValidateNotNull]
            public string UserName { set; get; }

            [Parameter]
            [ValidateNotNull]
            public string Password { set; get; }

            [Parameter]
            [ValidateNotNull]
            public SecureString SecurePassword { set; get; }

            [Parameter]
            [ValidateNotNull]
            [Credential]
            public PSCredential HypervisorCredential { set; get; }

            [Parameter]
            [ValidateNotNull]
            public string[] HypervisorAddress { set; get; }

            [Parameter(Mandatory = true)]
            public ConnectionType ConnectionType { set; get; }
            [Parameter]
            public SwitchParameter Persist { set; get; }

            [Parameter]
            public string PluginId { set; get; }

            [Parameter(Mandatory = false)]
            [ValidateNotNull]
            public string[] Scope { set; get; }

            /// <summary>
            /// Metadata keys may not contain any of these characters, which the attribute applies
            /// to keys only.
            /// </summary>
            [Parameter(Mandatory = false)]
            [ValidateNotNull]
            [ValidateNameCharacters("\\/;:#.*?=<>|[]()\"'")]
            public Hashtable Metadata { get; set; }

            [Parameter(Mandatory = false)]
            public string CustomProperties { get; set; }

            [Parameter]
            public string[] SSLThumbprint { get; set; }

            [Parameter(Mandatory = false)]
            public Guid? ZoneUid { get; set; }
        }

        /// <summary>
        /// Dynamic parameters for creating a security group; Description is mandatory and must not
        /// be null.
        /// </summary>
        class NewSecurityGroupItemCmdletParameters : LoggingAdminCmdletParameters
        {
            [Parameter(Mandatory = true)]
            [ValidateNotNull]
            public string Description
            {
                get;
                set;
            }

            public override string ToString()
            {
                // The invariant culture keeps the formatted text the same on every locale.
                return string.Format(CultureInfo.InvariantCulture, "NewSecurityGroupItemCmdletParameters[Description='{0}']", this.Description);
            }
        }
        /// <summary>
        /// Admin connection settings shared by the cmdlet parameter classes. String setters also
        /// record whether a value counts as supplied, and properties without [Parameter] are set by
        /// code rather than bound from the command line.
        /// </summary>
        class AdminCmdletParameters
        {
            private string bearerToken;
            private string adminClientIP;
            private string traceParent;
            private string traceState;
            private string virtualSiteId;
            private CmdletAuthType authType;
            private SecurityMode? securityMode;
            private IAuthenticationProfile authenticationProfile;

            [Parameter]
            public string AdminAddress { set; get; }

            public SdkBinding? AdminBinding { set; get; }

            [Parameter]
            [AllowNull]
            public string BearerToken
            {
                get
                {
                    return bearerToken;
                }
                set
                {
                    bearerToken = value;
                    // An empty string counts as not supplied: "" sets BearerTokenSupplied to
                    // false, while any non-empty token sets it to true.
                    BearerTokenSupplied = !string.IsNullOrEmpty(value);
                }
            }

            [Parameter]
            public string AdminClientIP
            {
                get
                {
                    return adminClientIP;
                }
                set
                {
                    adminClientIP = value;
                    AdminClientIPSupplied = !string.IsNullOrEmpty(value);
                }
            }

            [Parameter]
            [AllowNull]
            public string TraceParent
            {
                get
                {
                    return traceParent;
                }
                set
                {
                    traceParent = value;
                    TraceParentSupplied = !string.IsNullOrEmpty(value);
                }
            }

            [Parameter]
            [AllowNull]
            public string TraceState
            {
                get
                {
                    return traceState;
                }
                set
                {
                    traceState = value;
                    TraceStateSupplied = !string.IsNullOrEmpty(value);
                }
            }
            public string EndpointAddress { set; get; }

            [Parameter]
            [AllowNull]
            public string VirtualSiteId
            {
                get
                {
                    return this.virtualSiteId;
                }
                set
                {
                    this.virtualSiteId = value;
                }
            }

            public CmdletAuthType AuthType
            {
                get
                {
                    return this.authType;
                }
                set
                {
                    this.authType = value;
                }
            }

            public SecurityMode? SecurityMode { get => securityMode; set => securityMode = value; }
            public IAuthenticationProfile AuthenticationProfile { get => authenticationProfile; set => authenticationProfile = value; }

            internal bool VirtualSiteIdSupplied { get; private set; }

            internal bool BearerTokenSupplied { get; private set; }

            internal bool AdminClientIPSupplied { get; private set; }

            internal bool TraceParentSupplied { get; private set; }

            internal bool TraceStateSupplied { get; private set; }
        }

        class LoggingAdminCmdletParameters : AdminCmdletParameters
        {
            [Parameter(Mandatory = false)]
            public Guid? LoggingId { get; set; }
        }

        /// <summary>
        /// Removing has no [Parameter] attribute, so only code sets it.
        /// </summary>
        class RemoveItemCmdletParameters : LoggingAdminCmdletParameters
        {
            public bool Removing { get; set; }
        }

        partial class WcfConnection : ISdkHostingUnitService
        {
            /// <summary>
            /// Admin parameters are captured once, when the connection is constructed.
            /// </summary>
            readonly AdminCmdletParameters adminParams;
            readonly HypervisorProvider provider;
            /// <summary>
            /// Client returned by Proxy after ConnectionRetrieval has run.
            /// </summary>
            SdkHostingUnitServiceClient client;

            internal WcfConnection(HypervisorProvider provider)
            {
                this.provider = provider;
                adminParams = provider.GetAdminParameters();
            }

            /// <summary>
            /// Every access runs ConnectionRetrieval before returning the client, so each service
            /// call goes through it.
            /// </summary>
            private ISdkHostingUnitService Proxy
            {
                get
                {
                    ConnectionRetrieval();
                    return client;
                }
            }

            /// <summary>
            /// The root path and each network, storage and personal vDisk path are escaped with
            /// HclEscapeName before sending. The returned hosting unit is escaped only on success,
            /// and every path array must be non-null because each is enumerated.
            /// </summary>
            public ReturnRecord NewHostingUnitForConnectionId(out HostingUnit hostingUnit, string name, Guid connectionId, string rootPath, string[] networkPaths, bool vmTaggingEnabled, bool useLocalStorageCaching, string[] storagePaths, string[] pvdStoragePaths, Guid? loggingId)
            {
                ReturnRecord ret = Proxy.NewHostingUnitForConnectionId(out hostingUnit, name, connectionId, ProviderHelper.HclEscapeName(rootPath, false), networkPaths.Select(x => ProviderHelper.HclEscapeName(x, false)).ToArray(), vmTaggingEnabled, useLocalStorageCaching, storagePaths.Select(x => ProviderHelper.HclEscapeName(x, false)).ToArray(), pvdStoragePaths.Select(x => ProviderHelper.HclEscapeName(x, false)).ToArray(), loggingId);

                if (ret.IsSuccess)
                {
                    HostingUnitServiceSdkHelper.EscapeHostingUnit(hostingUnit);
                }

                return ret;
            }

            /// <summary>
            /// Same as NewHostingUnitForConnectionId, except the connection is identified by name
            /// instead of ID.
            /// </summary>
            public ReturnRecord NewHostingUnitForConnectionName(out HostingUnit hostingUnit, string name, string connectionName, string rootPath, string[] networkPaths, bool vmTaggingEnabled, bool useLocalStorageCaching, string[] storagePaths, string[] pvdStoragePaths, Guid? loggingId)
            {
                ReturnRecord ret = Proxy.NewHostingUnitForConnectionName(out hostingUnit, name, connectionName, ProviderHelper.HclEscapeName(rootPath, false), networkPaths.Select(x => ProviderHelper.HclEscapeName(x, false)).ToArray(), vmTaggingEnabled, useLocalStorageCaching, storagePaths.Select(x => ProviderHelper.HclEscapeName(x, false)).ToArray(), pvdStoragePaths.Select(x => ProviderHelper.HclEscapeName(x, false)).ToArray(), loggingId);

                if (ret.IsSuccess)
                {
                    HostingUnitServiceSdkHelper.EscapeHostingUnit(hostingUnit);
                }

                return ret;
            }
            /// <summary>
            /// Passes straight through to the service, with no escaping of the returned
            /// connections.
            /// </summary>
            public ReturnRecord GetAllHypervisorConnections(out HypervisorConnection[] connections)
            {
                return Proxy.GetAllHypervisorConnections(out connections);
            }

            public ReturnRecord GetAllHypervisorExtendedConnections(out HypervisorConnection[] connections)
            {
                return Proxy.GetAllHypervisorExtendedConnections(out connections);
            }

            /// <summary>
            /// Passes both the name and the ID to the service, which decides availability.
            /// </summary>
            public ReturnRecord CheckHypervisorConnectionIsAvailable(string connectionName, Guid connectionId)
            {
                return Proxy.CheckHypervisorConnectionIsAvailable(connectionName, connectionId);
            }

            /// <summary>
            /// Its capability list is what UpdateHypervisorConnectionByName checks to choose the
            /// parameterized update.
            /// </summary>
            public ReturnRecord GetServiceAddedCapability(out string[] capabilities)
            {
                return Proxy.GetServiceAddedCapability(out capabilities);
            }
        }
    }
}
