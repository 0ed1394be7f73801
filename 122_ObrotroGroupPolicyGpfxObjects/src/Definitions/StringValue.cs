/*
 * Holds a string-typed setting value, built from user input or a blob, and localizes its default
 * and summary through optional reflected methods. Each reflected call falls back to the plain
 * string when the method is absent or returns null.
 */
using System;
using System.Reflection;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects.Definitions
{
    internal class StringValue : SettingValue
    {
        private const string SourcePath = "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Definitions\\StringValue.cs";

        internal StringValue(SettingDefinition definition, string userInput) : base(definition, userInput) { }
        internal StringValue(SettingDefinition definition, byte[] blobBytes) : base(definition, blobBytes)
        {
            // Only the blob constructor writes the parsed GpfxValue into DataObject through
            // ValueInfo.
            ValueInfo.SetValue(DataObject, GpfxValue);
        }

        public override string GetDefault()
        {
            Log.Tracer.TraceEntry(new TC(35, "GetDefault", SourcePath), Definition.SettingName);
            // A null base default stays null and is passed to LocalizedValue as null.
            string defaultValue = base.GetDefault()?.Trim();
            return (string)Definition.LocalizedValue?.Invoke(null, new object[] { defaultValue }) ?? defaultValue;
        }
        public override string GetSummary()
        {
            Log.Tracer.TraceEntry(new TC(46, "GetSummary", SourcePath), "GetSummary");
            string localized = ValueType.GetMethod("LocalizedValue", new Type[] { typeof(string) })?.Invoke(null, new object[] { GpfxValue }) as string ?? GpfxValue;
            // Surrounding double quotes are stripped first, so "\"abc\"" reaches FormatValue as
            // abc; without FormatValue the quoted string is returned.
            return ValueType.GetMethod("FormatValue", new Type[] { typeof(string) })?.Invoke(null, new object[] { localized?.Trim('\"') }) as string ?? localized;
        }
        internal static string Normalize(SettingDefinition definition, string value)
        {
            // Input already in JSON array form is returned unchanged.
            if (definition.ValueAsArray && definition.RegistryToJson != null && !Utilities.IsJsonArray(value))
            {
                return (string)definition.RegistryToJson.Invoke(null, new object[] { value });
            }
            return value;
        }
    }
}
