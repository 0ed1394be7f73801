/*
 * Models a multi-string setting whose Values collection, supplied to the constructor, is checked
 * entry by entry against a regular expression. Instance Validate applies the check only when State
 * is Enabled, while the static Validate checks any given collection regardless of state. Both
 * throw InvalidOperationException with the same localized message, and ReadMetadata carries the
 * same pattern as text under ValidationRegex.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

using System.Collections.ObjectModel;

using System.Linq;
using System.Text.RegularExpressions;

using Obrotro.GroupPolicy.GpfxObjects.Resources;


namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    [Description("ObrotroGpfxSetting"), DataContract]
    public sealed class FlashUrlColorList
    {
        private readonly Dictionary<string, object> _properties;

        public FlashUrlColorList(Collection<string> initialValues) 
        {
            _properties = new Dictionary<string, object>();
            // The given collection is stored by reference, so Values returns it and edits by the
            // caller show through.
            _properties["Values"] = initialValues;
        }

        /// <summary>
        /// The State property
        /// </summary>
        [DataMember]
        public StateDefault State
        {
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
                return (Collection<string>)_properties["Values"];
            }
        }

        public void Validate()
        {
            // Reading State here throws KeyNotFoundException if it was never set, so State must be
            // assigned before Validate runs.
            if (this.State == StateDefault.Enabled)
            {
                // Each entry needs a run of non-whitespace, then whitespace, then six characters
                // from the bracket class followed by a word boundary. The match is unanchored, so
                // "example.com 1a2B3c" passes while "example.com" alone fails. A null entry makes
                // Regex.IsMatch throw ArgumentNullException.
                if (Values.Any(s => !Regex.IsMatch(s, @"([^\s]+)\s+[(0-9)|(a-f)|(A-F)]{6}\b")))
                {
                    throw new InvalidOperationException(Resources.MultiMedia.HDXFlashUrlColorList_ValidationMessage);
                }
             }
        }

        public static void Validate(Collection<string> inputValue)
        {
            // An empty collection passes, since Any finds no failing entry.
            if (inputValue.Any(s => !Regex.IsMatch(s, @"([^\s]+)\s+[(0-9)|(a-f)|(A-F)]{6}\b")))
            {
                throw new InvalidOperationException(Resources.MultiMedia.HDXFlashUrlColorList_ValidationMessage);
            }
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", "ICA\\AdobeFlashDelivery\\HDXMediaStreamForFlash" },
                { "default", "" },
                { "ExternalName", "FlashUrlColorList" },
                { "ValidationRegex", "([^\\s]+)\\s+[(0-9)|(a-f)|(A-F)]{6}\\b" },
                { "ValidationMessage", "Resources.MultiMedia.HDXFlashUrlColorList_ValidationMessage" },
                { "sv", "P=XA,6.5;P=XD,5.2,7.23,B;" },
                { "NamePrefix", "MultimediaPolicies" },
                { "Template.Parameter.phase", "$gpfx:Phase.User" },
                { "Template.Parameter.path", "MultimediaPolicies" },
                { "Template.Parameter.name", "HDXFlashPerURLColorList" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" },
                { "Template.InternalName", "HDXFlashUrlColorList" }
            };

            return metadata;
        }
    }
}
