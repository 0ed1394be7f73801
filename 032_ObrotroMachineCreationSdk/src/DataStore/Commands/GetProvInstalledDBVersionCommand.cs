/*
 * Reports the installed database version for this service through the shared
 * GetInstalledDBVersionCommand, configured by Constants.Instance.
 */
using System;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.MachineCreation.Sdk.DataStore.Commands
{
    [Cmdlet(VerbsCommon.Get, "ProvInstalledDBVersion")]
    [OutputType(typeof(Version))]
    public class GetProvInstalledDBVersionCommand : Obrotro.Fma.Sdk.CommonCmdlets.GetInstalledDBVersionCommand
    {
        public GetProvInstalledDBVersionCommand()
            : base(Constants.Instance)
        {}
    }
}
