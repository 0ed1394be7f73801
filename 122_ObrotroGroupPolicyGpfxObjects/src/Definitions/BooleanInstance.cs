/*
 * Holds an on/off setting whose value lives in GpfxState itself: 1 for true and 2 for false. The
 * raw-data constructor takes the state straight from rawData. The string constructor goes through
 * Initialize, which accepts "1", "0" or a case-insensitive "true" or "false". RegistryValue turns
 * the state back into an integer.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.Definitions
{
    using System;
    using System.Globalization;
    using Diagnostics.Tracing;
    using Supports;

    internal class BooleanInstance : SettingInstance
    {
        internal BooleanInstance(SerializableData rawData, string regPath, SettingDefinition definition)
            : base(rawData, regPath, definition)
        {
            CurrentValue = new BooleanValue(definition, rawData.GpfxState);
        }

        internal BooleanInstance(SettingDefinition definition, string value)
            : base(definition)
        {
            this.Initialize(value);
        }

        /// <summary>
        /// Text outside the four accepted forms is only logged, and the method returns early.
        /// GpfxState, ValueBytes and CurrentValue then keep whatever they held before.
        /// </summary>
        sealed override public void Initialize(string value)
        {
            Log.Tracer.TraceEntry(new TC(), value);

            // values for when user always configures, or doesn't configure
            if (value == "1" || value.ToUpper(CultureInfo.InvariantCulture) == "TRUE")
            {
                GpfxState = 1;
            }
            else if (value == "0" || value.ToUpper(CultureInfo.InvariantCulture) == "FALSE")
            {
                GpfxState = 2;
            }
            else
            {
                Log.Tracer.TraceError(new TC(), $"'{value}' is not an acceptable value for '{SettingName}'");
                return;
            }

            ValueBytes = Array.Empty<byte>();
            CurrentValue = new BooleanValue(Definition, GpfxState, value);
            Log.Tracer.TraceExit(new TC(), $"{GpfxState}");
        }

        /// <summary>
        /// Gives four bytes in machine byte order; state 1 gives 01 00 00 00 on little-endian
        /// hardware, and any other state gives all zeros.
        /// </summary>
        override public Byte[] RegistryValue => BitConverter.GetBytes(GpfxState == 1 ? 1 : 0);
    }
}
