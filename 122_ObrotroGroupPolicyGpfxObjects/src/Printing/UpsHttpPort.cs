/*
 * Describes a port-number printing setting: a State plus an integer Value limited to 0 through
 * 65535, held in a private property bag, with a static metadata table repeating the default of
 * 8080 and the same bounds. Value falls back to 8080 until set, and State must be assigned before
 * it is read. RelatedSettings links it to UpsEnable and UpsCgpPort.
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
    public sealed class UpsHttpPort
    {
        /// <summary>
        /// Holds "State" and "Value" by name; each key is added by its setter.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public UpsHttpPort()
        {
           _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get
            {
                // Throws KeyNotFoundException when State has not been set.
                return (StateDefault) _properties["State"];
            }
            set
            {
                _properties["State"] = value;
            }
        }

        [DataMember, Description("SettingParameter")]
        public int Value
        {
            get
            {
                // An unset Value reports 8080 without storing it, matching the metadata default.
                if (!_properties.ContainsKey("Value")) {
                    return 8080;
                }
                return (int) _properties["Value"];
            }
            set
            {
                // The range is inclusive: 0 and 65535 pass, while -1 or 65536 throws before the
                // store, so the previous value is kept.
                if (value < 0 || value > 65535) {
                    throw new InvalidOperationException(Resources.Printing.UpsHttpPort_Invalid);
                }
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
        }
        public static void Validate(int inputValue)
        {
        }

        // Returns default Metadata values for a fresh GpfxObjects.
        public static Dictionary<String, String> ReadMetadata()
        {
            // ValidationMin and ValidationMax are the setter's bounds written as strings; keep
            // both in step with the setter.
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", @"ICA\Printing\UniversalPrintServer" },
                { "default", "8080" },
                { "ValidationMin", "0" },
                { "ValidationMax", "65535" },
                { "ValidationMessage", "Resources.Printing.UpsHttpPort_Invalid" },
                { "sv", "P=XD,7.24,*,B;" },
                { "RelatedSettings", "UpsEnable;UpsCgpPort" },
                { "NamePrefix", "PrintingPolicies" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "PrintingPolicies" },
                { "Template.Parameter.name", "UpsHttpPort" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "UpsHttpPort" },
            }; // do not remove final semicolon
        }
    }
}
