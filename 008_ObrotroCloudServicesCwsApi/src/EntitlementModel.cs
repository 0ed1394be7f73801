namespace Obrotro.CloudServices.Cws.Api
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using ApiModels.Sanitize;
    using ApiModels.Validation;

    /// <summary>
    /// The Entitlement API Model.
    /// </summary>
    public class EntitlementModel
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [Sanitize]
        [Identifier]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        [Sanitize]
        [StringLength(8192)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the details.
        /// </summary>
        /// <value>
        /// The details.
        /// </value>
        [Sanitize]
        [Collection]
        public IList<string> Details { get; set; }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        [Sanitize]
        [Identifier]
        public string Category { get; set; }

        /// <summary>
        /// Gets or sets the icons.
        /// </summary>
        /// <value>
        /// The icons.
        /// </value>
        [Sanitize]
        public IconSetModel Icons { get; set; }

        /// <summary>
        /// Gets or sets the custom properties.
        /// </summary>
        /// <value>
        /// The custom properties.
        /// </value>
        [Sanitize]
        [Collection]
        public IList<KeyValuePair<string, string>> CustomProperties { get; set; }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static EntitlementModel Sample
        {
            get
            {
                // Details and CustomProperties use Collection with no bounds. CustomProperties is
                // a list of pairs, not a dictionary, so duplicate keys are kept.
                return new EntitlementModel
                {
                    Name = "Microsoft Word 2013",
                    Description = "Create beautiful documents, easily work with others, and enjoy the read.",
                    Details = new List<string> 
                    {
                        "More Details",
                        "Even More",
                    },
                    Category = "Mobile Applications",
                    Icons = new IconSetModel
                    {
                        HiRes = "https://icons.example/favicons/icon_Word_48x48@2x.png",
                        Standard = "https://icons.example/favicons/icon_Word_48x48@2x.png",
                    },
                    CustomProperties = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("myProperty", "myValue")
                    }
                };
            }
        }
    }
}
