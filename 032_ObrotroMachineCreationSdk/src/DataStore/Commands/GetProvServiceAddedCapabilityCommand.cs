/*
 * Reports the capabilities this service adds, reusing the shared capability cmdlet and extending
 * its list. The override starts from the base list, appends grouped capability sets from the
 * Capabilities class and then five single names, and returns a read-only view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.MachineCreation.Sdk.DataStore.Commands
{
    [Cmdlet(VerbsCommon.Get, "ProvServiceAddedCapability", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(String))]
    public class GetProvServiceAddedCapabilityCommand : Obrotro.Fma.Sdk.CommonCmdlets.GetServiceAddedCapabilityCommand
    {
        public GetProvServiceAddedCapabilityCommand()
            : base(Constants.Instance) { }

        protected override IList<string> PlugInSupportedCapabilities()
        {
            // The base entries are copied into a new list, so appending names leaves the base
            // collection untouched.
            List<string> capabilities = new List<string>(base.PlugInSupportedCapabilities());
            capabilities.AddRange(MachineCreation.Logic.Capabilities.IbizaAddedCapabilities);
            capabilities.AddRange(MachineCreation.Logic.Capabilities.ExcaliburAddedCapabilities);
            capabilities.AddRange(MachineCreation.Logic.Capabilities.BruinAddedCapabilities);
            capabilities.AddRange(MachineCreation.Logic.Capabilities.MerlinAddedCapabilities);
            capabilities.AddRange(MachineCreation.Logic.Capabilities.TP4760ImageDeploymentAddedCapabilities);
            capabilities.AddRange(MachineCreation.Logic.Capabilities.TP8132PublicProvisioningSdkAddedCapabilities);
            capabilities.AddRange(MachineCreation.Logic.Capabilities.Workflow4AddedCapabilities);
            capabilities.AddRange(MachineCreation.Logic.Capabilities.XA12357FullCloneCapabilities);
            // Names are appended without any duplicate check, so a name found in more than one set
            // appears more than once in the result.
            capabilities.Add("FeatureToggle");
            capabilities.Add("WriteBackCache");
            capabilities.Add("CatalogSizeHinting");
            capabilities.Add("WriteBackCacheDiskIndexTracking");
            capabilities.Add("RemoveProvSchemeLongRunningTask");

            // AsReadOnly wraps the list, so callers cannot add or remove entries.
            return capabilities.AsReadOnly();
        }
    }
}
