using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Net.Mail;
using Obrotro.CloudServices.Cws.Api.Properties;

namespace Obrotro.CloudServices.Cws.Api.Validation
{
    /// <summary>
    /// An absolute https URL. Null or empty passes unless Required.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class HttpsUrlValidationAttribute : ValidationAttribute
    {
        public HttpsUrlValidationAttribute() : base("The field {0} must be an absolute https URL.")
        {
        }

        public bool Required { get; set; }

        public override bool IsValid(object value)
        {
            if (value == null || value as string == string.Empty)
            {
                return !Required;
            }

            var text = value as string;

            return text != null && Uri.TryCreate(text, UriKind.Absolute, out var uri) && uri.Scheme == Uri.UriSchemeHttps && !string.IsNullOrEmpty(uri.Host);
        }
    }

    /// <summary>
    /// A single e-mail address (name@domain, no display name). Null or empty passes unless Required.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class CustomEmailAddressAttribute : ValidationAttribute
    {
        public CustomEmailAddressAttribute() : base("The field {0} must be an e-mail address.")
        {
        }

        public bool Required { get; set; }

        public override bool IsValid(object value)
        {
            if (value == null || value as string == string.Empty)
            {
                return !Required;
            }

            var text = value as string;

            return text != null && text.Length <= 256 && MailAddress.TryCreate(text, out var address) && address.Address == text && string.IsNullOrEmpty(address.DisplayName);
        }
    }

    /// <summary>
    /// Names one of the AzureAdApplications (case ignored).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class AzureAdPermissionAttribute : ValidationAttribute
    {
        public AzureAdPermissionAttribute() : base(() => Resources.PermissionError_NotValid)
        {
        }

        public override bool IsValid(object value)
        {
            return value == null || value is string text && IsName<AzureAdApplications>(text);
        }

        internal static bool IsName<TEnum>(string text) where TEnum : struct, Enum
        {
            return !int.TryParse(text, out _) && Enum.TryParse<TEnum>(text, true, out var member) && Enum.IsDefined(member);
        }
    }

    /// <summary>
    /// A list of AzureAdResources names (case ignored). The list must name AzureAd_Graph: any
    /// other resource is not valid without it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class AzureAdResourceAttribute : ValidationAttribute
    {
        public AzureAdResourceAttribute() : base(() => Resources.ResourceError_NotValid)
        {
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (value == null)
            {
                return ValidationResult.Success;
            }

            var members = validationContext?.MemberName == null ? null : new[] { validationContext.MemberName };
            var items = value as IEnumerable<string>;
            if (items == null || !items.Any())
            {
                return new ValidationResult(Resources.ResourceError_Null, members);
            }

            if (items.Any(item => item == null || !AzureAdPermissionAttribute.IsName<AzureAdResources>(item)))
            {
                return new ValidationResult(Resources.ResourceError_NotValid, members);
            }

            var aadGraph = AzureAdResources.AzureAd_Graph.ToString();
            var other = items.FirstOrDefault(item => !string.Equals(item, aadGraph, StringComparison.OrdinalIgnoreCase));
            if (other != null && !items.Contains(aadGraph, StringComparer.OrdinalIgnoreCase))
            {
                return new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.ResourceError_NoAADGraphOnly, other), members);
            }

            return ValidationResult.Success;
        }
    }
}
