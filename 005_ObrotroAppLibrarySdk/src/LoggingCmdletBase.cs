using System;
using System.Linq;
using System.Management.Automation;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;


namespace Obrotro.AppLibrary.Sdk
{
    /// <summary>
    /// Base class for all cmdlets. Contains common properties and service proxy.
    /// </summary>
    public abstract class LoggingCmdletBase : global::Obrotro.Fma.Sdk.CommonCmdlets.LoggingCmdletBase<IPowerShellSdk>, IDisposable
    {

        /// <summary>
        /// Constructor
        /// </summary>
        protected LoggingCmdletBase() :
            base((Fma.Sdk.CommonCmdlets.IConstants)Constants.Instance)
        {
        }

        /// <summary>
        /// Create proxy based on settings
        /// </summary>
        /// <param name="adminAddress">Admin service address</param>
        /// <param name="endpointAddress">Specified endpoint address</param>
        /// <param name="adminBinding">Admin service binding</param>
        /// <param name="authType">Auth type</param>
        /// <param name="bearerToken">Bearer token</param>
        /// <param name="adminClientIP">Client IP</param>
        /// <param name="traceParent">Trace id</param>
        /// <param name="traceState">Trace state</param>
        /// <param name="log">Log instance</param>
        /// <param name="virtualSiteId">Virtual site id</param>
        /// <param name="authenticationProfile">Authentication profile</param>
        /// <param name="securityMode">Security mode</param>
        /// <returns>Service proxy</returns>
        protected override IPowerShellSdk CreateProxy(string adminAddress, string endpointAddress, SdkBinding? adminBinding,
            CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId,
            IAuthenticationProfile authenticationProfile, System.ServiceModel.SecurityMode? securityMode)
        {
            // Every setting is forwarded unchanged and in order, nulls included. Binding and
            // security mode are not checked or defaulted here.
            return new PowerShellSdkClient(adminAddress, endpointAddress, adminBinding,
                authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        public void Dispose()
        {
            // Passing true tells overrides the call comes from Dispose, so they may release
            // managed resources. This class's own Dispose(bool) does nothing, so any cleanup has
            // to come from a derived class's override.
            this.Dispose(true);
            // This class declares no finalizer. The call keeps the standard dispose pattern, so a
            // finalizer added by a derived class does not run after disposal.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose method used by GC
        /// </summary>
        /// <param name="disposing">True when called from Dispose</param>
        protected virtual void Dispose(bool disposing)
        {
        }

    }
}
