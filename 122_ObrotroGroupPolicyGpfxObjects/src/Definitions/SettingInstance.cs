/*
 * Ties a SettingDefinition to one setting's stored state, comment and raw bytes. CreateInstance
 * resolves a serialized record's registry path to a definition and picks a subclass from the
 * definition's value property. Each subclass then builds CurrentValue from the bytes.
 */
using System;
using System.Linq;
using Obrotro.GroupPolicy.GpfxObjects.Supports;

namespace Obrotro.GroupPolicy.GpfxObjects.Definitions;

public class SettingInstance : SerializableData
{
    /// <summary>
    /// Starts unconfigured (state 0) with the definition's default as the current value.
    /// </summary>
    public SettingInstance(SettingDefinition definition)
    {
        Definition = definition;
        RegistryPath = definition.RegistryPath;
        GpfxState = 0;
        CurrentValue = definition.DefaultValue;
    }

    /// <summary>
    /// Copies state, comment and bytes from a serialized record; building CurrentValue is left to
    /// the subclass constructor.
    /// </summary>
    internal SettingInstance(SerializableData rawData, string regPath, SettingDefinition definition)
    {
        Definition = definition;
        GpfxState = rawData.GpfxState;
        RegistryPath = regPath;
        Comment = rawData.Comment; // Note: comment is added by GPSM backend, not frontend
        ValueBytes = rawData.ValueBytes;
    }

    public static SettingInstance CreateInstance(SerializableData rawData)
    {
        Log.Tracer.TraceEntry(50, rawData.RegistryPath);

        // Each doubled backslash becomes a single one before the definition lookup; an unknown
        // path is traced and yields null.
        var regPath = rawData.RegistryPath.Replace("\\\\", "\\");
        var definition = SettingDefinition.FindSetting(regPath);
        if (definition == null)
        {
            var tempStr = $"Invalid setting registry path {rawData.RegistryPath}, setting ignored";
            Log.Tracer.TraceError(57, tempStr);
            return null;
        }

        //handle values specially
        var valueInfo = definition.ValueInfo;
        // Order matters here. A missing value property or one named Assignments goes to
        // SpecialInstance; SimpleBoolean is checked before the property name; Values gives an
        // array; and only a property named Value reaches the type switch, with any other name
        // throwing.
        if (valueInfo is null || valueInfo.Name == "Assignments")
        {
            //special handling of printer assignments
            Log.Tracer.TraceExit(64, "Printer assignments");
            return new SpecialInstance(rawData, regPath, definition);
        }

        if (definition.SettingType == SettingType.SimpleBoolean)
        {
            Log.Tracer.TraceExit(70, "Boolean");
            return new BooleanInstance(rawData, regPath, definition);
        }

        if (valueInfo.Name == "Values")
        {
            return new ArrayInstance(rawData, regPath, definition);
        }

        if (valueInfo.Name != "Value")
        {
            var stringTemp = $"Setting '{definition.SettingName}' doesn't have value";
            Log.Tracer.TraceError(81, stringTemp);
            throw new InvalidOperationException(
                $"Setting '{definition.SettingName}' doesn't have value");
        }

        var valueType = valueInfo.PropertyType.Name;
        Log.Tracer.TraceExit(86, valueType);
        // String and Int32 value properties get their own instance types; every other property
        // type is handled as an enum.
        return valueType switch
        {
            "String" => new StringInstance(rawData, regPath, definition),
            "Int32" => new IntegerInstance(rawData, regPath, definition),
            _ => new EnumInstance(rawData, regPath, definition),
        };
    }

    public SettingDefinition Definition { get; }

    /// <summary>
    /// This name is used in PowerShell and HTML if present.  The
    ///  intention in this code is different from that in the backend.
    /// </summary>
    public string SettingName => Definition.SettingName;

    /// <summary>
    /// This is used in PowerShell for ADMX import
    /// </summary>
    public virtual RegistryType RegistryType => Definition.RegistryType;

    /// <summary>
    /// This is used in PowerShell for ADMX import
    /// </summary>
    public virtual byte[] RegistryValue => ValueBytes ?? BitConverter.GetBytes(0);

    public SettingValue CurrentValue { get; set; }

    /// <summary>
    /// This base version throws; SpecialInstance and StringInstance override it to set state, bytes
    /// and CurrentValue from input.
    /// </summary>
    public virtual void Initialize(string value)
    {
        throw new NotImplementedException();
    }
}
