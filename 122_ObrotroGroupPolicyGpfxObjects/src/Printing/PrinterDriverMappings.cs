/*
 * Holds one printing group policy setting: a State and a list of strings, both kept in a
 * string-keyed property dictionary. The constructor seeds the list, and State must be assigned
 * before it is read. Static helpers convert between semicolons and the two-character text
 * backslash-zero, cache paper size names, and return the setting's descriptive key/value pairs.
 */
using Obrotro.GroupPolicy.GpfxObjects.Contracts;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class PrinterDriverMappings
    {
        /// <summary>
        /// Shared by all instances and null until the first PaperSizeNames call fills it.
        /// </summary>
        private static Dictionary<int, string> _paperSizeNames;
        private readonly Dictionary<string, object> _properties;

        public static string FormatValue(string value)
        {
            // The verbatim literal matches a backslash followed by a zero, not a NUL character, so
            // each such pair becomes a semicolon.
            return value.Replace(@"\0", ";");
        }

        public static Dictionary<int, string> PaperSizeNames()
        {
            // Built once from PrinterSettings.AllPaperSizes with keys cast to int. Later calls
            // return the same dictionary object, so a caller's edits are seen by every later
            // caller.
            if (_paperSizeNames == null)
            {
                _paperSizeNames = PrinterSettings.AllPaperSizes.ToDictionary(v => (int)v.Key, v => v.Value);
            }
            return _paperSizeNames;
        }

        public static string LocalizedValue(string s)
        {
            // Reverse of FormatValue: each semicolon becomes a backslash followed by a zero.
            return s.Replace(";", @"\0");
        }

        public PrinterDriverMappings(Collection<string> initialValues)
        {
            _properties = new Dictionary<string, object>();
            // Stored as given, so a null argument makes Values return null instead of the default
            // list.
            _properties["Values"] = initialValues;
        }

        [DataMember]
        public StateDefault State {
            // Throws KeyNotFoundException if State is read before it has been set.
            get { return (StateDefault) _properties["State"]; }
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public Collection<string> Values {
            get
            {
                // The default list is built fresh on each read and never stored, so items added to
                // it are lost.
                if (!_properties.ContainsKey("Values"))
                {
                    return new Collection<string>
                        {
                            "Microsoft XPS Document Writer *,Deny;" +
                            "Send to Microsoft OneNote *,Deny\0"
                        };
                }
                return (Collection<string>) _properties["Values"];
            }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Keys are compared ignoring case, and each call returns a new dictionary.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", "ICA\\Printing\\ClientPrinters" },
                { "LegacyName0", "ICA\\Printing\\Drivers\\PrinterDriverMappings" },
                { "default", "Microsoft XPS Document Writer *,Deny;Send to Microsoft OneNote *,Deny" },
                { "EditUI", "DriverMappingList" },
                { "ExternalName", "PrinterDriverMappings" },
                { "sv", "P=XD,7.24,*,B;" },
                { "NamePrefix", "PrintingPolicies" },
                { "Template.Parameter.phase", "$cpt:Phase.User".ToString() },
                { "Template.Parameter.path", "PrintingPolicies".ToString() },
                { "Template.Parameter.name", "DriverMappingList".ToString() },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString".ToString() },
                { "Template.InternalName", "DriverMappingList".ToString() }
            };
        }
    }
}
