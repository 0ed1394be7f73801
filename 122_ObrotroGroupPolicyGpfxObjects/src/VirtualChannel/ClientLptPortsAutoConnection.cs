/*
 * Wraps one value of type State in a private property bag and publishes a fixed metadata table for
 * the setting, rebuilt by ReadMetadata on each call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    [Description("ObrotroGpfxSetting")]
    [DataContract(Name = "ClientLptPortsAutoConnection")]
    public sealed class ClientLptPortsAutoConnection
    {
        public ClientLptPortsAutoConnection()
        {
            // The bag starts empty, so reading State before assigning it throws
            // KeyNotFoundException.
            _properties = new Dictionary<string, object>();
        }

        ///<summary>
        /// The setting status (Enabled, Disabled or NotConfigured).
        ///</summary>
        [Description("SettingParameter")]
        [DataMember(Name = "State")]
        public State State
        {
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Three names differ in this table. The class and ExternalName are
        /// ClientLptPortsAutoConnection, while Template.Parameter.name and Template.InternalName
        /// are AutoConnectClientLptPorts. NamePrefix is IOPolicies and the path is IO.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { {"ObrotroCategory", "ICA\\Ports"}, {"default", "false"}, {"UI_EnabledDisabled", string.Empty}, {"ExternalName", "ClientLptPortsAutoConnection"}, {"sv", "P=XA;P=XD,5.0,5.6;P=XD,7.9,*"}, {"RelatedSettings", "AllowLptPortRedirection"}, {"NamePrefix", "IOPolicies"}, {"Template.Parameter.phase", "$gpfx:Phase.User"}, {"Template.Parameter.path", "IO"}, {"Template.Parameter.name", "AutoConnectClientLptPorts"}, {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "AutoConnectClientLptPorts"} };
        }

        // ReSharper disable InconsistentNaming
        private readonly Dictionary<string, object> _properties;
        // ReSharper restore InconsistentNaming
    }
}
