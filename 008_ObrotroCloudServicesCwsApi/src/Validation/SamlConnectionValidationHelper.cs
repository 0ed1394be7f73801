using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using System.Linq;
using Obrotro.CloudServices.Cws.Api.IdentityProvidersModels;
using Obrotro.CloudServices.Cws.Api.Properties;
using Obrotro.CloudServices.Cws.Api.SamlModels;

namespace Obrotro.CloudServices.Cws.Api.Validation
{
    /// <summary>
    /// The CustomValidation rules of SamlConnectionModel: each option must be one of the values
    /// SAML 2.0 defines for it (case ignored). Null passes; Required is the null check.
    /// </summary>
    public static class SamlConnectionValidationHelper
    {
        private static readonly string[] SignAuthRequestValues = { "Yes", "No" };

        private static readonly string[] BindingValues = { "HttpRedirect", "HttpPost" };

        private static readonly string[] ResponseSigningValues = { "MustSignResponse", "MustSignAssertion", "MustSignResponseOrAssertion" };

        // The authentication context classes of SAML 2.0 (urn:oasis:names:tc:SAML:2.0:ac:classes:*).
        private static readonly string[] AuthContextValues =
        {
            "Unspecified", "InternetProtocol", "InternetProtocolPassword", "Kerberos", "MobileOneFactorUnregistered",
            "MobileTwoFactorUnregistered", "MobileOneFactorContract", "MobileTwoFactorContract", "Password",
            "PasswordProtectedTransport", "PreviousSession", "X509", "PGP", "SPKI", "XMLDSig", "Smartcard",
            "SmartcardPKI", "SoftwarePKI", "Telephony", "NomadTelephony", "PersonalTelephony",
            "AuthenticatedTelephony", "SecureRemotePassword", "TLSClient", "TimeSyncToken",
        };

        private static readonly string[] AuthContextComparisonValues = { "Exact", "Minimum", "Maximum", "Better" };

        public static ValidationResult ValidateSamlSignAuthRequest(string value, ValidationContext context) => OneOf(value, context, SignAuthRequestValues);

        public static ValidationResult ValidateSamlBindingMechanism(string value, ValidationContext context) => OneOf(value, context, BindingValues);

        public static ValidationResult ValidateSamlResponseSigningOption(string value, ValidationContext context) => OneOf(value, context, ResponseSigningValues);

        public static ValidationResult ValidateSamlAuthContext(string value, ValidationContext context) => OneOf(value, context, AuthContextValues);

        public static ValidationResult ValidateSamlAuthContextComparison(string value, ValidationContext context) => OneOf(value, context, AuthContextComparisonValues);

        /// <summary>
        /// A plain file name (no folder) whose extension is a SamlCertFormat: .pem, .crt or .cer.
        /// </summary>
        public static ValidationResult ValidateSamlCertFileName(string value, ValidationContext context)
        {
            if (value == null)
            {
                return ValidationResult.Success;
            }

            var extension = Path.GetExtension(value).TrimStart('.');
            var valid = value.Length <= 256
                && Path.GetFileNameWithoutExtension(value).Length > 0
                && value.IndexOfAny(Path.GetInvalidFileNameChars().Concat(new[] { '/', '\\', ':' }).ToArray()) < 0
                && !int.TryParse(extension, out _)
                && Enum.TryParse<SamlCertFormat>(extension, true, out _);
            return valid ? ValidationResult.Success : Fail(context, "must be a .pem, .crt or .cer file name");
        }

        /// <summary>
        /// A date and time (ISO 8601 or invariant culture) that lies in the future: an expired
        /// certificate is refused, naming the certificate's common name.
        /// </summary>
        public static ValidationResult ValidateSamlCertExpiration(string value, ValidationContext context)
        {
            if (value == null)
            {
                return ValidationResult.Success;
            }

            if (!DateTimeOffset.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var notAfter))
            {
                return Fail(context, "must be a date and time");
            }

            if (notAfter > DateTimeOffset.UtcNow)
            {
                return ValidationResult.Success;
            }

            var commonName = (context?.ObjectInstance as SamlCertInfoModel)?.CommonName;
            return new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.SamlCertificateExpired, commonName), context?.MemberName == null ? null : new[] { context.MemberName });
        }

        private static ValidationResult OneOf(string value, ValidationContext context, string[] allowed)
        {
            if (value == null || allowed.Contains(value, StringComparer.OrdinalIgnoreCase))
            {
                return ValidationResult.Success;
            }

            return Fail(context, "must be one of " + string.Join(", ", allowed));
        }

        private static ValidationResult Fail(ValidationContext context, string reason)
        {
            var member = context?.MemberName;
            return new ValidationResult($"The field {context?.DisplayName ?? member} {reason}.", member == null ? null : new[] { member });
        }
    }
}
