/*
 * Builds the capability list returned by Get-HypServiceAddedCapability. It starts from the
 * inherited list, adds each Capabilities group in a fixed order, then appends a set of literal
 * names. The result is returned as a read-only wrapper, so callers cannot modify it.
 */
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Collections.Generic;
using Obrotro.Host.Logic;

namespace Obrotro.Host.Sdk.DataStore.Commands
{
   /// <summary> 
   /// Returns the supported capabilities.
   /// </summary> 
   [Cmdlet(VerbsCommon.Get, "HypServiceAddedCapability", DefaultParameterSetName = "AllScripts")]
   [OutputType(typeof(string))]
   public class GetHypServiceAddedCapabilityCommand : Obrotro.Fma.Sdk.CommonCmdlets.GetServiceAddedCapabilityCommand
    {
        public GetHypServiceAddedCapabilityCommand() : base(Constants.Instance)
        { 
        }

        protected override IList<string> PlugInSupportedCapabilities()
        {
            // Copies the base list into a new List, so the appends below do not alter the base
            // collection.
            var returnValue = new List<string>(base.PlugInSupportedCapabilities());
            returnValue.AddRange(Capabilities.CorkAddedCapabilities);
            returnValue.AddRange(Capabilities.IbizaAddedCapabilities);
            returnValue.AddRange(Capabilities.JasperAddedCapabilities);
            returnValue.AddRange(Capabilities.BruinAddedCapabilities);
            returnValue.AddRange(Capabilities.MerlinAddedCapabilities);
            returnValue.AddRange(Capabilities.TP8132PublicProvisioningSdkAddedCapabilities);
            returnValue.AddRange(Capabilities.ConnectionCapabilityAutoRefreshAddedCapabilities);

            // Note these aren't actually implemented by HPD, but are checked for by Studio.
            returnValue.Add("ConfigurationObjectCapabilities");
            returnValue.Add("ZonesSupport");
            returnValue.Add("SslThumbprintSdk");

            // PAE uses this to know if they can use the Get-HypFeatureToggle cmdlet.
            returnValue.Add("FeatureToggle");

            // These names are appended with no condition. List keeps duplicates, so a name that
            // also appears in one of the groups above would be listed twice.
            returnValue.Add("TemporaryStorage");
            returnValue.Add("HypervisorLocalizedStrings");

            return returnValue.AsReadOnly();
        }
    }
}
