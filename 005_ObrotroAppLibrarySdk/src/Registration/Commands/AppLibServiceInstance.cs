/*
 * Two App Library cmdlets, Get-AppLibServiceInstance and Reset-AppLibServiceGroupMembership, with
 * all behaviour inherited from shared base commands. Each constructor passes the App Library
 * Constants singleton, cast to IConstants, so the base class works against this service.
 */
using System.Management.Automation;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using Obrotro.Fma.Sdk;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.AppLibrary.Sdk.Registration.Commands
{
    #region GetAppLibServiceInstance
    /// <summary>
    /// The only addition here is the constants passed to the base; parameters and output come from
    /// GetServiceInstanceCommand.
    /// </summary>
    [CmdletAttribute(VerbsCommon.Get, "AppLibServiceInstance", DefaultParameterSetName="AllScripts")]
    [OutputType(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
    public class GetAppLibServiceInstanceCommand : Obrotro.Fma.Sdk.CommonCmdlets.GetServiceInstanceCommand
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GetAppLibServiceInstanceCommand()
            : base((Fma.Sdk.CommonCmdlets.IConstants)Obrotro.AppLibrary.Sdk.Constants.Instance)
        {
        }
    }

    #endregion

    #region ResetAppLibServiceGroupMembership
    /// <summary>
    /// Declares ServiceInstance as its output type, and all logic comes from
    /// ResetServiceGroupMembershipCommand.
    /// </summary>
    [CmdletAttribute(VerbsCommon.Reset, "AppLibServiceGroupMembership", DefaultParameterSetName="AllScripts")]
    [OutputType(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
    public class ResetAppLibServiceGroupMembershipCommand : Obrotro.Fma.Sdk.CommonCmdlets.ResetServiceGroupMembershipCommand
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ResetAppLibServiceGroupMembershipCommand()
            : base((Fma.Sdk.CommonCmdlets.IConstants)Obrotro.AppLibrary.Sdk.Constants.Instance)
        {
        }
    }

    #endregion
}
