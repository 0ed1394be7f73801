/*
 * Reports this service's database connection by reusing the shared GetDBConnectionCommand.
 * Constants.Instance binds it to this service, and nothing else is added.
 */
using System;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.MachineCreation.Sdk.DataStore.Commands
{
    [Cmdlet(VerbsCommon.Get, "ProvDBConnection", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(String))]
    public class GetProvDBConnectionCommand : Obrotro.Fma.Sdk.CommonCmdlets.GetDBConnectionCommand
    {
        public GetProvDBConnectionCommand()
            :base(Constants.Instance)
        {}

    }
}
