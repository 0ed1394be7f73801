/*
 * Describes an enumerated printing setting: a State plus a Value of type EnableUPSenum, kept in a
 * private property bag, with static metadata naming the enum type and its default member. Value
 * reads as EnableUPSenum.UpsDisabled until set, and State must be assigned before it is read.
 * RelatedSettings points to UpsHttpPort.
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
    public sealed class UpsEnable
    {
        /// <summary>
        /// Holds "State" and "Value" by name; keys exist only once set.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public UpsEnable()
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
        public EnableUPSenum Value
        {
            get
            {
                // Falls back to UpsDisabled without storing it, matching the "default" entry in
                // ReadMetadata.
                if (!_properties.ContainsKey("Value")) {
                    return EnableUPSenum.UpsDisabled;
                }
                return (EnableUPSenum) _properties["Value"];
            }
            set
            {
                // Stores the given value with no check.
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
        }

        // Returns default Metadata values for a fresh GpfxObjects.
        public static Dictionary<String, String> ReadMetadata()
        {
            // "UpsDisabled" and "EnableUPSenum" are the member and type names as text, so they
            // must follow any renaming in the enum.
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", @"ICA\Printing\UniversalPrintServer" },
                { "default", "UpsDisabled" },
                { "enumerationType", "EnableUPSenum" },
                { "EditUI", "SimpleEnumeration" },
                { "sv", "P=XD,7.24,*,B;" },
                { "RelatedSettings", "UpsHttpPort" },
                { "NamePrefix", "PrintingPolicies" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "PrintingPolicies" },
                { "Template.Parameter.name", "UpsEnable" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "UpsEnable" },
            }; // do not remove final semicolon
        }
    }
}
