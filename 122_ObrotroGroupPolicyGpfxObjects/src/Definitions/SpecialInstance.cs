/*
 * A setting instance for special settings, of which only printer assignments are handled. It
 * converts between JSON input, registry bytes and a SpecialValue.
 */
using System;
using System.Linq;
using Obrotro.GroupPolicy.GpfxObjects.Supports;

namespace Obrotro.GroupPolicy.GpfxObjects.Definitions;

internal class SpecialInstance : SettingInstance
{
    /// <summary>
    /// Any other special property is traced and left without a CurrentValue, and an unconfigured
    /// record also gets none.
    /// </summary>
    internal SpecialInstance(SerializableData rawData, string regPath, SettingDefinition definition)
        : base(rawData, regPath, definition)
    {
        Log.Tracer.TraceEntry(24, regPath);
        // First, handle printer assignments
        if (definition.ValueInfo.Name != "Assignments")
        {
            var tempStr = $"Unsupported special setting type {SettingName}";
            Log.Tracer.TraceError(29, tempStr);
            return;
        }
        CurrentValue = GpfxState == (int)State.NotConfigured ? null : new SpecialValue(definition, ValueBytes);
        Log.Tracer.TraceExit(36, $"{GpfxState}");
    }

    internal SpecialInstance(SettingDefinition definition, string value) : base(definition)
    {
        Initialize(value);
    }

    /// <summary>
    /// Null input resets the setting to NotConfigured with no bytes. Otherwise the JSON goes
    /// through JsonToRegistry and is stored as UTF-16 bytes without a terminator, with an empty
    /// result giving an empty array. CurrentValue is then rebuilt from the original JSON.
    /// </summary>
    public sealed override void Initialize(string value)
    {
        Log.Tracer.TraceEntry(55, Definition.SettingName + " " + value);

        if (value == null)
        {
            GpfxState = (int)State.NotConfigured;
            ValueBytes = null;
            CurrentValue = null;
            Log.Tracer.TraceExit(62, "Value is null");
            return;
        }

        if (Definition.JsonToRegistry == null)
        {
            throw new InvalidOperationException("Printer assignment must have JsonToRegistry method defined");
        }

        GpfxState = (int)State.Enabled;
        var stringResult = (string)Definition.JsonToRegistry.Invoke(null, new object[] { value });
        ValueBytes = string.IsNullOrEmpty(stringResult) ? Array.Empty<byte>() : System.Text.Encoding.Unicode.GetBytes(stringResult).ToArray();
        CurrentValue = new SpecialValue(Definition, value);
        Log.Tracer.TraceExit(76, $"{GpfxState}");
    }
}
