/*
 * Describes a numeric printing setting: a State and a non-negative integer Value in a private
 * property bag, plus a static metadata table whose default and minimum match the property's
 * fallback and check. Value reads as 0 until set, and State must be set before it is read. Only a
 * lower bound applies, and the metadata places this setting in the user phase.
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
    public sealed class UpsPrintStreamInputBandwidthLimit
    {
        /// <summary>
        /// Holds "State" and "Value" boxed by name; each key exists only after its setter runs.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public UpsPrintStreamInputBandwidthLimit()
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
                // An unset Value reports 0, the metadata default, without storing it, so an unset
                // value and a stored 0 read the same.
                if (!_properties.ContainsKey("Value")) {
                    return 0;
                }
                return (int) _properties["Value"];
            }
            set
            {
                // Zero and any larger number are stored; only negatives throw, before the store,
                // so the earlier value stays. For example, -5 throws and 0 is kept.
                if (value < 0) {
                    throw new InvalidOperationException(Resources.Printing.UpsInvalidBandwidth_ValidationMessage);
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
            // Only ValidationMin is given, matching a setter with no upper limit. The default and
            // the bound are both "0".
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", @"ICA\Printing\UniversalPrintServer" },
                { "default", "0" },
                { "ValidationMin", "0" },
                { "ValidationMessage", "Resources.Printing.UpsInvalidBandwidth_ValidationMessage" },
                { "sv", "P=XD,7.24,*,B;" },
                { "RelatedSettings", "UpsEnable;UpsCgpPort" },
                { "NamePrefix", "PrintingPolicies" },
                { "Template.Parameter.phase", "$cpt:Phase.User" },
                { "Template.Parameter.path", "PrintingPolicies" },
                { "Template.Parameter.name", "UPClientOutputBandwidthLimit" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "UpsPrintStreamInputBandwidthLimit" },
            }; // do not remove final semicolon
        }
    }
}
