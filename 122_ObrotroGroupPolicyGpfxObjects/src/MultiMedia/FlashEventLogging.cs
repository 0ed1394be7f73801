/*
 * Models an allow/deny setting as a sealed data-contract class holding only State, kept boxed in a
 * private dictionary keyed by property name. Static ReadMetadata lists its category, a LegacyName0
 * entry with a second category path, the template parameters and one related setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;




namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class FlashEventLogging
    {
        /// <summary>
        /// Constructor-created store for property values; the key "State" appears only after the
        /// setter runs.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public FlashEventLogging()
        {
            _properties = new Dictionary<string, object>();
        }


        [Description("SettingParameter"), DataMember]
        public State State
        {
            // State must be set before it is read; otherwise the dictionary lookup throws
            // KeyNotFoundException.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
                    }

        public static Dictionary<string, string> ReadMetadata()
        {
            // A fresh dictionary is built per call and compared with OrdinalIgnoreCase, so editing
            // the returned table never leaks into later calls.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", "ICA\\AdobeFlashDelivery\\HDXMediaStreamForFlash" },
                { "LegacyName0", "ICA\\Multimedia\\HDXMediaStreamForFlash\\FlashEventLogging" },
                { "default", "true" },
                { "UI_EnabledDisabled", string.Empty },
                { "ExternalName", "FlashEventLogging" },
                { "sv", "P=XA,6.0,6.0;P=XD,5.0,5.0" },
                { "RelatedSettings", "HDXFlashDefaultBehavior" },
                { "NamePrefix", "MultimediaPolicies" },
                { "Template.Parameter.phase", "$gpfx:Phase.User" },
                { "Template.Parameter.path", "MultimediaPolicies" },
                { "Template.Parameter.name", "HDXFlashEnableLogging" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", "HDXFlashEnableLogging" }
            };

            return metadata;
        }
    }
}
