/*
 * Reports the capabilities this service adds by extending the inherited capability list with four
 * fixed entries.
 */
namespace Obrotro.AppLibrary.Sdk.DataStore.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    
    using System.Collections.Generic;
    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Get, "AppLibServiceAddedCapability", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(string))]
    public class GetAppLibServiceAddedCapabilityCommand : GetServiceAddedCapabilityCommand
    {
        #region Public Constructors
        public GetAppLibServiceAddedCapabilityCommand() : base(Constants.Instance)
        {
        }

        #endregion
        #region Protected

        /// <summary>
        /// Base entries come first, then the four strings in the order shown. Duplicates are not
        /// removed, and the list is returned read-only, so callers cannot change it.
        /// </summary>
        protected override IList<string> PlugInSupportedCapabilities()
        {
            return new List<string>(base.PlugInSupportedCapabilities())
            {
                "FeatureToggle",
                "AppLibAppVApplicationsPolicyCmdlet",
                "Fine-grained Activity Reporting",
                "Extended long running task support",
            }.AsReadOnly();
        }

        #endregion

    }
}
