/*
 * Models an enumeration setting with a StateDefault State and an EnumVideoLoadManagement Value,
 * both boxed in a private dictionary keyed by property name. An unset Value reads as
 * EnumVideoLoadManagement.Unconfigured, in line with the "Unconfigured" metadata default.
 * ReadMetadata also names the enumeration type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;




namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class VideoLoadManagement
    {
        private readonly Dictionary<string, object> _properties;

        public VideoLoadManagement()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// The State property
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // State has no fallback and throws KeyNotFoundException when read unset.
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }


        [Description("SettingParameter"), DataMember]
        public EnumVideoLoadManagement Value
        {
            get
            {
                // The Unconfigured fallback is returned without being stored, so the key stays
                // absent until the setter runs.
                if (!(_properties.ContainsKey("Value")))
                  {  return EnumVideoLoadManagement.Unconfigured; }
                return (EnumVideoLoadManagement)_properties["Value"];
            }

            set
            {
                // Stores any enum value, including Unconfigured, without checks.
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
                    }

        public static Dictionary<string, string> ReadMetadata()
        {
            // A new case-insensitive dictionary is built per call; "default" holds the enum member
            // name as text.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", "ICA\\Multimedia" },
                { "default", "Unconfigured" },
                { "enumerationType", "EnumVideoLoadManagement" },
                { "EditUI", "SimpleEnumeration" },
                { "sv", "P=XD,7.6,*,B;" },
                { "RelatedSettings", "EnableRAVE" },
                { "NamePrefix", "MultimediaPolicies" },
                { "Template.Parameter.phase", "$gpfx:Phase.User" },
                { "Template.Parameter.path", "MultimediaPolicies" },
                { "Template.Parameter.name", "VideoLoadManagement" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "VideoLoadManagement" }
            };

            return metadata;
        }
    }
}
