/*
 * Describes a single on/off printing setting whose only parameter is its State, kept in a private
 * property bag, along with a static table of metadata strings giving its category, default, editor
 * and template names. State must be assigned before it is read, and ReadMetadata needs no
 * instance.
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
    public sealed class AutoCreatePDFPrinter
    {
        /// <summary>
        /// Holds the setting's values by name; only the "State" key is used here, and it is absent
        /// until the State setter has run.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public AutoCreatePDFPrinter()
        {
           _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// State carries the SettingParameter description here because this setting has no separate
        /// Value property.
        /// </summary>
        [DataMember, Description("SettingParameter")]
        public State State
        {
            get
            {
                // Indexing a missing key throws KeyNotFoundException, so reading State on a fresh
                // object fails until State has been set.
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
            // A new case-insensitive dictionary is built on every call, so callers may change
            // their copy freely. Lookups such as "DEFAULT" find "default". A repeated key in the
            // initializer would throw ArgumentException on each call.
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", @"ICA\Printing\ClientPrinters" },
                { "default", "false" },
                { "UI_EnabledDisabled", "" },
                { "sv", "P=XD,7.24,*,B;" },
                { "NamePrefix", "PrintingPolicies" },
                { "Template.Parameter.phase", "$cpt:Phase.User" },
                { "Template.Parameter.path", "PrintingPolicies" },
                { "Template.Parameter.name", "AutoCreatePDFPrinter" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", "AutoCreatePDFPrinter" },
            }; // do not remove final semicolon
        }
    }
}
