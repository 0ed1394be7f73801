/*
 * Turns a multi-string setting into registry form, starting from either stored raw data or a JSON
 * text value. The raw-data constructor relies on the base class to fill GpfxState and ValueBytes,
 * then wraps those bytes in an ArrayValue. The string constructor calls Initialize, which sets the
 * state, the bytes and CurrentValue together. RegistryType and RegistryValue read only GpfxState
 * and ValueBytes, so state 2 gives type None with no bytes, and any other state gives MultiString
 * with the encoded bytes.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.Definitions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Diagnostics.Tracing;
    using Newtonsoft.Json;
    using Supports;

    internal class ArrayInstance : SettingInstance
    {
        internal ArrayInstance(SerializableData rawData, string regPath, SettingDefinition definition)
            : base(rawData, regPath, definition)
        {
            // The base constructor must already have set GpfxState and ValueBytes from rawData; in
            // state 2 no ArrayValue is built.
            CurrentValue = GpfxState == 2
                               ? null // Actually, deleted.
                               : new ArrayValue(definition, ValueBytes);
        }

        internal ArrayInstance(SettingDefinition definition, string value)
            : base(definition)
        {
            this.Initialize(value);
        }

        /// <summary>
        /// Null input marks the setting as state 2 and clears it. An empty string gives state 1
        /// with no bytes. Other text is parsed and encoded, for example ["a","b"] joins with the
        /// extra "\0" item into "a\0b\0\0", five UTF-16 characters or ten bytes. A parsed empty
        /// list also gets no bytes, not even a terminator.
        /// </summary>
        sealed override public void Initialize(string value)
        {
            Log.Tracer.TraceEntry(new TC(), value);

            if (value == null)
            {
                GpfxState = 2;
                ValueBytes = Array.Empty<byte>();
                CurrentValue = null;
                Log.Tracer.TraceExit(new TC(), "Value is null");
                return;
            }

            // Null was handled above, so this branch catches only the empty string. Non-empty text
            // is parsed either by the definition's JsonToTyped method, invoked statically with the
            // text as its only argument, or by Json.NET; the result must cast to
            // IEnumerable<string>.
            if (String.IsNullOrEmpty(value))
            {
                ValueBytes = Array.Empty<byte>();
                CurrentValue = new ArrayValue(Definition, value);
                GpfxState = 1;
                Log.Tracer.TraceExit(new TC(), "Value is empty");
                return;
            }

            //  create a list of strings from the input value
            var items = ((IEnumerable<string>)(Definition.JsonToTyped != null
                            ? Definition.JsonToTyped.Invoke(null, new object[] { value })
                            : JsonConvert.DeserializeObject<IEnumerable<string>>(value))).ToList();

            //  encode the double-null-terminated array of strings 
            ValueBytes = !items.Any()
                             ? Array.Empty<byte>()
                             : Encoding.Unicode.GetBytes(String.Join("\0", items.Concat(new[] { "\0" }).ToArray()));

            GpfxState = 1;
            // A definition with JsonToRegistry converts the JSON itself; otherwise the value is
            // handed over in its NUL-separated registry form.
            CurrentValue = new ArrayValue(Definition, Definition.JsonToRegistry != null ? value : String.Join("\0", items));
            Log.Tracer.TraceExit(new TC(), "Done");
        }

        override public RegistryType RegistryType
        {
            get
            {
                return GpfxState == 2
                           ? RegistryType.None
                           : RegistryType.MultiString;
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
