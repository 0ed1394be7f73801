/*
 * Converts bound parameter input into an array of VM id strings, one entry per input item.
 * Transform normalizes the input to an array and maps each item through ConvertObject.
 * ConvertObject first tries a string VMId property on the object's own type, then a VMId member of
 * a PSObject whose value is a string. Otherwise it returns the item's ToString text, and null
 * items stay null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Globalization;
using System.Reflection;

/// @file PSObjectToVMIdConverterAttribute.cs
namespace Obrotro.MachineCreation.Sdk
{
    /// <summary>
    /// Represents a converter that converts VirtualMachineObject object to string
    /// </summary>
    [CLSCompliant(false)]
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class PSObjectToVMIdConverterAttribute : ArgumentTransformationAttribute
    {
        /// <summary>
        /// Transforms the input data object.
        /// </summary>
        /// <param name="engineIntrinsics">The intrinsic members of the Windows PowerShell execution engine.</param>
        /// <param name="inputData">The input data object to transform.</param>
        /// <returns>The transformed object.</returns>
        public override object Transform(EngineIntrinsics engineIntrinsics, object inputData)
        {
            // A non-array argument, null included, is wrapped in a one-element array, so the
            // output always has one entry per input item.
            if (inputData as object[] == null)
            {
                inputData = new[] { inputData };
            }

            // Should have a property called VMId of type string

            var expectedProperties = new Dictionary<string, Type>
            {
                { "VMId", typeof(string) }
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

            var directInputProperty = inputObject.GetType().GetProperty("VMId");

            // The property type's full name must be System.String. A VMId of any other type, such
            // as Guid, is skipped, and the checks below decide the result.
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

            // Passes only when the PSObject has a VMId member whose value's runtime type is
            // string. For example, a PSCustomObject with VMId set to '42' yields "42".
            if (expectedProperties.All(x => properties.Match(x.Key).Count != 0 && properties[x.Key].Value.GetType() == expectedProperties[x.Key]))
            {
                var vmIdProperty = properties["VMId"];

                if (vmIdProperty != null)
                {
                    var value = vmIdProperty.Value == null ? string.Empty : vmIdProperty.Value.ToString();
                    return string.Format(CultureInfo.InvariantCulture, "{0}", value);
                }
            }

            return psObject.ToString();
        }
    }
}
