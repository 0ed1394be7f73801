namespace Obrotro.CloudServices.Cws.Api
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using ApiModels.Sanitize;
    using ApiModels.Validation;

    /// <summary>
    /// The offering API Model.
    /// </summary>
    public class OfferingModel
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        [Required(AllowEmptyStrings = false)]
        [InvalidCharacters("<>*&%:\\/?#")]
        [RegularExpression(@"^\S(.*\S)?$")]
        [Sanitize]
        public string OfferingId { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        [Required]
        [Sanitize]
        [Identifier]
        public string OfferingType { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [Required]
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
        /// Gets or sets the cloud service id.
        /// </summary>
        /// <value>
        /// The cloud service id.
        /// </value>
        [Sanitize]
        [Identifier]
        public string ServiceId { get; set; }

        /// <summary>
        /// Gets or sets the cloud service name.
        /// </summary>
        /// <value>
        /// The cloud service name.
        /// </value>
        [Sanitize]
        [Identifier]
        public string ServiceName { get; set; }

        /// <summary>
        /// Gets or sets an identity, such as "SID:/*", that this offering is compatible with.
        /// </summary>
        /// <value>
        /// Identity that is compatible for the entitlement.
        /// </value>
        [Sanitize]
        [Identifier]
        public string CompatibleIdentity { get; set; }

        /// <summary>
        /// Gets or sets the extended details.
        /// </summary>
        /// <value>
        /// The extended details.
        /// </value>
        [Sanitize]
        [Collection]
        public IList<NameValueCategoryModel> ExtendedDetails { get; set; }

        /// <summary>
        /// Gets or sets the categories.
        /// </summary>
        /// <value>
        /// The categories.
        /// </value>
        [Sanitize]
        [Collection]
        public IList<string> Categories { get; set; }

        /// <summary>
        /// Gets or sets the entitlements.
        /// </summary>
        /// <value>
        /// The entitlements.
        /// </value>
        [Sanitize]
        public IEnumerable<EntitlementModel> Entitlements { get; set; }

        /// <summary>
        /// Gets or sets the template id.
        /// </summary>
        /// <value>
        /// The template id.
        /// </value>
        [Sanitize]
        [Identifier]
        public string TemplateId { get; set; }

        /// <summary>
        /// Gets or sets the template properties.
        /// </summary>
        /// <value>
        /// The template properties.
        /// </value>
        [Sanitize]
        [Collection]
        public IList<KeyValuePair<string, string>> TemplateProperties { get; set; }

        /// <summary>
        /// Gets or sets the generic custom properties.
        /// </summary>
        /// <value>
        /// The custom properties.
        /// </value>
        [Sanitize]
        [Collection]
        public IList<KeyValuePair<string, string>> CustomProperties { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        public EntityState State { get; set; }
        
        /// <summary>
        /// Gets or sets the failure date.
        /// </summary>
        /// <value>
        /// The failure date.
        /// </value>
        public DateTime? FailureDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is experimental.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is experimental; otherwise, <c>false</c>.
        /// </value>
        public bool IsExperimental { get; set; }
        
        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static OfferingModel Sample
        {
            get
            {
                // OfferingId is non-empty, must not start or end with whitespace, and may not
                // contain any of < > * & % : \ / ? #. "xenmobile-1" passes all three rules.
                return new OfferingModel
                {
                    OfferingId = "xenmobile-1",
                    OfferingType = "Applications",
                    Name = "Worx Productivity Apps - Lite",
                    Description = "Push Secure Mail, Secure Web and Secure Editing applications to your users.",
                    ServiceId = "XenMobile",
                    ServiceName = "XenMobile",
                    ExtendedDetails = new List<NameValueCategoryModel> { new NameValueCategoryModel("DetailKey", "DetailValue", "DetailCategory") },
                    Categories = new List<string>
                    {
                        "Applications",
                        "Mobile Properties",
                        "Details"
                    },
                    Entitlements =  new List<EntitlementModel>
                    {
                        new EntitlementModel
                        {
                            // This entitlement has the same contents as the EntitlementModel
                            // sample.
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
                        }
                    }
                };
            }
        }
    }
}
