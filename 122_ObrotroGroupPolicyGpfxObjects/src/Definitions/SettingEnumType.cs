/*
 * Describes one enumeration used by settings and converts input to and from its members. A type is
 * built either from a GPFX enum XML node, matched by its name attribute or its ExternalName meta
 * string, or from a CLR enum type; the three State types also get True/False and 1/2 aliases. Each
 * EnumMember carries an internal name, an optional external name and a numeric value, and name
 * lookups are case-insensitive against either name. Validate checks raw values against the CLR
 * type in TypeData, while GetValue and GetName resolve input through Members.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.XPath;
using Obrotro.GroupPolicy.GpfxObjects.Resources;
using Obrotro.GroupPolicy.GpfxObjects.Supports;



namespace Obrotro.GroupPolicy.GpfxObjects.Definitions;

public class SettingEnumType
{
    /// <summary>
    /// One constant of the owning type, which callers find by either its internal or its external
    /// name.
    /// </summary>
    public class EnumMember
    {
        /// <summary>
        /// Reads name and value from a constants/constant node. A missing value attribute gives 0,
        /// and a non-integer one makes int.Parse throw. The external name comes from the owner's
        /// meta/string entry keyed by this member's internal name, so the owner's GpfxElement must
        /// already be set. OfficialName falls back to the internal name when that entry is missing
        /// or empty.
        /// </summary>
        internal EnumMember(SettingEnumType owner, XElement member)
        {
            InternalName = member.Attribute("name")?.Value;
            var valueString = member.Attribute("value")?.Value;
            Value = valueString == null ? 0 : int.Parse(valueString);
            ExternalName = owner.GpfxElement.XPathSelectElement($"meta/string[@name='{InternalName}']")?.Value;
            OfficialName = string.IsNullOrEmpty(ExternalName) ? InternalName : ExternalName;
            DisplayName = new Localizer(owner.InternalName, owner.ExternalName, InternalName, ExternalName);
        }

        /// <summary>
        /// Builds a member from a CLR enum value or an alias, with all three names set to the same
        /// string. The value must unbox to int, which holds for a boxed int or an int-backed enum.
        /// </summary>
        internal EnumMember(SettingEnumType owner, object value, string member)
        {
            InternalName = ExternalName = OfficialName = member;
            DisplayName = new Localizer(owner.InternalName, owner.ExternalName, InternalName, ExternalName);
            Value = (int)value;
        }

        /// <summary>
        /// Case-insensitive ordinal match against either name; a null name is skipped, so a member
        /// without an external name matches only by its internal name.
        /// </summary>
        internal bool IsMember(string name)
        {
            return InternalName != null && InternalName.Equals(name, StringComparison.OrdinalIgnoreCase)
                || ExternalName != null && ExternalName.Equals(name, StringComparison.OrdinalIgnoreCase);
        }

        internal string InternalName { get; }
        internal string ExternalName { get; }

        public Localizer DisplayName { get; }
        public int Value { get; set; }
        public string OfficialName { get; }
    }

    /// <summary>
    /// Looks for the XML node by its name attribute first and by its ExternalName meta string
    /// second. Single throws if more than one node matches the rule used, and no match throws
    /// InvalidOperationException. TypeData must then match exactly one CLR type by the given name
    /// or by the official name.
    /// </summary>
    internal SettingEnumType(string typeName)
    {
        Log.Tracer.TraceEntry(1, typeName);

        if (SettingDefinition.GpfxEnumNodes.Any(t => t.Attribute("name")?.Value == typeName))
        {
            GpfxElement = SettingDefinition.GpfxEnumNodes.Single(t => t.Attribute("name")?.Value == typeName);
        }
        else if (SettingDefinition.GpfxEnumNodes.Any(t => t.XPathSelectElement("meta/string[@name='ExternalName']")?.Value == typeName))
        {
            GpfxElement = SettingDefinition.GpfxEnumNodes.Single(t => t.XPathSelectElement("meta/string[@name='ExternalName']")?.Value == typeName);
        }

        if (GpfxElement == null)
        {
            throw new InvalidOperationException($"{typeName} is not a setting");
        }

        InternalName = GpfxElement.Attribute("name")?.Value;
        ExternalName = GpfxElement.XPathSelectElement("meta/string[@name='ExternalName']")?.Value;
        OfficialName = string.IsNullOrEmpty(ExternalName) ? InternalName : ExternalName;

        TypeData = SettingDefinition.GpfxEnumTypes.Single(t => t.Name == typeName || t.Name == OfficialName);

        // Members are built last because each EnumMember reads GpfxElement and the owner's names.
        Members = GpfxElement.XPathSelectElements("constants/constant")
            .Select(m => new EnumMember(this, m))
            .ToList();

        Log.Tracer.TraceExit(52, $"{OfficialName} {InternalName} {ExternalName}");
    }

    #region Support for predefined fake enum types
    /// <summary>
    /// Wraps a CLR enum with one member per defined value, named by Enum.GetName.
    /// </summary>
    internal SettingEnumType(Type type)
    {
        Log.Tracer.TraceEntry(61, type.Name);

        //readonly fields
        TypeData = type;
        InternalName = ExternalName = OfficialName = type.Name;
        Members = new List<EnumMember>();
        foreach (var e in Enum.GetValues(type))
        {
            Members.Add(new EnumMember(this, e, Enum.GetName(type, e)));
        }

        // Only the three State types continue past here to get aliases; every other type returns
        // with just its enum members.
        if (InternalName != "State"
            && InternalName != "StateAllowed"
            && InternalName != "StateDefault")
        {
            Log.Tracer.TraceExit(73, $"{InternalName}");
            return;
        }

        //Backend generate the state value as number and we want to save as string "True" and "False"
        Members.Add(new EnumMember(this, 1, "True"));
        Members.Add(new EnumMember(this, 2, "False"));

        Members.Add(new EnumMember(this, 1, "1"));
        Members.Add(new EnumMember(this, 2, "2"));
        Log.Tracer.TraceExit(82, "Done");
    }
    #endregion

    /// <summary>
    /// Returns null for null input. For the State types, an int 1 or 2 is returned unchanged, a
    /// case-insensitive "true"/"false" string becomes a bool, and anything else throws. Other types
    /// accept an instance of TypeData, a defined int, a numeric or 0x-prefixed string with a
    /// defined value, or a defined member name; anything else throws ValueIsNotEnumException.
    /// </summary>
    internal object Validate(object value)
    {
        if (value == null)
        {
            return null;
        }

        switch (InternalName)
        {
            case "State":
            case "StateAllowed":
            case "StateDefault":

                switch (value)
                {
                    case int intValue when intValue is 1 or 2:
                        return value;
                    case string stringValue:
                        return stringValue.ToUpper(CultureInfo.InvariantCulture) switch
                        {
                            "TRUE" => true,
                            "FALSE" => false,
                            _ => throw new InvalidOperationException(Resources.Utilities.ErrorNotBoolean(stringValue))
                        };
                    default:
                        throw new InvalidOperationException(Resources.Utilities.ErrorNotBoolean(value.ToString()));
                }
        }

        if (TypeData.IsInstanceOfType(value))
        {
            return value;
        }

        if (value is int valueInt)
        {
            if (Enum.IsDefined(TypeData, valueInt))
            {
                return valueInt;
            }
        }

        if (value is not string stringInput)
        {
            throw new ValueIsNotEnumException();
        }

        // Decimal wins whenever it parses. For example, "10" gives 10 and the hex reading 16 is
        // never tried, even if 10 is undefined, while "FF" fails as decimal and parses as hex 255.
        if (int.TryParse(stringInput, out var intInput)
            || int.TryParse(stringInput, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out intInput))
        {
            if (Enum.IsDefined(TypeData, intInput))
            {
                return intInput;
            }
        }

        // HexNumber parsing rejects a 0x prefix, so "0x1F" gets here; Convert.ToInt64 with base 16
        // accepts the prefix and gives 31, which is cast to int.
        if (stringInput.StartsWith("0x", StringComparison.InvariantCultureIgnoreCase))
        {
            var value2 = (int)Convert.ToInt64(stringInput, 16);
            if (Enum.IsDefined(TypeData, value2))
            {
                return value2;
            }
        }

        // Matches member names exactly, including case, and returns a boxed value of TypeData
        // rather than an int.
        if (Enum.IsDefined(TypeData, stringInput))
        {
            return Enum.Parse(TypeData, stringInput);
        }

        throw new ValueIsNotEnumException(stringInput);
    }

    public string OfficialName { get; }

    internal string InternalName { get; }

    internal string ExternalName { get; }

    internal XElement GpfxElement { get; }

    internal Type TypeData { get; }

    public List<EnumMember> Members { get; }

    /// <summary>
    /// The first match in list order wins, so enum members take precedence over aliases added after
    /// them.
    /// </summary>
    private EnumMember GetMember(string name)
    {
        return Members.FirstOrDefault(m => m.IsMember(name));
    }

    /// <summary>
    /// Resolves a name to its numeric value. Empty or unknown names are traced as errors and return
    /// 0, which is the same result as a member whose value is 0.
    /// </summary>
    internal int GetValue(string name)
    {
        Log.Tracer.TraceEntry(192, name);

        if (string.IsNullOrEmpty(name))
        {
            var stringTemp = $"Enum value for {OfficialName} must not be empty";
            Log.Tracer.TraceError(197, stringTemp);
            return 0;
        }

        var member = GetMember(name);
        if (member == null)
        {
            var stringTemp = $"{name} is not a valid member of enum type {OfficialName}";
            Log.Tracer.TraceError(205, stringTemp);
            return 0;
        }

        Log.Tracer.TraceExit(209, $"{member.Value}");
        return member.Value;
    }

    /// <summary>
    /// Normalizes input to a member's OfficialName. Numeric text is tried as decimal, then as hex,
    /// then as 0x-prefixed hex, and the result is looked up by value; other text is matched by
    /// name. Empty or unknown input returns null.
    /// </summary>
    internal string GetName(string name)
    {
        Log.Tracer.TraceEntry(220, name);

        if (string.IsNullOrEmpty(name))
        {
            var stringTemp = $"Enum value for {OfficialName} must not be empty";
            Log.Tracer.TraceError(225, stringTemp);
            return null;
        }

        if (int.TryParse(name, out var value)
            || int.TryParse(name, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
        {
            return GetName(value);
        }

        if (name.StartsWith("0x", StringComparison.InvariantCultureIgnoreCase))
        {
            return GetName((int)Convert.ToInt64(name, 16));
        }

        var member = GetMember(name);
        if (member == null)
        {
            var stringTemp = $"{name} is not a valid member of enum type {OfficialName}";
            Log.Tracer.TraceError(244, stringTemp);
            return null;
        }

        Log.Tracer.TraceExit(248, member.OfficialName);
        return member.OfficialName;
    }

    /// <summary>
    /// Returns the OfficialName of the first member with this value, or null if no member has it.
    /// </summary>
    internal string GetName(int value)
    {
        return Members.FirstOrDefault(m => m.Value == value)?.OfficialName;
    }
}
