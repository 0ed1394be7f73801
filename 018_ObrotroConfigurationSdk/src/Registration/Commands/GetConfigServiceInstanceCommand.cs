namespace Obrotro.Configuration.Sdk.Registration.Commands
{
    using Obrotro.Fma.Sdk.Filtering;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Configuration.Sdk.Resources;

    using System.Management.Automation;
    using System.ServiceModel;
    
    /// <summary>
    /// Gets a list of service instances known to the server
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ConfigServiceInstance", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(ServiceInstance))]
    public class GetConfigServiceInstanceCommand : GetServiceInstanceCommand
    {
        /// <summary>
        /// Initializes a new instance of the GetConfigServiceInstanceCommand class.
        /// </summary>
        public GetConfigServiceInstanceCommand() : base(Constants.Instance)
        {
        }
    }
}
