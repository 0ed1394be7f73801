/*
 * Holds one setting's value as its GPFX string and converts that string to and from user/JSON text
 * and a typed data object. A value is created from user input, or from registry bytes decoded as
 * UTF-16. CreateValue picks the subclass from the definition's SettingType. DataObject is built
 * lazily by reflection from the definition's data type.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using Obrotro.GroupPolicy.GpfxObjects.Supports;

namespace Obrotro.GroupPolicy.GpfxObjects.Definitions;

public class SettingValue
{
    protected readonly SettingDefinition Definition;
    protected readonly PropertyInfo ValueInfo;
    protected readonly Type ValueType;

    private object _dataObject;

    /// <summary>
    /// Converts the input with the definition's static JsonToRegistry method when one exists. The
    /// input is kept as-is when that method is absent, or when the setting is an array and the
    /// caller is not the broker.
    /// </summary>
    internal SettingValue(SettingDefinition definition, string userInput)
    {
        Log.Tracer.TraceEntry(24, definition.SettingName + " " + userInput);
        Definition = definition;

        var jsonTyped = Definition.JsonToRegistry;
        GpfxValue = jsonTyped != null && (!definition.ValueAsArray || GpfxLoader.IsCalledByBroker.Value)
            ? (string)jsonTyped.Invoke(null, new object[] { userInput })
            : userInput;

        ValueInfo = definition.ValueInfo;
        ValueType = definition.DataType;
        Log.Tracer.TraceExit(31, "Done");
    }

    public SettingValue(SettingDefinition definition, byte[] blobBytes)
    {
        Log.Tracer.TraceEntry(41, definition.SettingName);
        Definition = definition;
        ValueInfo = definition.ValueInfo;
        ValueType = definition.DataType;

        // Null bytes give a null value and an empty array gives an empty string, so the two stay
        // distinct. Other bytes are UTF-16 decoded and NULs are trimmed from both ends; for
        // example, 61 00 62 00 00 00 gives "ab".
        if (blobBytes == null)
        {
            GpfxValue = null;
        }
        else if (blobBytes.Length == 0)
        {
            GpfxValue = string.Empty;
        }
        else
        {
            GpfxValue = Encoding.Unicode.GetString(blobBytes).Trim('\0');
        }
        Log.Tracer.TraceInformation(60, GpfxValue);
    }

    internal string GpfxValue { get; set; }

    public virtual string GetDefault()
    {
        return GpfxValue;
    }

    /// <summary>
    /// Reverses the string constructor's conversion with RegistryToJson, under the same array and
    /// broker condition.
    /// </summary>
    public virtual string GetValue()
    {
        var jsonTyped = Definition.RegistryToJson;
        if (jsonTyped == null || (Definition.ValueAsArray && !GpfxLoader.IsCalledByBroker.Value))
        {
            return GpfxValue;
        }

        return (string)jsonTyped.Invoke(null, new[] { (object)GpfxValue });
    }

    public object DataObject => _dataObject ?? (_dataObject = GetObject());

    /// <summary>
    /// Calls the data type's first public constructor with a fresh default-constructed object for
    /// each parameter, so every parameter type must be creatable by Activator.CreateInstance
    /// without arguments.
    /// </summary>
    private object GetObject()
    {
        Log.Tracer.TraceEntry(110, Definition.SettingName);
        var constructor = ValueType.GetConstructors().First();
        var value = constructor.GetParameters()
            .Select(pi => Activator.CreateInstance(pi.ParameterType))
            .ToArray();

        _dataObject = constructor.Invoke(value);
        Log.Tracer.TraceExit(115, "Done");
        return _dataObject;
    }

    /// <summary>
    /// Input of exactly two double quotes means an empty string. Booleans map true to 1 and false
    /// to 2, and bool.Parse throws on any other text. An unknown SettingType throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public static SettingValue CreateValue(SettingDefinition definition, string gpfxValue)
    {
        Log.Tracer.TraceEntry(128, $"{definition.SettingName} {definition.SettingType} {gpfxValue}");

        //Users can Input empty String value
        //Treat \"\" as empty
        gpfxValue = gpfxValue == "\"\"" ? string.Empty : gpfxValue;

        return definition.SettingType switch
        {
            SettingType.SimpleBoolean => new BooleanValue(definition, bool.Parse(gpfxValue) ? 1 : 2, gpfxValue),
            SettingType.SimpleInteger => new IntegerValue(definition, IntegerValue.ToInteger(gpfxValue), gpfxValue),
            SettingType.SimpleString => new StringValue(definition, gpfxValue),
            SettingType.SimpleEnum => new EnumValue(definition, gpfxValue),
            SettingType.StringArray => new ArrayValue(definition, gpfxValue),
            SettingType.SpecialType => new SpecialValue(definition, gpfxValue),
            _ => throw new ArgumentOutOfRangeException(definition.SettingType.ToString()),
        };
    }

    public virtual string GetSummary() => throw new NotImplementedException();
}
