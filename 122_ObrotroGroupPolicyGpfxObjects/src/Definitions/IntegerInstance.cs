/*
 * Stores an integer setting as a registry Dword. The raw-data constructor wraps the base's
 * ValueBytes in an IntegerValue unless the state is 2. The string constructor calls Initialize,
 * which validates the text and encodes it. RegistryType and RegistryValue follow GpfxState, so
 * state 2 means type None and no bytes.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.Definitions
{
    using System;
    using Diagnostics.Tracing;
    using Supports;

    internal class IntegerInstance : SettingInstance
    {
        internal IntegerInstance(SerializableData rawData, string regPath, SettingDefinition definition)
            : base(rawData, regPath, definition)
        {
            CurrentValue = GpfxState == 2
                               ? null // Actually, deleted.
                               : new IntegerValue(definition, ValueBytes);
        }

        internal IntegerInstance(SettingDefinition definition, string value)
            : base(definition)
        {
            this.Initialize(value);
        }

        /// <summary>
        /// Null clears the setting into state 2. Other text must pass IntegerValue.Validate; for
        /// example, 300 becomes the bytes 2C 01 00 00 on little-endian hardware.
        /// </summary>
        sealed override public void Initialize(string value)
        {
            Log.Tracer.TraceEntry(new TC(), value);

            if (value == null)
            {
                GpfxState = 2;
                ValueBytes = Array.Empty<byte>();
                CurrentValue = null;
            }
            else
            {
                try
                {
                    // If Validate throws, none of the assignments below run, so the bytes, state
                    // and value stay as they were.
                    int settingValue = IntegerValue.Validate(value);
                    //  encode the Dword value
                    ValueBytes = BitConverter.GetBytes(settingValue);
                    GpfxState = 1;
                    CurrentValue = new IntegerValue(Definition, settingValue, value);
                }
                catch (Exception)
                {
                    var errorMessage = value + " is not an integer for setting " + SettingName;
                    Log.Tracer.TraceError(new TC(), errorMessage);
                }
            }

            Log.Tracer.TraceExit(new TC(), $"{GpfxState}");
        }

        override public RegistryType RegistryType
        {
            get
            {
                return GpfxState == 2
                           ? RegistryType.None
                           : RegistryType.Dword;
            }
        }

        override public Byte[] RegistryValue
        {
            get
            {
                return GpfxState == 2
                           ? Array.Empty<byte>()
                           : ValueBytes;
            }
        }
    }
}
