/*
 * Describes a multi-string printing setting: a list of server entries supplied at construction
 * plus a State, both kept in a private property bag, with static metadata naming its category, its
 * editors and the out-of-service threshold setting it relates to. The list has no setter; callers
 * change it by editing the collection that Values returns. State must be assigned before it is
 * read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.GroupPolicy.GpfxObjects.Resources;


namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{

    [DataContract,
    Description("ObrotroGpfxSetting")]
    public sealed class LoadBalancedPrintServers
    {
        /// <summary>
        /// Keyed by property name; "Values" is stored by the constructor, and "State" appears only
        /// once its setter runs.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public LoadBalancedPrintServers(Collection<string> initialValues)
        {
           _properties = new Dictionary<string, object>();
           // Stores the caller's own collection instance, so changes made through either reference
           // show up in Values; a null argument is stored as null, and Values then returns null.
           _properties["Values"] = initialValues;
        }

        [DataMember]
        public StateDefault State
        {
            get
            {
                // Throws KeyNotFoundException until State has been assigned.
                return (StateDefault) _properties["State"];
            }
            set
            {
                _properties["State"] = value;
            }
        }

        [DataMember, Description("SettingParameter")]
        public Collection<string> Values
        {
            get
            {
                // When the key is missing, a new empty collection is returned without being
                // stored, so items added to it are not kept.
                if (!_properties.ContainsKey("Values")) {
                    return new Collection<string>();
                }
                return (Collection<string>) _properties["Values"];
            }
        }

        public void Validate()
        {
        }

        // Returns default Metadata values for a fresh GpfxObjects.
        public static Dictionary<String, String> ReadMetadata()
        {
            // The default entry is empty and no validation bounds are given. RelatedSettings names
            // PrintServersOutOfServiceThreshold, whose metadata lists this setting in return.
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", @"ICA\Printing\UniversalPrintServer" },
                { "default", "" },
                { "EditUI", "PrintServers" },
                { "sv", "P=XD,7.24,*,B;" },
                { "RelatedSettings", "PrintServersOutOfServiceThreshold" },
                { "NamePrefix", "PrintingPolicies" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "PrintingPolicies" },
                { "Template.Parameter.name", "LoadBalancedPrintServers" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" },
                { "Template.InternalName", "LoadBalancedPrintServers" },
            }; // do not remove final semicolon
        }
    }
}
