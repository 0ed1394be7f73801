/*
 * Three thin cmdlets get the service's status, remove service metadata and get service details by
 * reusing the common shared-library commands. Each one only passes Constants.Instance to its base
 * constructor, so all parameters and processing come from the base classes.
 */
using System.Collections.Generic;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.ServiceCore;


namespace Obrotro.ADIdentity.Sdk.Management.Commands
{
    [Cmdlet(VerbsCommon.Get, "AcctServiceStatus")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class GetAcctServiceStatusCommand : GetServiceStatusCommand
    {
        public GetAcctServiceStatusCommand() : base(ADIdentity.Sdk.Constants.Instance) { }
    }

    [Cmdlet(VerbsCommon.Remove, "AcctServiceMetadata", DefaultParameterSetName = "ById")]
    public class RemoveAcctServiceMetadataCommand : RemoveServiceMetadataCommand
    {
        public RemoveAcctServiceMetadataCommand() : base(ADIdentity.Sdk.Constants.Instance) { }
    }

    [Cmdlet(VerbsCommon.Get, "AcctService", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(Service))]
    public class GetAcctServiceCommand : GetServiceCommand
    {
        public GetAcctServiceCommand() : base(ADIdentity.Sdk.Constants.Instance) { }
    }
}
