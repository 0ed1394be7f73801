/*
 * A named value with a category. Only Name is required, so Value and Category may be null.
 */
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class NameValueCategoryModel
    {
        [Required]
        public string Name { get; set; }
        public string Value { get; set; }
        public string Category { get; set; }
    }
}
