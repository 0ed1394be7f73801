using System.Collections.Generic;
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Storefront.Sdk;

using ArthurConstants = Obrotro.Storefront.Sdk.Constants;
using Obrotro.Storefront.Sdk.Commands;

using Obrotro.Storefront.Sdk.DataStore.Commands;
using Obrotro.Storefront.Logic;

namespace Obrotro.Storefront.Sdk.DataStore.Commands
{
    /// <summary>
    /// Represent a StoreFront PowerShell Commandlet of the same name.
    /// This commandlet implements the corresponding web service API: GetSfServiceAddedCapability,
    /// and is associated with the DataStore service.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "SfServiceAddedCapability", DefaultParameterSetName = Sdk.ParameterSetName.AllScripts)]
    [OutputType(typeof(string))]
    public class GetSfServiceAddedCapabilityCommand : GetServiceAddedCapabilityCommand
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GetSfServiceAddedCapabilityCommand() : base(ArthurConstants.Instance)
        { }

        /// <summary>
        /// Overriding base class virtual method.
        /// Returns the list of supported capabilities defined in this assembly.
        /// </summary>
        protected override IList<string> PlugInSupportedCapabilities()
        {
            // This copies the base list, so the base's returned collection is never changed.
            List<string> supportedCapabilities = new List<string>(base.PlugInSupportedCapabilities());
            // These added capabilities come after the inherited ones, in that order. The list is
            // not de-duplicated, so a name in both sources appears twice.
            supportedCapabilities.AddRange(Capabilities.ArthurAddedCapabilities);
            // Add feature toggle capabilities here.
            supportedCapabilities.Add("FeatureToggle");
            // The result is a read-only wrapper, so callers cannot change the advertised
            // capabilities.
            return supportedCapabilities.AsReadOnly();
        }
    }
}
