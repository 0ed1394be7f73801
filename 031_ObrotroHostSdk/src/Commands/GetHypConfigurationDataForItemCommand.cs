using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Security;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Xaxd.Utils.Strings;

namespace Obrotro.Host.Sdk.Commands
{
    /// <summary>
    /// Provides the configuration data for walked items
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "HypConfigurationDataForItem")]
    [OutputType(typeof(PSObject))]
    public class GetHypConfigurationDataForItemCommand : HostingUnitBasedCmdlet
    {
        /// <summary>
        /// Write results for the Cmdlet
        /// </summary>
        /// <param name="hypervisorConnection">to use to look up the item</param>
        /// <param name="password">for credentials used to create the connection</param>
        /// <param name="itemPath">of the objects to perform the action on</param>
        protected override ReturnRecord PerformWork(HypervisorConnection hypervisorConnection, SecureString password, string itemPath)
        {
            // The path is escaped for the service before the call. Passing the raw provider path
            // could misread special characters.
            string escapedItemPath = ProviderHelper.HclEscapeName(itemPath);
            ReturnRecord result;
            Dictionary<string, object> configData;
            // The plain-text password only lives inside this using block and is disposed right
            // after the call. A null container passes a null password.
            using (var passwordContainer = PasswordContainer.FromSecureString(password))
            {
                result = Proxy.GetConfigurationDataForItem(out configData, hypervisorConnection, passwordContainer?.Password, escapedItemPath);
            }

            VerboseWriter($"The GetConfigurationDataForItem operation returned result {result}");

            // Output is written only on success with data. A failed call still returns its record,
            // so the base class can report it.
            if (result.Matches(HostStatus.Success) && configData != null)
            {
                PSObject location = ConvertCollectionToPsObject(configData);
                WriteObject(location);
            }

            return result;
        }

        /// <summary>
        /// Convert a collection of key value pairs to a PSObject
        /// </summary>
        /// <param name="collection">to convert</param>
        /// <returns>PSObject containing the collection</returns>
        private static PSObject ConvertCollectionToPsObject(Dictionary<string, object> collection)
        {
            // Each dictionary key becomes a note property, so the output shape follows whatever
            // keys the service returns. An empty dictionary yields an object with no properties.
            var psObject = new PSObject();
            foreach (var key in collection.Keys)
            {
                var property = new PSNoteProperty(key, collection[key]);
                psObject.Properties.Add(property);
            }

            return psObject;
        }
    }
}
