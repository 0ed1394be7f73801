/*
 * Describes an enumerated printing setting: a State plus a Value of type SslCipherSuiteEnum, kept
 * in a private property bag, with static metadata naming the enum type and its default member.
 * Value reads as SslCipherSuiteEnum.ALL until set, and State must be assigned before it is read.
 * The Value setter stores whatever it is given.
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
    public sealed class UpcSslCipherSuite
    {
        /// <summary>
        /// Holds "State" and "Value" by name; keys exist only once set.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public UpcSslCipherSuite()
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
        public SslCipherSuiteEnum Value
        {
            get
            {
                // Falls back to ALL without storing it; this matches the "default" text in
                // ReadMetadata.
                if (!_properties.ContainsKey("Value")) {
                    return SslCipherSuiteEnum.ALL;
                }
                return (SslCipherSuiteEnum) _properties["Value"];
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
            // The default is written as the enum member's name and enumerationType as the enum
            // type's name, so renaming either in code means updating these strings.
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", @"ICA\Printing\UniversalPrintServer" },
                { "default", "ALL" },
                { "enumerationType", "SslCipherSuiteEnum" },
                { "EditUI", "SimpleEnumeration" },
                { "sv", "P=XD,7.24,*,B;" },
                { "RelatedSettings", "UpsEnable;UpsHttpPort;UpsCgpPort;UpcSslEnable;UpcSslFips;UpcSslComplianceMode;UpcSslProtocolVersion;UpcSslCipherSuite;UpcSslHttpsPort;UpcSslCgpPort" },
                { "NamePrefix", "PrintingPolicies" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "PrintingPolicies" },
                { "Template.Parameter.name", "UpcSslCipherSuite" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "UpcSslCipherSuite" },
            }; // do not remove final semicolon
        }
    }
}
