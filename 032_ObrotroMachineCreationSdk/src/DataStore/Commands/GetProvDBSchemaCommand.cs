/*
 * Returns this service's database schema as strings, using the shared GetDBSchemaCommand
 * configured through Constants.Instance.
 */
using System;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.MachineCreation.Sdk.DataStore.Commands
{
    [Cmdlet(VerbsCommon.Get, "ProvDBSchema")]
    [OutputType(typeof(String))]
    public class GetProvDBSchemaCommand : Obrotro.Fma.Sdk.CommonCmdlets.GetDBSchemaCommand
    {
        public GetProvDBSchemaCommand()
            : base(Constants.Instance)
        {}
    }
}
