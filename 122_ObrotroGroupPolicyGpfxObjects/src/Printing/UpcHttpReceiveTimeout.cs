/*
 * Describes a printing setting made of a State and an integer Value limited to 0 through 60, both
 * held in a private property bag. A static metadata table carries a default, bounds and a message
 * name that agree with the property code. Value reads as 10 until set, State must be set before it
 * is read, and RelatedSettings ties the setting to the UPS enable and port settings.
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
    public sealed class UpcHttpReceiveTimeout
    {
        /// <summary>
        /// Holds "State" and "Value" by name; neither key exists until its setter has run.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public UpcHttpReceiveTimeout()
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
        public int Value
        {
            get
            {
                // Falls back to 10, the metadata default, without storing it.
                if (!_properties.ContainsKey("Value")) {
                    return 10;
                }
                return (int) _properties["Value"];
            }
            set
            {
                // Both ends of the range are inclusive: 0 and 60 are stored, while -1 or 61 throws
                // and leaves the stored value untouched.
                if (value < 0 || value > 60) {
                    throw new InvalidOperationException(Resources.Printing.UpcHttpReceiveTimeout_Invalid);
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
            // ValidationMin and ValidationMax repeat the setter's 0 and 60 as strings, so changing
            // one place without the other makes the editor and the setter disagree.
            // RelatedSettings is a semicolon-separated list of setting names.
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", @"ICA\Printing\UniversalPrintServer" },
                { "default", "10" },
                { "ValidationMin", "0" },
                { "ValidationMax", "60" },
                { "ValidationMessage", "Resources.Printing.UpcHttpReceiveTimeout_Invalid" },
                { "sv", "P=XD,7.24,*,B;" },
                { "RelatedSettings", "UpsEnable;UpsHttpPort;UpcSslHttpsPort" },
                { "NamePrefix", "PrintingPolicies" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "PrintingPolicies" },
                { "Template.Parameter.name", "UpcHttpReceiveTimeout" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "UpcHttpReceiveTimeout" },
            }; // do not remove final semicolon
        }
    }
}
