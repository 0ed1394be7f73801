using System.Management.Automation;
using Obrotro.Xaxd.Wcf.Client.Models;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using System.ServiceModel;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// This is the parent class for the CommonCmdlets that communicate with the common cmdlets service.
    /// </summary>
    public abstract class CommonCmdletBase : WcfCmdletBase<ICommonCmdlets>
    {
        /// <summary>
        /// The constants are handed to WcfCmdletBase unchanged; this class keeps no state of its
        /// own.
        /// </summary>
        protected CommonCmdletBase(IConstants constants) : base(constants)
        {
        }

        /// <summary>
        /// Creates the client used to communicate with the common cmdlets service.
        /// </summary>
        /// <param name="adminAddress">
        /// The admin service address to connect to.
        /// </param>
        /// <param name="endpointAddress">
        /// The service endpoint address to connect to.
        /// </param>
        /// <param name="adminBinding">
        /// The binding type used to communicate with the admin service.
        /// </param>
        protected override ICommonCmdlets CreateProxy(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            // Every setting is passed through unchanged, so each call gives a new client bound to
            // this call's address, binding, authentication and trace context.
            return new CommonCmdletsClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }
    }
}
