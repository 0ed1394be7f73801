using System;
using System.ServiceModel;
using Obrotro.Fma.Sdk;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;

namespace Obrotro.DelegatedAdmin.Sdk
{
    /// <summary>Abstract base class which provides the standard functionality to all cmdlets.</summary>
    public abstract class WcfCmdletBase : WcfCmdletBase<IDelegatedAdminContract>
    {
        /// <summary>Constructs an instance of the class.  Sets the constants to be used when executing the cmdlet.</summary>
        protected WcfCmdletBase() : base(Constants.Instance)
        {
        }

        /// <summary>This is called by the base class to create a proxy for the target service.</summary>
        /// <param name="adminAddress">The address of the admin service endpoint <see cref="WcfCmdletBase{TContract}.PSAdminAddress" />.</param>
        /// <param name="endpointAddress">The endpoint address <see cref="WcfCmdletBase{TContract}.PSEndpointAddress" />.</param>
        /// <param name="adminBinding">The type of binding <see cref="WcfCmdletBase{TContract}.PSAdminBinding" />.</param>
        /// <param name="authType">The authentication mechanism to use <see cref="WcfCmdletBase{TContract}.PSAuthType" />.</param>
        /// <param name="bearerToken">The bearer token <see cref="WcfCmdletBase{TContract}.PSBearerToken" />.</param>
        /// <param name="adminClientIP">The client IP <see cref="WcfCmdletBase{TContract}.PSAdminClientIP" />.</param>
        /// <param name="traceParent">The trace parent.</param>
        /// <param name="traceState">The trace state.</param>
        /// <param name="log">The main FMA log instance.</param>
        /// <param name="virtualSiteId">The ID of the virtual site <see cref="WcfCmdletBase{TContract}.PSVirtualSiteId" />.</param>
        /// <param name="authenticationProfile">The authentication profile.</param>
        /// <param name="securityMode">The security mode.</param>
        /// <returns>An Administrator proxy.</returns>
        /// <exception cref="System.ArgumentException">If <paramref name="authType" /> is not one of the supported values.</exception>
        protected override IDelegatedAdminContract CreateProxy(
            string adminAddress,
            string endpointAddress,
            SdkBinding? adminBinding,
            CmdletAuthType authType,
            string bearerToken,
            string adminClientIP,
            string traceParent,
            string traceState,
            IFmaLog log,
            string virtualSiteId,
            IAuthenticationProfile authenticationProfile,
            SecurityMode? securityMode)
        {
            // The proxy is created fresh for each cmdlet, while the identity cache it fills is
            // static and outlives it.
            var proxy = new DelegatedAdminContractClient(
                adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
            // Without this call, the Administrator(string) constructor could see no cloud admins
            // and would treat every name as a domain account.
            IdentityHelper.InitialiseCloudIdentityCache(proxy);
            return proxy;
        }
    }
}
