using Obrotro.Fma.Sdk.CommonCmdlets;
namespace Obrotro.Configuration.Sdk.DataStore.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using System;
    using System.Management.Automation;
    using System.ServiceModel;

    /// <summary>
    ///     Returns the version of the Configuration Database currently installed.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ConfigInstalledDBVersion")]
    [OutputType(typeof (Version))]
    public class GetConfigInstalledDBVersionCommand : GetInstalledDBVersionCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetConfigInstalledDBVersionCommand"/> class.
        /// </summary>
        public GetConfigInstalledDBVersionCommand()
            : base(Constants.Instance)
        {
        }
    }
}
