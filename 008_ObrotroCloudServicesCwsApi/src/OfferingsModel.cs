/*
 * Describes a list of offerings as one object, holding each offering in Items, with the Sanitize
 * and Collection attributes from the ApiModels namespaces applied to that list. The class has no
 * logic of its own. Its only other member is an internal Sample property that returns a filled-in
 * example, so it is visible only inside this assembly. Each example item is a complete
 * OfferingModel whose entitlements are EntitlementModel objects with IconSetModel icons and
 * NameValueCategoryModel extended details.
 */
namespace Obrotro.CloudServices.Cws.Api
{
    using System.Collections.Generic;
    using ApiModels.Sanitize;
    using ApiModels.Validation;

    /// <summary>
    /// The Offerings API Model.
    /// </summary>
    public class OfferingsModel
    {
        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        /// <value>
        /// The items.
        /// </value>
        [Sanitize]
        [Collection]
        public IList<OfferingModel> Items { get; set; }
        
        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static OfferingsModel Sample
        {
            // The getter builds a new object graph on every read, so a caller that changes the
            // returned lists or items changes only its own copy.
            get
            {
                // The sample holds two offerings. Both have State set to EntityState.Ready. The
                // second offering sets no Categories, so its Categories stays null. Neither
                // offering sets TemplateId, CompatibleIdentity, TemplateProperties,
                // CustomProperties or FailureDate, so those keep their defaults.
                return new OfferingsModel
                {
                    Items = new List<OfferingModel>
                    {
                        new OfferingModel
                        {
                            // This first item repeats the values of OfferingModel.Sample and adds
                            // State. It is written out inline rather than taken from that
                            // property, so a change to one sample does not carry over to the
                            // other.
                            OfferingId = "xenmobile-1",
                            OfferingType = "Applications",
                            Name = "Worx Productivity Apps - Lite",
                            Description = "Push Secure Mail, Secure Web and Secure Editing applications to your users.",
                            ServiceId = "XenMobile",
                            ServiceName = "XenMobile",
                            ExtendedDetails = new List<NameValueCategoryModel>{new NameValueCategoryModel("DetailKey", "DetailValue", "DetailCategory")},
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
                                    // This entitlement repeats the values of
                                    // EntitlementModel.Sample field for field, but as a separate
                                    // inline copy that is not linked to that property.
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
                            },
                            State = EntityState.Ready
                        },
                        new OfferingModel
                        {
                            OfferingId = "xenmobile-2",
                            OfferingType = "Applications",
                            Name = "Worx Productivity Apps - Full Suite",
                            Description = "Push Secure Mail, Secure Web and Secure Editing applications to your users.",
                            ServiceId = "XenMobile",
                            ServiceName = "XenMobile",
                            ExtendedDetails = new List<NameValueCategoryModel>{new NameValueCategoryModel("DetailKey", "DetailValue", "DetailCategory")},
                            Entitlements =  new List<EntitlementModel>
                            {
                                new EntitlementModel
                                {
                                    // The second offering has two entitlements. This first one is
                                    // the same Word entry again, and a PowerPoint entry with its
                                    // own icon URLs follows it.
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
                                },
                                new EntitlementModel
                                {
                                    Name = "Microsoft PowerPoint 2013",
                                    Description = "Microsoft PowerPoint 2013",
                                    Details = new List<string> 
                                    {
                                        "More Details",
                                        "Even More",
                                    },
                                    Category = "Mobile Applications",
                                    Icons = new IconSetModel
                                    {
                                        HiRes = "https://icons.example/favicons/icon_PP_48x48@2x.png",
                                        Standard = "https://icons.example/favicons/icon_PP_48x48@2x.png",
                                    },
                                    CustomProperties = new List<KeyValuePair<string, string>>
                                    {
                                        new KeyValuePair<string, string>("myProperty", "myValue")
                                    }
                                }
                            },
                            State = EntityState.Ready
                        }
                    }
                };
            }
        }
    }
}
