/*
 * Turns cmdlet argument input into a string array of AD account names or AD account SIDs.
 * Transform first reduces the input to an object array, or returns a string sequence as an array
 * unchanged. It then passes each element to ConvertObject with a one-entry map naming the property
 * to read. ConvertObject takes the value from an Identity directly or from a PSObject whose
 * property holds a string, and otherwise falls back to ToString. Both attribute classes follow the
 * same steps and differ only in the property they read.
 */
namespace Obrotro.ADIdentity.Sdk
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Management.Automation;

    /// <summary>
    /// Provides a transformation of AD account -names to an action's accepted argument.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    [CLSCompliant(false)]
    public sealed class PSObjectToADAccountNameConverterAttribute : System.Management.Automation.ArgumentTransformationAttribute
    {
        /// <summary>
        /// Transforms the AD account names to the required format of account names.
        /// </summary>
        /// <param name="engineIntrinsics">Current SessionState.</param>
        /// <param name="inputData">The input data.</param>
        /// <returns>System.String[].</returns>
        public override object Transform(EngineIntrinsics engineIntrinsics, object inputData)
        {
            // A PSObject wrapping an object array is unwrapped so that each element is converted
            // on its own.
            object[] collectionToConvert;
            var inputDataAsPsObject = inputData as PSObject;
            if (inputDataAsPsObject != null && inputDataAsPsObject.BaseObject is object[])
            {
                collectionToConvert = inputDataAsPsObject.BaseObject as object[];
            }
            else
            {
                // A string array or other string sequence already has the required form and is
                // returned as an array with no per-element conversion. A single string is not an
                // IEnumerable<string>, so it falls through and is wrapped below.
                var inputDataAsEnumerable = inputData as IEnumerable<string>;
                if (inputDataAsEnumerable != null)
                {
                    return inputDataAsEnumerable.ToArray();
                }

                // Any other single value, including a PSObject wrapping a non-array, becomes a
                // one-element array.
                collectionToConvert = inputData as object[] ?? new[] { inputData };
            }

            // Each listed property must exist on a PSObject and hold a value of exactly this type
            // before that property is read.
            var expectedProperties = new Dictionary<string, Type>
            {
                { "ADAccountName", typeof(string) },
            };

            // Example: a PSObject wrapping { identity, "pc1" } yields { identity.ADAccountName,
            // "pc1" }.
            return collectionToConvert.Select(x => ConvertObject(x, expectedProperties)).ToArray();
        }

        private static string ConvertObject(
            object inputObject,
            IDictionary<string, Type> expectedProperties)
        {
            // An Identity passed directly is read without a PowerShell property lookup. A PSObject
            // wrapping an Identity is not itself an Identity, so it takes the property path below.
            var identity = inputObject as Identity;
            if (identity != null)
            {
                return identity.ADAccountName;
            }

            var asPSObject = inputObject as PSObject;
            if (asPSObject == null)
            {
                return inputObject.ToString();
            }

            var properties = asPSObject.Properties;
            // The type check is an exact match, so a property holding any other type, such as an
            // int, fails the test and the PSObject's own text is used.
            if (expectedProperties.All(
                x => properties.Match(x.Key).Count > 0
                     && properties[x.Key].Value.GetType() == x.Value))
            {
                var adAccountNameProperty = properties["ADAccountName"];
                if (adAccountNameProperty != null)
                {
                    var value = adAccountNameProperty.Value.ToString();
                    return string.Format(CultureInfo.InvariantCulture, "{0}", value);
                }
            }

            // Reached when the property is missing or its value is not a string.
            return asPSObject.ToString();
        }
    }

    /// <summary>
    /// Provides a transformation of AD Account SIDs to an action's accepted argument.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    [CLSCompliant(false)]
    public sealed class PSObjectToADAccountSidConverterAttribute : System.Management.Automation.ArgumentTransformationAttribute
    {
        /// <summary>
        /// Transforms the AD account SIDs to the required format of account SIDs.
        /// </summary>
        /// <param name="engineIntrinsics">Current SessionState.</param>
        /// <param name="inputData">The input data.</param>
        /// <returns>System.String[].</returns>
        public override object Transform(EngineIntrinsics engineIntrinsics, object inputData)
        {
            // Reduces the input in the same way as the account-name converter: the result is
            // either an object array or an early return of a string sequence.
            object[] collectionToConvert;
            var inputDataAsPsObject = inputData as PSObject;
            if (inputDataAsPsObject != null && inputDataAsPsObject.BaseObject is object[])
            {
                collectionToConvert = inputDataAsPsObject.BaseObject as object[];
            }
            else
            {
                var inputDataAsEnumerable = inputData as IEnumerable<string>;
                if (inputDataAsEnumerable != null)
                {
                    return inputDataAsEnumerable.ToArray();
                }

                collectionToConvert = inputData as object[] ?? new[] { inputData };
            }

            var expectedProperties = new Dictionary<string, Type>
            {
                { "ADAccountSid", typeof(string) },
            };

            return collectionToConvert.Select(x => ConvertObject(x, expectedProperties)).ToArray();
        }

        private static string ConvertObject(
            object inputObject,
            IDictionary<string, Type> expectedProperties)
        {
            // Uses the same lookup order as the account-name converter but reads ADAccountSid,
            // from an Identity or from a PSObject property.
            var identity = inputObject as Identity;
            if (identity != null)
            {
                return identity.ADAccountSid;
            }

            var asPSObject = inputObject as PSObject;
            if (asPSObject == null)
            {
                return inputObject.ToString();
            }

            var properties = asPSObject.Properties;
            if (expectedProperties.All(
                x => properties.Match(x.Key).Count > 0
                     && properties[x.Key].Value.GetType() == x.Value))
            {
                var adAccountSidProperty = properties["ADAccountSid"];
                if (adAccountSidProperty != null)
                {
                    var value = adAccountSidProperty.Value.ToString();
                    return string.Format(CultureInfo.InvariantCulture, "{0}", value);
                }
            }

            return asPSObject.ToString();
        }
    }
}
