/*
 * Models an allow/deny setting whose State is kept boxed in a private name-keyed dictionary. A
 * static ReadMetadata returns the category, default, "sv" and template strings describing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;




namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class FlashIntelligentFallback
    {
        /// <summary>
        /// Property storage created empty by the constructor and shared by State's getter and
        /// setter.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public FlashIntelligentFallback()
        {
            _properties = new Dictionary<string, object>();
        }


        [Description("SettingParameter"), DataMember]
        public State State
        {
            // Casting back to State works because the setter only ever stores a State; an unset
            // State throws KeyNotFoundException.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
                    }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Each call creates a separate case-insensitive dictionary; "default" holds the text
            // "true", not a bool.
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", "ICA\\AdobeFlashDelivery\\HDXMediaStreamForFlash" },
                { "default", "true" },
                { "UI_EnabledDisabled", string.Empty },
                { "ExternalName", "FlashIntelligentFallback" },
                { "sv", "P=XA,6.5;P=XD,5.2,7.23,B;" },
                { "NamePrefix", "MultimediaPolicies" },
                { "Template.Parameter.phase", "$gpfx:Phase.User" },
                { "Template.Parameter.path", "MultimediaPolicies" },
                { "Template.Parameter.name", "HDXFlashIntelligentFallback" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", "HDXFlashIntelligentFallback" }
            };

            return metadata;
        }
    }
}
