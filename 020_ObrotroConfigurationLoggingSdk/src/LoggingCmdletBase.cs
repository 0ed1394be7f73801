/*
 * Ties the shared logging cmdlet base to the configuration logging service. It passes
 * Constants.Instance to the base constructor, and CreateProxy builds a
 * ConfigurationLoggingServiceClient.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Xaxd.Wcf.Client.Models;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using System.ServiceModel;

namespace Obrotro.ConfigurationLogging.Sdk
{
    public abstract class LoggingCmdletBase : Obrotro.Fma.Sdk.CommonCmdlets.LoggingCmdletBase<IConfigurationLoggingService>
    { 
        protected LoggingCmdletBase() : base(Constants.Instance)
        {
        }
        
        /// <summary>
        /// All settings go to the client unchanged and in the same order, so the signature and the
        /// constructor call must change together.
        /// </summary>
        protected override IConfigurationLoggingService CreateProxy(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            return new ConfigurationLoggingServiceClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }
    }
}
