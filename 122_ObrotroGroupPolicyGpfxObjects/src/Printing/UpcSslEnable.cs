/*
 * Describes an on/off printing setting whose one parameter is its State, stored in a private
 * property bag. A static metadata table gives its category, a default of false, an allow/deny
 * editor and the UPS and SSL settings it relates to. State must be assigned before it is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.GroupPolicy.GpfxObjects.Resources;


namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{

    [DataContract,
    Description("ObrotroGpfxSetting")]
    public sealed class UpcSslEnable
    {
        /// <summary>
        /// Holds only the "State" key, which exists once the setter has run.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public UpcSslEnable()
        {
           _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// State is the setting's parameter here because there is no Value property.
        /// </summary>
        [DataMember, Description("SettingParameter")]
        public State State
        {
            get
            {
                // Throws KeyNotFoundException on a fresh object until State is set.
                return (State) _properties["State"];
            }
            set
            {
                _properties["State"] = value;
            }
        }

        public void Validate()
        {
        }

        // Returns default Metadata values for a fresh GpfxObjects.
        public static Dictionary<String, String> ReadMetadata()
        {
            // The default is the text "false" rather than a State value, and UI_EnabledDisabled is
            // present with an empty value; the phase is the machine phase.
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", @"ICA\Printing\UniversalPrintServer" },
                { "default", "false" },
                { "UI_EnabledDisabled", "" },
                { "sv", "P=XD,7.24,*,B;" },
                { "RelatedSettings", "UpsEnable;UpsHttpPort;UpsCgpPort;UpcSslEnable;UpcSslFips;UpcSslComplianceMode;UpcSslProtocolVersion;UpcSslCipherSuite;UpcSslHttpsPort;UpcSslCgpPort" },
                { "NamePrefix", "PrintingPolicies" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "PrintingPolicies" },
                { "Template.Parameter.name", "UpcSslEnable" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", "UpcSslEnable" },
            }; // do not remove final semicolon
        }
    }
}
