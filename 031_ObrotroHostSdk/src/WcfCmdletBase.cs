namespace Obrotro.Host.Sdk
{
    using System.Security;
    using System.ServiceModel;

    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Obrotro.Xaxd.Authentication.Interfaces;
    using Obrotro.Xaxd.Authentication.Profiles;
    using Obrotro.Xaxd.Wcf.Client.Models;

    /// <summary>
    /// Wcf client implementation of the ISdkHostingUnitServicer
    /// </summary>
    public abstract class WcfCmdletBase : Obrotro.Fma.Sdk.CommonCmdlets.WcfCmdletBase<ISdkHostingUnitService>
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="WcfCmdletBase" /> class.
        /// </summary>
        protected WcfCmdletBase() : base(Constants.Instance)
        {
            
        }

        /// <summary>
        /// Create the Host SDK Web Service Proxy
        /// </summary>
        /// <param name="adminAddress">
        /// Address of the web service
        /// </param>
        /// <param name="endpointAddress">
        /// The Endpoint Identity address.
        /// </param>
        /// <param name="adminBinding">
        /// The type of binding to set up
        /// </param>
        /// <param name="authType">
        /// The type of Authentication to use
        /// </param>
        /// <param name="bearerToken">
        /// The bearer token to use
        /// </param>
        /// <param name="adminClientIP">
        /// The administrator client IP forwarded by DaaS cloud
        /// </param>
        /// <param name="traceParent">
        /// The trace parent to use
        /// </param>
        /// <param name="traceState">
        /// The trace state to use
        /// </param>
        /// <param name="log">
        /// The Logger to use 
        /// </param>
        /// <param name="virtualSiteId">
        /// The virtual Site id to use 
        /// </param>
        /// <param name="authenticationProfile">
        /// The authentication profile to use
        /// </param>
        /// <param name="securityMode">
        /// The SOAP message security mode.
        /// </param>
        /// <returns>
        /// Wcf Service proxy
        /// </returns>
        protected override ISdkHostingUnitService CreateProxy(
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
            // Every argument is passed through unchanged, so binding, authentication, tracing and
            // security-mode choices come entirely from the base cmdlet.
            return new SdkHostingUnitServiceClient(
                                                       adminAddress,
                                                       endpointAddress,
                                                       adminBinding,
                                                       authType,
                                                       bearerToken,
                                                       adminClientIP,
                                                       traceParent,
                                                       traceState,
                                                       log,
                                                       virtualSiteId,
                                                       authenticationProfile,
                                                       securityMode);
        }
    }
}
