/*
 * Argument transformation that turns a string, or a collection of strings, into a Guid or a Guid
 * array before binding, after unwrapping any PSObject. Anything it cannot convert is returned as
 * the original input, so normal parameter binding decides what happens next.
 */
namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;

    /// <summary>
    /// Validation attribute to convert strings to guids.
    /// Should be in the standard library (https://msdn.microsoft.com/en-us/powershell/reference/5.1/microsoft.powershell.core/about/about_transformation_attributes).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    [CLSCompliant(false)]
    public sealed class StringToGuidConverterAttribute : ArgumentTransformationAttribute
    {
        /// <inheritdoc />
        public override object Transform(EngineIntrinsics engineIntrinsics, object inputData)
        {
            // Resolve from potential PSObjects
            object value = (inputData is PSObject psObject) ? psObject.BaseObject : inputData;

            // Transform string collections
            if (value is IEnumerable<string> strings)
            {
                try
                {
                    // All or nothing: ToArray runs every conversion inside the try. One malformed
                    // string among three makes the whole collection pass through unconverted,
                    // while an empty collection yields an empty Guid array.
                    return strings.Select(s => new Guid(s)).ToArray();
                }
                catch (Exception e) when (e is FormatException || e is OverflowException)
                { }
            }
            else
            {
                // Transform single strings
                if (value is string singleString && !string.IsNullOrEmpty(singleString))
                {
                    try
                    {
                        // A string is not an IEnumerable<string>, so single values arrive here.
                        // Null and empty strings skip conversion and pass through unchanged.
                        return new Guid(singleString);
                    }
                    catch (Exception e) when (e is FormatException || e is OverflowException)
                    { }
                }
            }

            // All other types pass through
            return inputData;
        }
    }
}
