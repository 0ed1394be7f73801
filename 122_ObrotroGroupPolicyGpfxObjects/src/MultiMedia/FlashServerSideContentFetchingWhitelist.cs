/*
 * Models a multi-string setting with a StateDefault State and a Values collection, both held in a
 * private dictionary keyed by property name. The constructor stores the caller's collection under
 * "Values". Since Values has no setter, the list is changed by editing the collection it returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

using System.Collections.ObjectModel;



namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class FlashServerSideContentFetchingWhitelist
    {
        private readonly Dictionary<string, object> _properties;

        /// <summary>
        /// initialValues is stored as given, so the caller and this object refer to the same
        /// collection and later edits by either are visible to both. A null argument makes Values
        /// return null.
        /// </summary>
        public FlashServerSideContentFetchingWhitelist(Collection<string> initialValues) 
        {
            _properties = new Dictionary<string, object>();
            _properties["Values"] = initialValues;
        }

        /// <summary>
        /// The State property
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // Throws KeyNotFoundException if State is read before any assignment.
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }


        [Description("SettingParameter"), DataMember]
        public Collection<string> Values
        {
            get
            {
                if (!(_properties.ContainsKey("Values")))
                  {  return new Collection<string>(); }
                // Returns the same stored collection instance on every call, so additions made
                // through it persist.
                return (Collection<string>)_properties["Values"];
            }
        }

        public void Validate()
        {
                    }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Built anew on each call with case-insensitive keys; LegacyName0 carries a second
            // category path alongside ObrotroCategory.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", "ICA\\AdobeFlashDelivery\\HDXMediaStreamForFlash" },
                { "LegacyName0", "ICA\\Multimedia\\HDXMediaStreamForFlash\\FlashServerSideContentFetchingWhitelist" },
                { "default", "" },
                { "ExternalName", "FlashServerSideContentFetchingWhitelist" },
                { "sv", "P=XA;P=XD,*,7.23,B;" },
                { "RelatedSettings", "HDXFlashDefaultBehavior" },
                { "NamePrefix", "MultimediaPolicies" },
                { "Template.Parameter.phase", "$gpfx:Phase.User" },
                { "Template.Parameter.path", "MultimediaPolicies" },
                { "Template.Parameter.name", "HDXFlashServerSideContentFetchingWhitelist" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" },
                { "Template.InternalName", "HDXFlashServerSideContentFetchingWhitelist" }
            };

            return metadata;
        }
    }
}
