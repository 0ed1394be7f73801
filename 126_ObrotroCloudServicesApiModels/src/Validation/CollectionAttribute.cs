using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Obrotro.CloudServices.ApiModels.Validation
{
    /// <summary>
    /// A collection whose size lies between MinLength and MaxLength; null passes only with
    /// AllowNull and an empty one only with AllowEmpty (both allowed by default). Items that are
    /// models are validated too, with their own attributes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class CollectionAttribute : ValidationAttribute
    {
        public CollectionAttribute() : base("The field {0} must be a collection of valid items within the allowed size.")
        {
        }

        public int MinLength { get; set; }

        public int MaxLength { get; set; } = int.MaxValue;

        public bool AllowNull { get; set; } = true;

        public bool AllowEmpty { get; set; } = true;

        public override bool IsValid(object value)
        {
            if (value == null)
            {
                return AllowNull;
            }

            if (!(value is IEnumerable items) || value is string)
            {
                return false;
            }

            var count = 0;
            foreach (var item in items)
            {
                count++;
                if (item != null && !(item is string) && !item.GetType().IsValueType
                    && !Validator.TryValidateObject(item, new ValidationContext(item), new List<ValidationResult>(), true))
                {
                    return false;
                }
            }

            return (count > 0 || AllowEmpty) && count >= MinLength && count <= MaxLength;
        }
    }

    /// <summary>
    /// A dictionary whose keys are 1 to 256 characters without control characters and whose
    /// text values are at most 8192 characters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class DictionaryContentAttribute : ValidationAttribute
    {
        public DictionaryContentAttribute() : base("The field {0} must hold keys of 1 to 256 characters without control characters and values of at most 8192 characters.")
        {
        }

        public override bool IsValid(object value)
        {
            if (value == null)
            {
                return true;
            }

            if (!(value is IDictionary dictionary))
            {
                return false;
            }

            foreach (DictionaryEntry entry in dictionary)
            {
                var key = entry.Key as string;
                if (string.IsNullOrEmpty(key) || key.Length > 256 || key.Any(char.IsControl))
                {
                    return false;
                }

                if (entry.Value is string text && text.Length > 8192)
                {
                    return false;
                }
            }

            return true;
        }
    }

    /// <summary>
    /// Text naming a member of EnumType (or a value of that enum). IgnoreCase matches names
    /// without regard to case; Required makes null or empty invalid.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class CustomEnumAttribute : ValidationAttribute
    {
        public CustomEnumAttribute(Type enumType) : base("The field {0} must name a member of " + enumType?.Name + ".")
        {
            EnumType = enumType ?? throw new ArgumentNullException(nameof(enumType));
        }

        public Type EnumType { get; }

        public bool Required { get; set; }

        public bool IgnoreCase { get; set; }

        public override bool IsValid(object value)
        {
            if (value == null || value as string == string.Empty)
            {
                return !Required;
            }

            if (value.GetType() == EnumType)
            {
                return Enum.IsDefined(EnumType, value);
            }

            var comparison = IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            foreach (var name in Enum.GetNames(EnumType))
            {
                if (string.Equals(name, value as string, comparison))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
