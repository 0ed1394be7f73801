/*
 * Stores an enumeration setting as a registry Dword. The raw-data constructor wraps the base's
 * ValueBytes in an EnumValue unless the state is 2. The string constructor calls Initialize, which
 * maps the name through Definition.EnumType.GetValue and keeps the resulting bytes. RegistryType
 * and RegistryValue both read GpfxState, so state 2 means type None and no bytes.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.Definitions
{
    using System;
    using Diagnostics.Tracing;
    using Supports;

    internal class EnumInstance : SettingInstance
    {
        internal EnumInstance(SerializableData rawData, string regPath, SettingDefinition definition)
            : base(rawData, regPath, definition)
        {
            CurrentValue = GpfxState == 2
                               ? null // Actually, deleted.
                               : new EnumValue(definition, ValueBytes);
        }

        internal EnumInstance(SettingDefinition definition, string value)
            : base(definition)
        {
            this.Initialize(value);
        }

        /// <summary>
        /// Null clears the setting into state 2. For other text, the byte length follows whichever
        /// BitConverter.GetBytes overload matches GetValue's return type. There is no catch here,
        /// so an exception from GetValue leaves the method before any field changes.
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
                //  encode the Dword value
                ValueBytes = BitConverter.GetBytes(
                    Definition.EnumType.GetValue(value)
                    );
                GpfxState = 1;
                CurrentValue = new EnumValue(Definition, value);
            }

            Log.Tracer.TraceExit(new TC(), $"{GpfxState}");
        }

        /// <summary>
        /// Reports None for state 2 and Dword otherwise.
        /// </summary>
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
