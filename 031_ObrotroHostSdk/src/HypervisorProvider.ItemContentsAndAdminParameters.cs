using System;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Provider;
using System.Management.Automation.Runspaces;
using System.Runtime.InteropServices;
using System.Security;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Xaxd.Utils.Strings;
using Obrotro.Xaxd.Wcf.Client.Models;
using Microsoft.Win32;


namespace Obrotro.Host.Sdk
{
    // ---------------------------------------------
    // ReSharper disable ConvertClosureToMethodGroup
    // ReSharper disable RedundantStringFormatCall
    // ReSharper disable SpecifyStringComparison
    // ReSharper disable SuggestVarOrType_BuiltInTypes
    /// <summary>
    /// This Provider is used to manage hypervisor objects.
    /// </summary>
    public partial class HypervisorProvider : NavigationCmdletProvider, IVerboseWriter
    {
        #region Cmdlet Implementation

        private HypervisorObject[] GetHostingUnitItemOrContents(string nameOrId, string path, bool item)
        {
            VerboseWriter("GetHostingUnitItemOrContents for path {0}", path);
            HostingUnit hostingUnit = GetHostingUnit(nameOrId);
            if (hostingUnit == null)
            {
                // A null result means the hosting unit could not be resolved, and callers must
                // handle a null return.
                return null;
            }

            HypervisorConnection connection = hostingUnit.HypervisorConnection;
            SecureString hypervisorPassword = null;

            string hypervisorPath = HostingUnitServiceSdkHelper.ExtractHypervisorPath(path, DriveRoot);
            string rootPath = HostingUnitServiceSdkHelper.ExtractHypervisorPath(hostingUnit.RootPath, DriveRoot);
            string currentPathPrefix = HostingUnitServiceSdkHelper.ExtractProviderLocationPrefix(path, DriveRoot);

            // The hosting unit's root is prefixed so that the requested path resolves relative to
            // the unit's root on the hypervisor; for a root "/a" and a path "/b" the combined path
            // is "/a/b".
            hypervisorPath = rootPath + hypervisorPath;

            // A root ending in "/" joined to a path starting with "/" produces "//", which this
            // collapses to a single slash. Each "//" is replaced only once, so "///" becomes "//".
            hypervisorPath = hypervisorPath.Replace("//", "/"); // Remove potential duplicate slash

            VerboseWriter("GetHostingUnitItemOrContents for Hypervisor path {0}", hypervisorPath);

            HypervisorObject[] results;
            if (item)
            {
                HypervisorObject host = GetHypervisorItem(hypervisorPath, connection, hypervisorPassword);
                results = new[] { host };
            }
            else
            {
                results = GetHypervisorItemContents(hypervisorPath, rootPath, connection, hypervisorPassword);
            }

            // The results may be null, and individual entries may be null too when a lookup fails
            // without throwing, so both cases are skipped.
            results?.ToList().ForEach(x =>
            {
                if (x != null)
                {
                    // When the root is "/", removing it would delete the leading slash, so the
                    // object path is kept unchanged. Otherwise the root is removed from the start
                    // of the object path only.
                    var relativePath = string.Equals(rootPath, "/") ? x.ObjectPath : x.ObjectPath.RemoveDriveRootFromPath(rootPath);
                    // Hypervisor separators are turned into provider separators, so "/vm1/disk"
                    // becomes "\vm1\disk" after the current location prefix.
                    x.FullPath = currentPathPrefix + relativePath.EscapeAwareReplace('/', '\\');
                    x.AdditionalData.PowerShellEscapeAdditionalData();
                }
            });

            return results;
        }

        /// <summary>
        /// Gets the contents of an item on a hypervisor using WCF.
        /// </summary>
        /// <param name="hypervisorPath">The path of the item on the hypervisor.</param>
        /// <param name="rootPath">The root path on the hypervisor.</param>
        /// <param name="connection">The hypervisor connection.</param>
        /// <param name="password">The hypervisor password.</param>
        /// <returns>If successful, returns the items that live under the specified hypervisor path</returns>
        private HypervisorObject[] GetHypervisorItemContents(string hypervisorPath, string rootPath, HypervisorConnection connection, SecureString password)
        {
            string path = hypervisorPath;
            using (PasswordContainer passwordContainer = PasswordContainer.FromSecureString(password))
            {
                VerboseWriter("GetHypervisorItemContents for path {0}", path);
                bool force = Force.ToBool();
                HypervisorProvider.WcfConnection wcfConnection = new HypervisorProvider.WcfConnection(this);
                ReturnRecord returnRecord;
                HypervisorObject[] result;

                returnRecord = wcfConnection.GetHypervisorItemContents(out result, path, rootPath, connection,
                    passwordContainer.Password, force);

                if (!returnRecord.Matches(HostStatus.Success))
                {
                    var error = CreateErrorRecordForReturnRecord(returnRecord);
                    WriteError(error);
                    // Unless listing recursively, exit out from GetChildItem to end processing
                    if (!getChildItemsRecursively)
                    {
                        ThrowTerminatingError(error);
                    }
                }

                VerboseWriter("GetHypervisorItemContents for path end.");
                // After a non-terminating failure, the result may be null or partial.
                return result;
            }
        }

        /// <summary>
        /// Gets an item on a hypervisor using WCF.
        /// </summary>
        /// <param name="hypervisorPath">The path of the item on the hypervisor.</param>
        /// <param name="connection">The hypervisor connection.</param>
        /// <param name="password">The hypervisor password.</param>
        /// <returns>If successful, returns the item that lives at the specified hypervisor path</returns>
        private HypervisorObject GetHypervisorItem(string hypervisorPath, HypervisorConnection connection, SecureString password)
        {
            string path = hypervisorPath;
            using (PasswordContainer passwordContainer = PasswordContainer.FromSecureString(password))
            {
                VerboseWriter("GetHypervisorItem for path {0}", path);
                HypervisorProvider.WcfConnection wcfConnection = new HypervisorProvider.WcfConnection(this);
                ReturnRecord returnRecord;
                HypervisorObject result;

                returnRecord = wcfConnection.GetHypervisorItem(out result, path, connection, passwordContainer.Password);

                // A failure becomes terminating only for a Get-Item call; for other callers the
                // result is returned as is, and it may be null.
                if (!returnRecord.Matches(HostStatus.Success) && getItemCmdletCall)
                {
                    var error = CreateErrorRecordForReturnRecord(returnRecord);
                    WriteError(error);
                    ThrowTerminatingError(error);
                }

                VerboseWriter("GetHypervisorItem for path end.");
                return result;
            }
        }

        /// <summary>
        /// Determines whether the SDK proxy snap-in is installed or remote PowerShell is in use.
        /// </summary>
        private bool IsSdkProxySnapInInstalled()
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                using (RegistryKey proxyKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\SDKProxy\\Snapin\\v1"))
                {
                    if (proxyKey != null)
                    {
                        return true;
                    }
                }
            }

            // The variable is consulted only when the registry check did not succeed; an unset or
            // empty variable yields false, and any value other than "true" (case ignored) also
            // yields false.
            string remotePosh = SessionState?.PSVariable.GetValue("XDSDKRemotePosh")?.ToString();
            if (!string.IsNullOrEmpty(remotePosh))
            {
                return remotePosh.Equals("true", StringComparison.OrdinalIgnoreCase);
            }

            return false;
        }

        /// <summary>
        /// Gets the authentication mode set in the session.
        /// </summary>
        protected string GetAuthMode()
        {
            return SessionState.PSVariable.GetValue("XDSDKAuth")?.ToString();
        }

        /// <summary>
        /// Gets the proxy address, authenticating first when it is not yet set.
        /// </summary>
        protected string GetProxyAddress()
        {
            string proxyAddress = SessionState.PSVariable.GetValue("XDSDKProxy")?.ToString();
            // When the proxy address is missing, the proxy snap-in is loaded and authentication is
            // run in nested pipelines, and then the variable is read again. The snap-in must be
            // added first, because it provides Get-XDAuthentication.
            if (string.IsNullOrEmpty(proxyAddress))
            {
                Runspace.DefaultRunspace.CreateNestedPipeline("asnp Obrotro.Sdk.Proxy.V1", false).Invoke();
                Runspace.DefaultRunspace.CreateNestedPipeline("Get-XDAuthentication", false).Invoke();
                proxyAddress = SessionState.PSVariable.GetValue("XDSDKProxy")?.ToString();
                if (string.IsNullOrEmpty(proxyAddress))
                {
                    // Authentication may finish without setting the variable, so an empty value
                    // after the retry is reported as an authentication failure instead of being
                    // returned.
                    throw new AdminConnectionException(ReturnCode.AuthenticationFailed, ErrorCategory.AuthenticationError,
                        "Get-XDAuthentication failed: XDSDKProxy not set");
                }
            }

            return proxyAddress;
        }

        /// <summary>
        /// Gets the binding to use for the admin connection, depending on whether websockets are enabled.
        /// </summary>
        protected SdkBinding GetAdminBinding()
        {
            Constants constants = Constants.Instance;
            string websocketsSetting = string.Format(CultureInfo.InvariantCulture, "{0}WebsocketsEnabled", constants.ServiceName);
            bool websocketsEnabled = false;

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                using (RegistryKey snapinsKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\Snapins\\"))
                {
                    if (snapinsKey != null)
                    {
                        // The registry value is cast directly to int, so a value stored with a
                        // non-DWORD type would throw here; when the value is absent it defaults to
                        // 0, meaning disabled.
                        websocketsEnabled = (int)snapinsKey.GetValue(websocketsSetting, 0) != 0;
                    }
                }
            }
            else
            {
                // Off Windows the same setting name is read from a session variable, and only
                // "true" (case ignored) enables websockets.
                string value = SessionState?.PSVariable.GetValue(websocketsSetting)?.ToString();
                websocketsEnabled = !string.IsNullOrEmpty(value) && value.Equals("true", StringComparison.OrdinalIgnoreCase);
            }

            return websocketsEnabled ? SdkBinding.NetHttps : SdkBinding.BasicHttps;
        }

        /// <summary>
        /// The admin connection settings of this call: the cmdlet's dynamic parameters, else the
        /// drive's settings (Set-HypAdminConnection); in the cloud the SDK proxy's address, binding
        /// and sign-in profile.
        /// </summary>
        private AdminCmdletParameters GetAdminParameters()
        {
            var adminParams = DynamicParameters as AdminCmdletParameters ?? new AdminCmdletParameters();
            var drive = HypervisorDriveInfo;
            if (drive != null)
            {
                adminParams.AdminAddress = string.IsNullOrEmpty(adminParams.AdminAddress) ? drive.AdminAddress : adminParams.AdminAddress;
                adminParams.AdminBinding = adminParams.AdminBinding ?? drive.AdminBinding;
                adminParams.BearerToken = adminParams.BearerTokenSupplied ? adminParams.BearerToken : drive.BearerToken;
                adminParams.AdminClientIP = adminParams.AdminClientIPSupplied ? adminParams.AdminClientIP : drive.AdminClientIP;
                adminParams.TraceParent = adminParams.TraceParentSupplied ? adminParams.TraceParent : drive.TraceParent;
                adminParams.TraceState = adminParams.TraceStateSupplied ? adminParams.TraceState : drive.TraceState;
                adminParams.VirtualSiteId = adminParams.VirtualSiteId ?? drive.VirtualSiteId;
            }

            adminParams.EndpointAddress = Constants.Instance.EndpointAddress;
            adminParams.AuthType = adminParams.BearerTokenSupplied ? CmdletAuthType.BearerToken : CmdletAuthType.None;

            if (FmaEnv.IsCloud || FmaEnv.IsRunningOnCloudConnector)
            {
                if (IsSdkProxySnapInInstalled() && GetAuthMode() != "OnPrem")
                {
                    adminParams.AdminAddress = GetProxyAddress();
                    adminParams.AdminBinding = GetAdminBinding();
                    adminParams.AuthenticationProfile = GetAuthenticationProfile(adminParams.AdminAddress.Split('.')[0]);
                    adminParams.VirtualSiteId = adminParams.VirtualSiteId ?? GetVirtualSiteId();
                }
            }

            return adminParams;
        }
        #endregion
    }
}
