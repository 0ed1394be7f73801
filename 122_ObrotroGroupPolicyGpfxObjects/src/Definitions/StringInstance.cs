/*
 * A string setting instance that keeps CurrentValue and the stored UTF-16 bytes in step, and
 * reports no registry type and no bytes while unconfigured.
 */
using System;
using System.Text;
using Obrotro.GroupPolicy.GpfxObjects.Supports;

namespace Obrotro.GroupPolicy.GpfxObjects.Definitions;

internal class StringInstance : SettingInstance
{
    internal StringInstance(SerializableData rawData, string regPath, SettingDefinition definition)
        : base(rawData, regPath, definition)
    {
        CurrentValue = GpfxState == (int)State.NotConfigured ? null : new StringValue(definition, ValueBytes);
    }

    internal StringInstance(SettingDefinition definition, string value) : base(definition)
    {
        Initialize(value);
    }

    /// <summary>
    /// Null input marks the setting NotConfigured with empty bytes. Otherwise the bytes are the
    /// value's GPFX string plus a NUL terminator in UTF-16, so "ab" is stored as six bytes.
    /// </summary>
    public sealed override void Initialize(string userInput)
    {
        Log.Tracer.TraceEntry(44, userInput);

        if (userInput == null)
        {
            GpfxState = (int)State.NotConfigured;
            ValueBytes = Array.Empty<byte>();
            CurrentValue = null;
        }
        else
        {
            GpfxState = (int)State.Enabled;
            CurrentValue = new StringValue(Definition, userInput);
            ValueBytes = Encoding.Unicode.GetBytes(CurrentValue.GpfxValue + "\0");
        }
        Log.Tracer.TraceExit(59, "Done");
    }

    public override RegistryType RegistryType => GpfxState == (int)State.NotConfigured
        ? RegistryType.None : RegistryType.String;

    public override byte[] RegistryValue => GpfxState == (int)State.NotConfigured
        ? Array.Empty<byte>() : ValueBytes;
}
