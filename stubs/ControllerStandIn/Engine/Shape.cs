// Stand-in for the controller services (not in the repo): reading and writing the snap-ins' wire objects by property name.
using System.Collections;
using System.Management.Automation;
using System.Reflection;
using System.Runtime.Serialization;

namespace ControllerStandIn.Engine;

public static class Shape
{
    public static PropertyInfo Property(Type type, string name) =>
        name == null ? null : type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);

    public static IEnumerable<PropertyInfo> Writable(Type type) =>
        type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite && p.GetIndexParameters().Length == 0);

    /// <summary>A wire data class (not a primitive, string, array or dictionary).</summary>
    public static bool IsDataObject(Type type) =>
        type != null && type.IsClass && type != typeof(string) && !typeof(IEnumerable).IsAssignableFrom(type)
        && (type.IsDefined(typeof(DataContractAttribute), false) || type.IsDefined(typeof(SerializableAttribute), false));

    /// <summary>
    /// The named values a call carries: each in parameter by name, and the properties of parameter objects
    /// (e.g. NewXParameters) by their own names.
    /// </summary>
    public static Dictionary<string, object> NamedValues(MethodInfo method, object[] args)
    {
        var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        var parameters = method.GetParameters();
        for (var i = 0; i < parameters.Length; i++)
        {
            if (parameters[i].IsOut)
            {
                continue;
            }

            var value = args[i];
            if (value != null && IsDataObject(value.GetType()))
            {
                foreach (var p in value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0))
                {
                    values.TryAdd(p.Name, p.GetValue(value));
                }
            }

            values[parameters[i].Name] = value;
        }

        return values;
    }

    /// <summary>
    /// Copies named values onto the object's properties (a value X also fills a property Xs). A value is left
    /// out when it is null, or when a "setX" flag beside it is false.
    /// </summary>
    public static void Apply(object target, IDictionary<string, object> values, Store store, params PropertyInfo[] skip)
    {
        foreach (var property in Writable(target.GetType()))
        {
            if (skip.Contains(property))
            {
                continue;
            }

            if (values.TryGetValue("set" + property.Name, out var flag) && flag is bool set && !set)
            {
                continue;
            }

            if ((values.TryGetValue(property.Name, out var value) || (property.Name.EndsWith('s') && values.TryGetValue(property.Name[..^1], out value))) && value != null)
            {
                property.SetValue(target, Convert(value, property.PropertyType, store));
            }
        }
    }

    /// <summary>
    /// Converts a value to a property's type with PowerShell's own conversions; a list of strings fills a
    /// list of references (scopes by id or name, or objects named by a Name property).
    /// </summary>
    public static object Convert(object value, Type type, Store store)
    {
        if (type.IsArray && value is IEnumerable items && value is not string && IsDataObject(type.GetElementType()))
        {
            var element = type.GetElementType();
            var list = items.Cast<object>().Select(item => item != null && element.IsInstanceOfType(item) ? item : Reference(element, item?.ToString(), store)).ToArray();
            var array = Array.CreateInstance(element, list.Length);
            Array.Copy(list, array, list.Length);
            return array;
        }

        return LanguagePrimitives.ConvertTo(value, type, System.Globalization.CultureInfo.InvariantCulture);
    }

    private static object Reference(Type element, string text, Store store)
    {
        var reference = Activator.CreateInstance(element);
        var scopeId = Property(element, "ScopeId");
        if (scopeId != null)
        {
            var (id, name) = store.Scope(text);
            scopeId.SetValue(reference, LanguagePrimitives.ConvertTo(id, scopeId.PropertyType));
            Property(element, "ScopeName")?.SetValue(reference, name);
            return reference;
        }

        var named = Property(element, "Name") ?? throw new PSInvalidCastException($"Cannot make a {element.Name} from '{text}'.");
        named.SetValue(reference, text);
        return reference;
    }

    /// <summary>A deep copy made through the data contract serializer, as a copy over the wire would be.</summary>
    public static object Clone(object source)
    {
        var serializer = new DataContractSerializer(source.GetType());
        using var stream = new MemoryStream();
        serializer.WriteObject(stream, source);
        stream.Position = 0;
        return serializer.ReadObject(stream);
    }
}
