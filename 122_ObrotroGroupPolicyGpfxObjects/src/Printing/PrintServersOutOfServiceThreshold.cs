/*
 * Describes a numeric printing setting: a State and a non-negative integer Value, both stored in a
 * private property bag, plus a static metadata table whose default and minimum match the
 * property's own fallback and check. Value reads as 180 until it is set, while State must be set
 * before it is read. The metadata links this setting to LoadBalancedPrintServers.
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
    public sealed class PrintServersOutOfServiceThreshold
    {
        /// <summary>
        /// Holds "State" and "Value" boxed as objects; each key exists only after its setter has
        /// run.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public PrintServersOutOfServiceThreshold()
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
                // An unset Value reports 180, the same figure as the metadata default, without
                // storing it.
                if (!_properties.ContainsKey("Value")) {
                    return 180;
                }
                return (int) _properties["Value"];
            }
            set
            {
                // Zero is accepted and any negative number is rejected before anything is stored,
                // so a failed set keeps the earlier value. For example, -1 throws, while 0 and 180
                // are stored.
                if (value < 0) {
                    throw new InvalidOperationException(Resources.Printing.RequirePositiveInteger);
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
            // ValidationMin "0" repeats the setter's lower bound as text. ValidationMessage names
            // the resource the setter throws with, written as a string path rather than as the
            // resource text.
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", @"ICA\Printing\UniversalPrintServer" },
                { "default", "180" },
                { "ValidationMin", "0" },
                { "ValidationMessage", "Resources.Printing.RequirePositiveInteger" },
                { "sv", "P=XD,7.24,*,B;" },
                { "RelatedSettings", "LoadBalancedPrintServers" },
                { "NamePrefix", "PrintingPolicies" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "PrintingPolicies" },
                { "Template.Parameter.name", "PrintServersOutOfServiceThreshold" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "PrintServersOutOfServiceThreshold" },
            }; // do not remove final semicolon
        }
    }
}
