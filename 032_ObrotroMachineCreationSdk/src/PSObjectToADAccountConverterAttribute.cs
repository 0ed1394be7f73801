/*
 * Turns PowerShell parameter input into an array of account name strings, one per input item,
 * before the parameter is bound. Transform wraps a single value into an array, and ConvertObject
 * reduces each item. A .NET object with a string ADAccountName property gives that value, and a
 * PSObject whose ADAccountName member holds a string gives that text. Anything else falls back to
 * ToString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Globalization;
using System.Reflection;

/// @file PSObjectToADAccountConverterAttribute.cs
namespace Obrotro.MachineCreation.Sdk
{
    /// <summary>
    /// Represents a converter that converts DomainAccount object to string
    /// </summary>
    [CLSCompliant(false)]
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class PSObjectToADAccountConverterAttribute : ArgumentTransformationAttribute
    {
        /// <summary>
        /// Transforms the input data object.
        /// </summary>
        /// <param name="engineIntrinsics">The intrinsic members of the Windows PowerShell execution engine.</param>
        /// <param name="inputData">The input data object to transform.</param>
        /// <returns>The transformed object.</returns>
        public override object Transform(EngineIntrinsics engineIntrinsics, object inputData)
        {
            // A lone value, null included, becomes a one-element array, so a single object and a
            // pipeline array go through the same path.
            if (inputData as object[] == null)
            {
                inputData = new[] { inputData };
            }

            // Should have a property called ADAccountName of type string

            var expectedProperties = new Dictionary<string, Type>
            {
                { "ADAccountName", typeof(string) }
            };

            return ((object[])inputData)
                .Select(x => ConvertObject(x, expectedProperties))
                .ToArray();
        }

        private static string ConvertObject(object inputObject, IDictionary<string, Type> expectedProperties)
        {
            if (inputObject == null)
            {
                return null;
            }

            // Reflection on the runtime type looks for a public ADAccountName property. A PSObject
            // wrapper has none of its own, so wrapped objects go on to the member check below.
            var directInputProperty = inputObject.GetType().GetProperty("ADAccountName");

            if (directInputProperty != null &&
                directInputProperty.PropertyType.FullName.Equals("System.String"))
            {
                return (string)directInputProperty.GetValue(inputObject, null);
            }

            var psObject = inputObject as PSObject;

            if (psObject == null)
            {
                return inputObject.ToString();
            }

            var properties = psObject.Properties;

            // Every expected name must be present with a value whose runtime type is exactly
            // string. A number or any other type drops through to psObject.ToString.
            if (expectedProperties.All(x => properties.Match(x.Key).Count != 0 && properties[x.Key].Value.GetType() == expectedProperties[x.Key]))
            {
                var adaccountNameProperty = properties["ADAccountName"];

                if (adaccountNameProperty != null)
                {
                    var value = adaccountNameProperty.Value == null ? string.Empty : adaccountNameProperty.Value.ToString();
                    return string.Format(CultureInfo.InvariantCulture, "{0}", value);
                }
            }

            // Fallback returns the PSObject's display text. For example, a hashtable without the
            // key yields System.Collections.Hashtable.
            return psObject.ToString();
        }
    }
}
