using System;
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;

using Obrotro.Storefront.Sdk;
using Obrotro.Storefront.Sdk.Commands;

using ArthurConstants = Obrotro.Storefront.Sdk.Constants;
using Obrotro.Storefront.Sdk.DataStore.Commands;


namespace Obrotro.Storefront.Sdk.DataStore.Commands
{
    /// <summary>
    /// Represent a StoreFront PowerShell Commandlet of the same name.
    /// This commandlet implements the corresponding web service API: GetSfInstalledDBVersion,
    /// and is associated with the DataStore service.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "SfInstalledDBVersion")]
    [OutputType(typeof(Version))]
    public class GetSfInstalledDBVersionCommand : GetInstalledDBVersionCommand
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GetSfInstalledDBVersionCommand() : base(ArthurConstants.Instance)
        {
        }
    }
}
