using System;

namespace Obrotro.Fma.Sdk
{
    /// <summary>
    /// Wraps an account or security identifier so that translating between the two forms can be
    /// faked.
    /// </summary>
    public interface IIdentityReference
    {
        string Value { get; }
        IIdentityReference Translate(Type targetType);

        /// <summary>
        /// Indicates whether the <see cref="IIdentityReference"/> can be translated to the given <see cref="Type"/>.
        /// </summary>
        /// <param name="targetType">The <see cref="Type"/> of the token to translate to</param>
        /// <returns>True if the <see cref="IIdentityReference"/> can be translated to the given <see cref="Type"/>; otherwise false.</returns>
        bool IsValidTargetType(Type targetType);
    }
}
