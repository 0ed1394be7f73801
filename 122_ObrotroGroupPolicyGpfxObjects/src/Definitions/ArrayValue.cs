/*
 * Maps a multi-string setting, whose items are NUL-separated in GpfxValue, to a string collection
 * on the data object, a JSON array, a localized default and a semicolon-joined summary. Static
 * converters found on the definition or on ValueType are used when present, with built-in
 * splitting as the fallback.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.Definitions
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using Obrotro.Diagnostics.Tracing;
    using Newtonsoft.Json;

    internal class ArrayValue : SettingValue
    {
        internal ArrayValue(SettingDefinition definition, string gpfxValue) : base(definition, gpfxValue)
        {
        }

        internal ArrayValue(SettingDefinition definition, byte[] blobBytes) : base(definition, blobBytes)
        {
            Log.Tracer.TraceEntry(new TC(), ".ctor");
            if (blobBytes == null || blobBytes.Length == 0)
            {
                Log.Tracer.TraceExit(new TC(), "no bytes");
                return;
            }
            // The property behind ValueInfo must hold an ICollection<string>, and it is cleared
            // first so items from an earlier value do not remain.
            var arr = (ICollection<string>)this.ValueInfo.GetValue(this.DataObject);
            arr.Clear();
            // Empty entries are dropped, so "a\0\0b\0" yields just the two items a and b.
            foreach (var item in this.GpfxValue.Split(new [] { '\0' }, StringSplitOptions.RemoveEmptyEntries))
            {
                arr.Add(item);
            }

            Log.Tracer.TraceExit(new TC(), "Done");
        }

        public override string GetValue()
        {
            Log.Tracer.TraceEntry(new TC(), nameof(GetValue));

            if (string.IsNullOrEmpty(this.GpfxValue))
            {
                Log.Tracer.TraceExit(new TC(), "GpfxValue empty");
                return "[]";
            }

            // A static converter on the definition, when present, replaces the built-in JSON array
            // conversion entirely.
            var m = this.Definition.RegistryToJson;
            if (m != null)
            {
                var result = (string)m.Invoke(null, new object[] { this.GpfxValue });
                Log.Tracer.TraceExit(new TC(), result);
                return result;
            }

            // Uses the same split as the constructor, so "a\0b\0" serializes to ["a","b"].
            var json = JsonConvert.SerializeObject(this.GpfxValue.Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries));

            if (string.IsNullOrEmpty(json))
            {
                json = "[]";
            }

            Log.Tracer.TraceExit(new TC(), json);
            return json;
        }

        public override string GetDefault()
        {
            var val = base.GetDefault()?.Trim();
            // The trimmed default is passed through LocalizedValue if the definition has one, and
            // a null result falls back to the trimmed text.
            return (string)this.Definition.LocalizedValue?.Invoke(null, new object[] { val }) ?? val;
        }

        public override string GetSummary()
        {
            Log.Tracer.TraceEntry(new TC(), nameof(GetSummary));
            // The trailing NUL terminator is removed before joining, so "a\0b\0" becomes "a;b"
            // rather than "a;b;".
            var val = this.GpfxValue.TrimEnd('\0').Replace('\0', ';');
            var valueType = this.ValueType;
            var localizedMethod = valueType.GetMethod("LocalizedValue", new[] { typeof(string) });
            if (localizedMethod != null)
            {
                val = localizedMethod.Invoke(null, new object[] { val }) as string;
            }

            var method = valueType.GetMethod("FormatValue", new[] { typeof(string) });
            if (method == null)
            {
                var s = valueType.GetMethod("FormatValue", new[] { typeof(string) });
                var result = s == null ? val : s.Invoke(null, new object[] { val?.Trim('"') }) as string;
                Log.Tracer.TraceExit(new TC(), result);
                return result?.Trim('"');
            }

            // Surrounding double quotes are stripped both before formatting and from the formatted
            // result.
            object[] args = { val?.Trim('"') };
            var ret = method.Invoke(null, args) as string;
            Log.Tracer.TraceExit(new TC(), ret);
            return ret?.Trim('"');
        }
    }
}
