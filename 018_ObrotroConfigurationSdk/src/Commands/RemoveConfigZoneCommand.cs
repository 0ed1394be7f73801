using System;
using System.Management.Automation;
using Obrotro.Configuration.Sdk;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.Configuration.Sdk.Commands
{
    /// <summary>
    /// Remove an existing Obrotro Virtual Apps and Desktops configuration zone. Zones that are not virtual, have no Controllers, and are not the last zone can 
    /// be deleted using this command. Moving the Controllers and connectors to the destination zone is left upto the admin 
    /// to do using the New-ConfigServiceAddress cmdlet (see example below)
    /// </summary>
    /// <example>
    /// <code>
    /// C:\PS>$zone = get-ConfigZone -Name HQZone
    ///C:\PS>$connectors = get-ConfigServiceAddress -ZoneUid $zone.Uid
    ///C:\PS>$connectors | new-ConfigServiceAddress -ZoneUid $externalOfficeUid
    ///C:\PS>$controllers = $zone.Controllers
    ///C:\PS>$controllers | new-ConfigServiceAddress 
    /// </code>
    /// 
    /// <include file='DocTemplates.xml' path='docs/members[@name="examples"]'/>
    ///</example>
    [Cmdlet(VerbsCommon.Remove, "ConfigZone", DefaultParameterSetName = "ByInputObject")]
    public class RemoveConfigZoneCommand : RemoveCmdletBase
    {
        /// <summary>
        /// A Zone object, which one can obtain by running Get-ConfigZone.
        /// </summary>
        [Parameter(ParameterSetName = "ByInputObject", Position = 1, Mandatory = true, ValueFromPipeline = true)]
        public Zone[] InputObject { get; set; }

        /// <summary>
        /// The UID of the Zone.
        /// </summary>
        [Parameter(ParameterSetName = "ById", Position = 1, Mandatory = true, ValueFromPipelineByPropertyName = true)]
        public Guid[] Uid { get; set; }

        /// <summary>
        /// Exposes the ById parameter set's values to the base class. It is null unless the ById
        /// set was chosen, so the base class must pick the identifier source by parameter set, not
        /// by non-null checks alone.
        /// </summary>
        protected override Array IdPropertyInternal
        {
            get { return Uid; }
        }

        /// <summary>
        /// The Name of the object.
        /// </summary>
        [Parameter(ParameterSetName = "ByName", Position = 1, Mandatory = true, ValueFromPipelineByPropertyName = true)]
        public string[] Name { get; set; }       

        /// <summary>
        /// Same role for the ByName set; null under the other two sets. Each entry names one zone,
        /// so an array can remove several zones in one call.
        /// </summary>
        protected override string[] NamePropertyInternal
        {
            get { return Name; }
        }

        #region Wcf proxy

        /// <summary>
        /// Binds removal to the service; refusals for zones still in use, or for the last zone,
        /// come back as service status codes, not as local checks.
        /// </summary>
        protected override void RegisterWcfProxy()
        {
            this.ProxyCall = Proxy.RemoveConfigZone;
        }

        #endregion Wcf proxy
    }
}
