using System;
using System.Management.Automation;
using Obrotro.Configuration.Sdk;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.Configuration.Sdk.Commands
{
    /// <summary>
    /// Rename an existing Obrotro Virtual Apps and Desktops configuration zone.
    /// </summary>
    [Cmdlet(VerbsCommon.Rename, "ConfigZone", DefaultParameterSetName = "ByInputObject"), OutputType(typeof(Zone))]
    public class RenameConfigZoneCommand : RenameCmdletBase<Zone>
    {
        /// <summary>
        /// The Zone object to be renamed.
        /// </summary>
        [Parameter(ParameterSetName = "ByInputObject", Position = 1, Mandatory = true, ValueFromPipeline = true)]
        public Zone InputObject { get; set; }

        /// <summary>
        /// The UID of the Zone.
        /// </summary>
        [Parameter(ParameterSetName = "ById", Position = 1, Mandatory = true, ValueFromPipelineByPropertyName = true)]
        public Guid Uid { get; set; }          

        /// <summary>
        /// The Name of the object.
        /// </summary>
        [Parameter(ParameterSetName = "ByName", Position = 1, Mandatory = true, ValueFromPipelineByPropertyName = true)]
        public string Name { get; set; }        
        
        //need this to prevent '\' and '|' in name
        [ValidateCharacters("\\/#?<>|[]")]
        [ValidateNotNullOrEmpty]
        [ValidateLength(1, 64)]
        [Parameter(ParameterSetName = "ByInputObject", Position = 2, Mandatory = true)]
        [Parameter(ParameterSetName = "ById", Position = 2, Mandatory = true)]
        [Parameter(ParameterSetName = "ByName", Position = 2, Mandatory = true)]
        public string NewName { get; set; }

        #region Wcf proxy
        /// <summary>
        /// Rename uses the service's general update operation rather than a dedicated rename call.
        /// NewName gets the same character and length rules as New-ConfigZone's Name in all three
        /// parameter sets, so a rename cannot produce a name that creation would reject.
        /// </summary>
        protected override void RegisterWcfProxy()
        {
            this.ProxyCall = Proxy.SetConfigZone;
        }
        #endregion Wcf proxy
    }
}
