/*
 * Models one allow/deny setting as a sealed data-contract class that keeps its State in a private
 * name-keyed dictionary. The static ReadMetadata table holds category and template entries and
 * also names a related setting through the RelatedSettings key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;




namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class FlashBackwardsCompatibility
    {
        /// <summary>
        /// Holds each property value boxed under the property's name; the constructor creates it
        /// empty.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public FlashBackwardsCompatibility()
        {
            _properties = new Dictionary<string, object>();
        }


        [Description("SettingParameter"), DataMember]
        public State State
        {
            // Throws KeyNotFoundException until State has been assigned at least once.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
                    }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Rebuilt on each call with OrdinalIgnoreCase key comparison, so key lookups ignore
            // case and no caller shares another caller's copy.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", "ICA\\AdobeFlashDelivery\\HDXMediaStreamForFlash" },
                { "default", "true" },
                { "UI_EnabledDisabled", string.Empty },
                { "ExternalName", "FlashBackwardsCompatibility" },
                { "sv", "P=XA,6.5;P=XD,5.2,5.6" },
                { "RelatedSettings", "HDXFlashEnable" },
                { "NamePrefix", "MultimediaPolicies" },
                { "Template.Parameter.phase", "$gpfx:Phase.User" },
                { "Template.Parameter.path", "MultimediaPolicies" },
                { "Template.Parameter.name", "HDXFlashBackwardsCompatibility" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", "HDXFlashBackwardsCompatibility" }
            };

            return metadata;
        }
    }
}
