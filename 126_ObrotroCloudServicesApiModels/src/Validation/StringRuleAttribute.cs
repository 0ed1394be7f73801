using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Obrotro.CloudServices.ApiModels.Validation
{
    /// <summary>
    /// Base of the rules on string members: null passes (Required is the null check), any other
    /// value must be a string that the rule accepts.
    /// </summary>
    public abstract class StringRuleAttribute : ValidationAttribute
    {
        protected StringRuleAttribute(string errorMessage) : base(errorMessage)
        {
        }

        public override bool IsValid(object value)
        {
            return value == null || value is string text && IsValidString(text);
        }

        protected abstract bool IsValidString(string value);

        protected static bool HasNoControlCharacters(string value) => !value.Any(char.IsControl);
    }

    /// <summary>An identifier or display text: at most 256 characters, no control characters, no '&lt;' or '&gt;'.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class IdentifierAttribute : StringRuleAttribute
    {
        public IdentifierAttribute() : base("The field {0} must be an identifier of at most 256 characters without control characters, '<' or '>'.") { }

        protected override bool IsValidString(string value) => value.Length <= 256 && HasNoControlCharacters(value) && value.IndexOfAny(new[] { '<', '>' }) < 0;
    }

    /// <summary>A person's or object's name: at most 256 characters, no control characters and none of &lt; &gt; " % ; \ { }.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class NameAttribute : StringRuleAttribute
    {
        public NameAttribute() : base("The field {0} must be a name of at most 256 characters without control characters or any of < > \" % ; \\ { }.") { }

        protected override bool IsValidString(string value) => value.Length <= 256 && HasNoControlCharacters(value) && value.IndexOfAny("<>\"%;\\{}".ToCharArray()) < 0;
    }

    /// <summary>Short text: at most 256 characters, no control characters.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class ShortStringAttribute : StringRuleAttribute
    {
        public ShortStringAttribute() : base("The field {0} must be at most 256 characters without control characters.") { }

        protected override bool IsValidString(string value) => value.Length <= 256 && HasNoControlCharacters(value);
    }

    /// <summary>Long text: at most 8192 characters.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class LongStringAttribute : StringRuleAttribute
    {
        public LongStringAttribute() : base("The field {0} must be at most 8192 characters.") { }

        protected override bool IsValidString(string value) => value.Length <= 8192;
    }

    /// <summary>
    /// A customer id: 1 to 64 letters, digits, '-' or '_'. The reserved customer "root" passes
    /// only when allowed (the default).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class CustomerIdAttribute : StringRuleAttribute
    {
        public CustomerIdAttribute() : this(true) { }

        public CustomerIdAttribute(bool allowRoot) : base("The field {0} must be a customer id of 1 to 64 letters, digits, '-' or '_'.")
        {
            AllowRoot = allowRoot;
        }

        public bool AllowRoot { get; }

        protected override bool IsValidString(string value) =>
            value.Length >= 1 && value.Length <= 64 && value.All(c => char.IsAsciiLetterOrDigit(c) || c == '-' || c == '_')
            && (AllowRoot || !string.Equals(value, "root", StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>An organization id: 1 to 20 decimal digits.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class OrgIdAttribute : StringRuleAttribute
    {
        public OrgIdAttribute() : base("The field {0} must be an organization id of 1 to 20 digits.") { }

        protected override bool IsValidString(string value) => value.Length >= 1 && value.Length <= 20 && value.All(char.IsAsciiDigit);
    }

    /// <summary>A person id: 1 to 20 decimal digits.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class PersonIdAttribute : StringRuleAttribute
    {
        public PersonIdAttribute() : base("The field {0} must be a person id of 1 to 20 digits.") { }

        protected override bool IsValidString(string value) => value.Length >= 1 && value.Length <= 20 && value.All(char.IsAsciiDigit);
    }

    /// <summary>A whole number that fits an Int32, e.g. "0002" or "-5".</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class IntNumberAttribute : StringRuleAttribute
    {
        public IntNumberAttribute() : base("The field {0} must be a whole number.") { }

        protected override bool IsValidString(string value) => int.TryParse(value, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out _);
    }

    /// <summary>A GUID in any of the formats Guid.TryParse reads.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class GuidDataTypeAttribute : StringRuleAttribute
    {
        public GuidDataTypeAttribute() : base("The field {0} must be a GUID.") { }

        protected override bool IsValidString(string value) => Guid.TryParse(value, out _);
    }

    /// <summary>An absolute http or https URL.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class UrlDataTypeAttribute : StringRuleAttribute
    {
        public UrlDataTypeAttribute() : base("The field {0} must be an absolute http or https URL.") { }

        protected override bool IsValidString(string value) =>
            Uri.TryCreate(value, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
    }

    /// <summary>A version such as "1.0" or "2.1.3" (System.Version format).</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class VersionTypeAttribute : StringRuleAttribute
    {
        public VersionTypeAttribute() : base("The field {0} must be a version such as 1.0.") { }

        protected override bool IsValidString(string value) => Version.TryParse(value, out _);
    }

    /// <summary>A date and time, with or without offset, read with the invariant culture.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class DataTimeOffsetTypeAttribute : StringRuleAttribute
    {
        public DataTimeOffsetTypeAttribute() : base("The field {0} must be a date and time.") { }

        protected override bool IsValidString(string value) => DateTimeOffset.TryParse(value, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out _);
    }

    /// <summary>Text that contains none of the given characters.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class InvalidCharactersAttribute : StringRuleAttribute
    {
        public InvalidCharactersAttribute(string invalidCharacters) : base("The field {0} must not contain any of " + invalidCharacters + ".")
        {
            InvalidCharacters = invalidCharacters ?? string.Empty;
        }

        public string InvalidCharacters { get; }

        protected override bool IsValidString(string value) => value.IndexOfAny(InvalidCharacters.ToCharArray()) < 0;
    }
}
