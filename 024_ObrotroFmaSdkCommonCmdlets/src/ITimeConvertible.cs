namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System;

    /// <summary>
    /// An interface that defines time conversion operations.
    /// </summary>
    public interface ITimeConvertible
    {
        /// <summary>
        /// Converts the UTC DateTime fields in all nested objects to the Local time zone.
        /// </summary>
        /// <returns>A value indicating whether the time zone conversion was successful or not.</returns>
        bool ToLocalTime();
    }
}
