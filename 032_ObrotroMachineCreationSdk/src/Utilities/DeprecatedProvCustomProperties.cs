using System.Collections.Generic;

using Obrotro.MachineCreation.Sdk.Resources;

namespace Obrotro.MachineCreation.Sdk.Utilities
{
    /// <summary>
    /// Dictionary keys use the default case-sensitive comparer, so "usemanageddisks" is not found.
    /// The name-only list is empty; only the value table has an entry.
    /// </summary>
    internal static class DeprecatedProvCustomProperties
    {
        /// <summary>
        /// Contains a list of deprecated custom properties along with their deprecated values
        /// </summary>
        public static readonly Dictionary<string, List<string>> DeprecatedCustomPropertyValueList =
            new Dictionary<string, List<string>>()
            {{
                    "UseManagedDisks",
                    new List<string>() { "false" }
                }
            };

        /// <summary>
        /// Contains a list of deprecated custom properties
        /// </summary>
        public static readonly List<string> DeprecatedCustomPropertyList =
            new List<string>()
            {
            };
    }
}
