using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace PluginUtilities
{
    /// <summary>
    /// Parsed custom properties: an XML document whose root holds one element per property, each with
    /// Name and Value attributes. Lookups keep the name as written in the input.
    /// </summary>
    public class CustomProperties
    {
        private readonly Dictionary<string, KeyValuePair<string, string>> properties;

        /// <summary>Parses <paramref name="customProperties"/>; throws when it is not well-formed XML.</summary>
        public CustomProperties(string customProperties, bool ignoreCase)
        {
            properties = new Dictionary<string, KeyValuePair<string, string>>(ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
            foreach (var element in XDocument.Parse(customProperties).Root.Elements())
            {
                var name = (string)element.Attributes().FirstOrDefault(a => a.Name.LocalName == "Name");
                if (name != null)
                {
                    properties[name] = new KeyValuePair<string, string>(name, (string)element.Attributes().FirstOrDefault(a => a.Name.LocalName == "Value"));
                }
            }
        }

        public bool HasProperty(string name) => properties.ContainsKey(name);

        public string GetPropertyValue(string name) => properties.TryGetValue(name, out var p) ? p.Value : null;

        public string GetPropertyName(string name) => properties.TryGetValue(name, out var p) ? p.Key : null;
    }
}
