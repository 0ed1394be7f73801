/*
 * Binds the common shared-library cmdlets to this service by passing Constants.Instance to each
 * base constructor. They cover service metadata, database connection, schema, version change
 * scripts, installed version, added capabilities, credentials and connection testing. Apart from
 * that constructor, only the added-capability cmdlet changes behaviour, by extending the
 * capability list the base reports. The rest inherit all their parameters and processing
 * unchanged. The file spans two namespaces, so the metadata cmdlet sits apart from the database
 * cmdlets.
 */
using System;
using System.Management.Automation;
using Obrotro.ADIdentity.DataModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.ServiceCore;
using Obrotro.Fma.Sdk.Utilities.Service;
using Obrotro.Xaxd.Wcf.Client.Models;
using Obrotro.ADIdentity.Logic.Utilities;
using System.Collections.Generic;

namespace Obrotro.ADIdentity.Sdk.Management.Commands
{
    [Cmdlet(VerbsCommon.Set, "AcctServiceMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetAcctServiceMetadataCommand : Fma.Sdk.CommonCmdlets.SetServiceMetadataCommand
    {
        /// <summary>
        /// Passing Constants.Instance here ties the inherited metadata cmdlet to this service.
        /// </summary>
        public SetAcctServiceMetadataCommand()
            : base(Constants.Instance)
        {
        }
    }
}

namespace Obrotro.ADIdentity.Sdk.DataStore.Commands
{
    [Cmdlet(VerbsCommon.Get, "AcctDBConnection", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(string))]
    public class GetAcctDBConnectionCommand : GetDBConnectionCommand
    {
        public GetAcctDBConnectionCommand()
            : base(Constants.Instance)
        {
        }
    }

    [Cmdlet(VerbsCommon.Get, "AcctDBSchema")]
    [OutputType(typeof(string))]
    public class GetAcctDBSchemaCommand : GetDBSchemaCommand
    {
        public GetAcctDBSchemaCommand()
            : base(Constants.Instance)
        {
        }
    }

    [Cmdlet(VerbsCommon.Get, "AcctDBVersionChangeScript")]
    [OutputType(typeof(PSObject))]
    public class GetAcctDBVersionChangeScriptCommand : GetDBVersionChangeScriptCommand
    {
        public GetAcctDBVersionChangeScriptCommand()
            : base(Constants.Instance)
        {
        }
    }

    [Cmdlet(VerbsCommon.Get, "AcctInstalledDBVersion")]
    [OutputType(typeof(Version))]
    public class GetAcctInstalledDBVersionCommand : GetInstalledDBVersionCommand
    {
        public GetAcctInstalledDBVersionCommand()
            : base(Constants.Instance)
        {
        }
    }

    [Cmdlet(VerbsCommon.Get, "AcctServiceAddedCapability", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(string))]
    public class GetAcctServiceAddedCapabilityCommand : GetServiceAddedCapabilityCommand
    {
        public GetAcctServiceAddedCapabilityCommand()
            : base(Constants.Instance)
        {
        }

        /// <summary>
        /// Builds the reported list in a fixed order: the base list, then the Logic capability set,
        /// then FeatureToggle.
        /// </summary>
        protected override IList<string> PlugInSupportedCapabilities()
        {
            // Copying into a new list leaves the base's list untouched while entries are appended.
            List<string> list = new List<string>(base.PlugInSupportedCapabilities());
            list.AddRange(Logic.Capabilities.JasperAddedCapabilities);
            // No duplicate check is made, so a name already present from either earlier source
            // would appear twice.
            list.Add("FeatureToggle");
            // Wrapping the list as read-only keeps callers from changing what is returned.
            return list.AsReadOnly();
        }
    }

    [Cmdlet(VerbsCommon.Set, "AcctDBCredentials", DefaultParameterSetName = "Credentials")]
    public class SetAcctDBCredentialsCommand : SetDBCredentialsCommand
    {
        public SetAcctDBCredentialsCommand()
            : base(Constants.Instance)
        {
        }
    }

    [Cmdlet(VerbsDiagnostic.Test, "AcctDBConnection", DefaultParameterSetName = "DB Connections")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class TestAcctDBConnectionCommand : TestDBConnectionCommand
    {
        public TestAcctDBConnectionCommand()
            : base(Constants.Instance)
        {
        }
    }

}
