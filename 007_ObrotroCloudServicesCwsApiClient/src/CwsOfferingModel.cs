/*
 * Describes one offering: its identity, type and name, its service, categories, entitlements,
 * template and custom properties, an EntityState and an optional failure time. Only OfferingId,
 * OfferingType and Name carry validation attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public class CwsOfferingModel
    {
        /// <summary>
        /// The regex makes the first and last characters non-whitespace: "abc" and "a" pass, while
        /// " abc" and "abc " fail. RegularExpression treats null or empty as valid, so Required
        /// covers those.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        [RegularExpression("^\\S(.*\\S)?$")]
        public string OfferingId { get; set; }

        [Required]
        public string OfferingType { get; set; }

        [Required]
        public string Name { get; set; }

        public string Description { get; set; }

        public string ServiceId { get; set; }

        public string ServiceName { get; set; }

        public string CompatibleIdentity { get; set; }

        public IList<NameValueCategoryModel> ExtendedDetails { get; set; }

        public IList<string> Categories { get; set; }

        public IEnumerable<EntitlementModel> Entitlements { get; set; }

        public string TemplateId { get; set; }

        public IList<KeyValuePair<string, string>> TemplateProperties { get; set; }

        public IList<KeyValuePair<string, string>> CustomProperties { get; set; }

        public EntityState State { get; set; }

        public DateTime? FailureDate { get; set; }

        public bool IsExperimental { get; set; }
    }
}
