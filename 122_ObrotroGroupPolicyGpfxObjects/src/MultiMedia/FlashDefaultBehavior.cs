/*
 * Models a setting with two parts, a StateDefault State and a FlashBehaviorOption Value, both
 * stored boxed in one private dictionary keyed by property name. Value falls back to
 * FlashBehaviorOption.Enable while unset, matching the "default" metadata entry, while State has
 * no fallback. ReadMetadata returns the descriptive string table, including the enumeration type
 * name and a semicolon-separated list of related settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;




namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class FlashDefaultBehavior
    {
        private readonly Dictionary<string, object> _properties;

        public FlashDefaultBehavior()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// The State property
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // Unlike Value, State has no fallback: reading it before assignment throws
            // KeyNotFoundException.
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }


        [Description("SettingParameter"), DataMember]
        public FlashBehaviorOption Value
        {
            get
            {
                // A missing key means Value was never assigned. Enable is returned without being
                // stored, so the dictionary stays unchanged.
                if (!(_properties.ContainsKey("Value")))
                  {  return FlashBehaviorOption.Enable; }
                return (FlashBehaviorOption)_properties["Value"];
            }

            set
            {
                // Any enum value is accepted; no range check is made here.
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
                    }

        public static Dictionary<string, string> ReadMetadata()
        {
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", "ICA\\AdobeFlashDelivery\\HDXMediaStreamForFlash" },
                { "default", "Enable" },
                { "enumerationType", "EnumFlashBehavior" },
                { "EditUI", "SimpleEnumeration" },
                { "ExternalName", "FlashDefaultBehavior" },
                { "sv", "P=XA,6.5;P=XD,5.6,7.23" },
                { "RelatedSettings", "HDXFlashUrlCompatibilityList;HDXFlashServerSideContentFetchingWhitelist;HDXFlashBackwardsCompatibility;HDXFlashEnable" },
                { "NamePrefix", "MultimediaPolicies" },
                { "Template.Parameter.phase", "$gpfx:Phase.User" },
                { "Template.Parameter.path", "MultimediaPolicies" },
                { "Template.Parameter.name", "HDXFlashDefaultBehavior" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "HDXFlashDefaultBehavior" }
            };

            return metadata;
        }
    }
}
