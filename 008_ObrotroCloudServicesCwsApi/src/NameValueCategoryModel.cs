using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// The string representation of Name and value for custom property 
    /// </summary>
    public sealed class NameValueCategoryModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NameValueCategoryModel"/> class.
        /// </summary>
        public NameValueCategoryModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NameValueCategoryModel"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <param name="category">The category.</param>
        public NameValueCategoryModel(string name, string value = null, string category = null)
        {
            // Only name is needed. Value and category default to null, which is allowed because
            // neither of them is Required.
            Name = name;
            Value = value;
            Category = category;
        }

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
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        [Sanitize]
        [StringLength(8192)]
        public string Value { get; set; }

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
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static NameValueCategoryModel Sample
        {
            get
            {
                // Fills all three fields through the constructor: name, value, then category.
                return new NameValueCategoryModel("Label", "Test", "Application");
            }   
        }
    }
}
