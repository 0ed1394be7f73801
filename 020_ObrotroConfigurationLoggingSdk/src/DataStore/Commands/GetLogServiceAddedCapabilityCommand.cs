using System;
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Collections.Generic;

namespace Obrotro.ConfigurationLogging.Sdk.DataStore.Commands
{
    /// <summary>
    /// This command gets the list of capabilities that the specified service instance is using.
    /// <para/>
    /// <para>When a service is initially installed, it only provides a set of fundamental capabilities. 
    /// When a plug-in is installed on the service instance, the Configuration Logging Service can use
    /// the added capabilities. You can use this command to get 
    /// the list of capabilities that plug-in provides.</para>
    /// </summary>
    /// <remarks>Session parameters are inherited from the parent class.</remarks>
    [Cmdlet(VerbsCommon.Get, "LogServiceAddedCapability", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(string))]
    public class GetLogServiceAddedCapabilityCommand : GetServiceAddedCapabilityMultipleCommand
    {
        /// <summary>
        /// C'tor.
        /// </summary>
        public GetLogServiceAddedCapabilityCommand()
            : base(Constants.Instance)
        {
        }

        /// <summary>
        /// Override to return embedded plug-in capabilities
        /// </summary>
        protected override IList<String> PlugInSupportedCapabilities()
        {
            // The base plug-in capabilities are kept, and the four built-in ones are appended. The
            // result is read-only, so callers cannot change the advertised list.
            return (new List<string>(base.PlugInSupportedCapabilities())
                        {
                            "PropertyFiltering",
                            "FeatureToggle",
                            "AdminLevel",
                            "ConfigLoggingDBPurge"
                        }).AsReadOnly();
        }
    }
}
