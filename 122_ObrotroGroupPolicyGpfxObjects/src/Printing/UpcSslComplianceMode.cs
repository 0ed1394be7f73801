/*
 * Describes an enumerated printing setting: a State plus a Value of type CryptoComplianceModeEnum,
 * kept in a private property bag, with static metadata naming the enum type and its default
 * member. Value reads as CryptoComplianceModeEnum.OPEN until set, and State must be assigned
 * before it is read. The Value setter stores any enum value without a check.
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
    public sealed class UpcSslComplianceMode
    {
        /// <summary>
        /// Holds "State" and "Value" by name; each key is added only by its setter.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public UpcSslComplianceMode()
        {
           _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get
            {
                // Throws KeyNotFoundException if State was never assigned.
                return (StateDefault) _properties["State"];
            }
            set
            {
                _properties["State"] = value;
            }
        }

        [DataMember, Description("SettingParameter")]
        public CryptoComplianceModeEnum Value
        {
            get
            {
                // Falls back to OPEN without storing it, matching the "default" entry in
                // ReadMetadata.
                if (!_properties.ContainsKey("Value")) {
                    return CryptoComplianceModeEnum.OPEN;
                }
                return (CryptoComplianceModeEnum) _properties["Value"];
            }
            set
            {
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
        }

        // Returns default Metadata values for a fresh GpfxObjects.
        public static Dictionary<String, String> ReadMetadata()
        {
            // "OPEN" and "CryptoComplianceModeEnum" are the member and type names as text, so they
            // must follow any renaming in the enum.
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", @"ICA\Printing\UniversalPrintServer" },
                { "default", "OPEN" },
                { "enumerationType", "CryptoComplianceModeEnum" },
                { "EditUI", "SimpleEnumeration" },
                { "sv", "P=XD,7.24,*,B;" },
                { "RelatedSettings", "UpsEnable;UpsHttpPort;UpsCgpPort;UpcSslEnable;UpcSslFips;UpcSslComplianceMode;UpcSslProtocolVersion;UpcSslCipherSuite;UpcSslHttpsPort;UpcSslCgpPort" },
                { "NamePrefix", "PrintingPolicies" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "PrintingPolicies" },
                { "Template.Parameter.name", "UpcSslComplianceMode" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "UpcSslComplianceMode" },
            }; // do not remove final semicolon
        }
    }
}
