/*
 * Fills the lazily created DataObject for a printer-assignment value. JSON is passed through the
 * data type's static JsonToTyped method and the result is given to its instance SetAssignments
 * method. The JSON comes directly from the caller or, for registry bytes, from RegistryToJson
 * applied to the decoded string.
 */
using System;
using System.Reflection;

namespace Obrotro.GroupPolicy.GpfxObjects.Definitions;

internal class SpecialValue : SettingValue
{
    /// <summary>
    /// The base constructor sets GpfxValue first. Both reflected methods must exist and be public,
    /// or InvalidOperationException is thrown before DataObject is created.
    /// </summary>
    internal SpecialValue(SettingDefinition definition, string jsonValue)
        : base(definition, jsonValue)
    {
        Log.Tracer.TraceEntry(21, definition.SettingName + " " + jsonValue);
        // First, handle printer assignments
        var jsonTyped = Definition.DataType.GetMethod("JsonToTyped", BindingFlags.Public | BindingFlags.Static);
        if (jsonTyped == null)
        {
            throw new InvalidOperationException("Printer assignment must have JsonToTyped method defined");
        }

        var setAssignments = Definition.DataType.GetMethod("SetAssignments", BindingFlags.Public | BindingFlags.Instance);
        if (setAssignments == null)
        {
            throw new InvalidOperationException("Printer assignment must have SetAssignments method defined");
        }

        setAssignments.Invoke(DataObject, new object[] { jsonTyped.Invoke(null, new object[] { jsonValue }) });
        Log.Tracer.TraceExit(37, "Done");
    }

    /// <summary>
    /// Only RegistryToJson is checked here; JsonToTyped and SetAssignments are looked up the same
    /// way as in the JSON constructor.
    /// </summary>
    internal SpecialValue(SettingDefinition definition, byte[] blobBytes) : base(definition, blobBytes)
    {
        Log.Tracer.TraceEntry(47, definition.SettingName ?? "");
        if (Definition.RegistryToJson == null)
        {
            throw new InvalidOperationException("Printer assignment must have RegistryToJson method defined");
        }

        // RegistryToJson converts the registry string to JSON, and the typed assignments from that
        // JSON are then loaded into DataObject.
        var json = Definition.RegistryToJson.Invoke(null, new object[] { GpfxValue });
        var jsonTyped = Definition.DataType.GetMethod("JsonToTyped", BindingFlags.Public | BindingFlags.Static);
        var setAssignments = Definition.DataType.GetMethod("SetAssignments", BindingFlags.Public | BindingFlags.Instance);
        setAssignments.Invoke(DataObject, new object[] { jsonTyped.Invoke(null, new object[] { json }) });
        Log.Tracer.TraceExit(53, GpfxValue);
    }

    /// <summary>
    /// Calls a public GetSummary method on the data object and returns null when its type has none.
    /// </summary>
    public override string GetSummary()
    {
        var getSummary = ValueType.GetMethod("GetSummary");
        return (string)getSummary?.Invoke(DataObject, null);
    }
}
