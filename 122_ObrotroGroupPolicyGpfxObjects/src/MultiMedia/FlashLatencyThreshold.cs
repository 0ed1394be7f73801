/*
 * Models a numeric setting with a StateDefault State and an int Value, both boxed in a private
 * dictionary keyed by property name. The Value setter enforces the range 0 to 5000 inclusive, the
 * same bounds listed as ValidationMin and ValidationMax in ReadMetadata. An unset Value reads as
 * 30, matching the "default" entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;





using Obrotro.GroupPolicy.GpfxObjects.Resources;


namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class FlashLatencyThreshold
    {
        private readonly Dictionary<string, object> _properties;

        public FlashLatencyThreshold()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// The State property
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // No fallback: State throws KeyNotFoundException if read before being set.
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }


        [Description("SettingParameter"), DataMember]
        public int Value
        {
            get
            {
                // Returns 30 without storing it when Value was never assigned.
                if (!(_properties.ContainsKey("Value")))
                  {  return 30; }
                return (int)_properties["Value"];
            }

            set
            {
                // Bounds are inclusive: 0 and 5000 are stored, while -1 or 5001 throw
                // InvalidOperationException with the localized message and leave any earlier Value
                // in place.
                if (value < 0 || value > 5000) 
                {
                    throw new InvalidOperationException(Resources.MultiMedia.HDXFlashLatencyThreshold_ValidationMessage);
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

        public static Dictionary<string, string> ReadMetadata()
        {
            // ValidationMessage here holds the resource path as text, not the message itself; the
            // setter reads the actual string from the resource class.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", "ICA\\AdobeFlashDelivery\\HDXMediaStreamForFlash" },
                { "LegacyName0", "ICA\\Multimedia\\HDXMediaStreamForFlash\\FlashLatencyThreshold" },
                { "default", "30" },
                { "ValidationMin", "0" },
                { "ValidationMax", "5000" },
                { "ValidationMessage", "Resources.MultiMedia.HDXFlashLatencyThreshold_ValidationMessage" },
                { "ExternalName", "FlashLatencyThreshold" },
                { "sv", "P=XA;P=XD,5.0,5.6" },
                { "RelatedSettings", "HDXFlashDefaultBehavior;HDXFlashBackwardsCompatibility" },
                { "NamePrefix", "MultimediaPolicies" },
                { "Template.Parameter.phase", "$gpfx:Phase.User" },
                { "Template.Parameter.path", "MultimediaPolicies" },
                { "Template.Parameter.name", "HDXFlashLatencyThreshold" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "HDXFlashLatencyThreshold" }
            };

            return metadata;
        }
    }
}
