/*
 * Describes one entitlement of an offering: name, description, detail lines, category, an icon set
 * and free-form key/value custom properties.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public class EntitlementModel
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public IList<string> Details { get; set; }

        public string Category { get; set; }

        public IconSetModel Icons { get; set; }

        public IList<KeyValuePair<string, string>> CustomProperties { get; set; }
    }
}
