namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea
{
    using System;
    using System.Collections.Generic;
    using Obrotro.Diagnostics.Tracing;
    using Obrotro.GroupPolicy.GpfxObjects.Resources;

    /// <summary>
    /// Provides extra validation to the <see cref="MultiPortPolicy"/> class.
    /// </summary>
    public sealed partial class MultiPortPolicy
    {
        /// <summary>
        /// Checks the value stored in the setting for CGP Ports configuration.
        /// </summary>
        /// <param name="value">The string value to check.</param>
        public static void CheckValue(string value)
        {
            Log.Tracer.TraceEntry(new TC(529, "CheckValue", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Validators.cs"), value);

            // Remove leading and trailing whitespace
            value = value.Trim();

            // Empty is OK, since this is a string and couldn't be enforced anyway
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            // Setting is "Expression" type, to contain strings like "port,priority;port,priority;port,priority".
            // Validate it's only 1-3 in length, it is well formed, no duplicates.
            string[] configs = value.Trim().TrimEnd(';').Split(';');

            // Valid lengths are 1 - 3
            int length = configs.Length;
            // Split never returns zero entries, so in practice only more than three pairs is
            // rejected.
            if (length > 3 || length == 0)
            {
                throw new InvalidOperationException(IcaMiscellanea.MultiPortPolicy_InvalidFormat);
            }

            // Check each portion
            Dictionary<ushort, ushort> ports = new Dictionary<ushort, ushort>();
            foreach (string config in configs)
            {
                CheckConfig(config.Trim(), ports);
            }
        }

        /// <summary>
        /// Validates the specified input value.
        /// </summary>
        /// <param name="inputValue">The input value.</param>
        public static void Validate(string inputValue)
        {
            Log.Tracer.TraceEntry(new TC(557, "Validate", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Validators.cs"), inputValue);

            CheckValue(inputValue);
        }

        /// <summary>
        /// Validates the setting's properties.
        /// </summary>
        public void Validate()
        {
            OnValidate();
        }

        /// <summary>
        /// A call to this edit view's method to validate the setting's properties.
        /// </summary>
        private void OnValidate()
        {
            // Validates the stored string, not the transient arrays.
            CheckValue(Value);
        }
    }
}
