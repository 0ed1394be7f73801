namespace Obrotro.CloudServices.Identity.Api
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Defines the API EntityRequest object.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Model class")]
    public class EntityRequest
    {
        /// <summary>
        /// Gets or sets the Provider to execute the request.
        /// </summary>
        [Required]
        public string Provider { get; set; }

        /// <summary>
        /// Gets or sets the group category.
        /// </summary>
        public string GroupCategory { get; set; }

        /// <summary>
        /// Gets or sets the Group Scope.
        /// </summary>
        public string GroupScope { get; set; }

        /// <summary>
        /// Gets or sets the API "admin" account.
        /// </summary>
        public string Admin { get; set; }

        /// <summary>
        /// Gets or sets the password key for the API "admin" account.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the Server/Domain controller.
        /// </summary>
        public string Server { get; set; }

        /// <summary>
        /// Gets or sets the entity attribute object.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Public serialization requires assignability")]
        public RequestEntityAttributes EntityAttributes { get; set; }

        /// <summary>
        /// Gets or sets the SearchType.
        /// </summary>
        public SearchType? SearchType { get; set; }

        /// <summary>
        /// Set reasonable default values
        /// </summary>
        public virtual void EnsureDefaults()
        {
            // Null and empty are both treated as unset, and the value becomes the enum name text
            // "Security".
            if (String.IsNullOrEmpty(GroupCategory))
            {
                GroupCategory = Api.GroupCategory.Security.ToString();
            }

            if (String.IsNullOrEmpty(GroupScope))
            {
                // The scope default is All, while the group create request defaults to Global.
                GroupScope = Api.GroupScope.All.ToString();
            }
        }

        /// <inheritdoc />
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object[])", Justification = "Not to be used at run-time")]
        public override string ToString()
        {
            // Key is masked in this string, so the output does not hold the admin password key.
            return "Provider='" + Provider + "',GroupCategory='" + this.GroupCategory + "',GroupScope='" + this.GroupScope + "',Admin='" + Admin + "',Key='" + (String.IsNullOrEmpty(Key) ? "" : "***") + "',Server='" + Server + "},EntityAttributes={" + EntityAttributes?.ToString() + "}";
        }

        internal static EntityRequest Sample
        {
            get
            {
                // Empty strings stand in for Admin, Key and Server, and provider, category and
                // scope use their enum names as text.
                return new EntityRequest { Provider = IdentityProvider.AD.ToString(), GroupCategory = Api.GroupCategory.Security.ToString(), GroupScope = Api.GroupScope.All.ToString(), Admin = "", Key = "", Server = "", EntityAttributes = RequestEntityAttributes.Sample };
            }
        }
    }
}
