using System;

namespace Obrotro.Fma.Sdk.Dal
{
    /// <summary>
    /// Attribute to mark validators.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Parameter,
        AllowMultiple = false)]
    public sealed class ValidateAttribute : Attribute
    {
        /// <summary>
        /// Set only by the constructor, so each marked parameter keeps one fixed field name.
        /// </summary>
        public string Name { get; }

        /// <param name="name">The name of the field to validate</param>
        public ValidateAttribute(string name)
        {
            Name = name;
        }
    }
}
