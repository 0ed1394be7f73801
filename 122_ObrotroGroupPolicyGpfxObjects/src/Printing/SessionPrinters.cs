/*
 * Holds a list of session printers as serialized strings in a property dictionary and exposes them
 * as parsed PrinterInfo objects. Values is the stored string list, and Printers is built lazily
 * from it on first read. Commit replaces both lists from an enumerable, so the two stay in step,
 * and CreateNewItem builds a single PrinterInfo from a PowerShell item value. Static helpers
 * format a semicolon-separated printer string for display, turn a JSON string array into a
 * semicolon-joined string, validate raw strings, and return fixed metadata for the setting.
 */
using Obrotro.Diagnostics.Tracing;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Management.Automation;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class SessionPrinters
    {
        /// <summary>
        /// Cache built from Values on first read of Printers; Commit clears and refills it together
        /// with Values.
        /// </summary>
        private Collection<PrinterInfo> _printers;
        private readonly Dictionary<string, object> _properties;

        /// <summary>
        /// Null or empty input returns an empty string without tracing.
        /// </summary>
        public static string FormatValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            
            // Empty pieces are dropped, so "a;b;;c" gives three PrinterInfo objects whose ToString
            // results are joined as "a,b,c"-style output.
            var result = string.Join(",", value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => new PrinterInfo(s).ToString()).ToArray());
            Log.Tracer.TraceExit(new TC(171, "FormatValue", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Formatters.cs"), "value = " + value + ", result = " + result);

            return result;
        }

        public object CreateNewItem(string property, string name, string itemTypeName,
            object newItemValue, RuntimeDefinedParameterDictionary parameters)
        {
            Log.Tracer.TraceEntry(new TC(29, "CreateNewItem", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\PowerShell.cs"), $"property = {property} name = {name} itemType = {itemTypeName}");

            // Only the "Printers" property is handled, matched case-insensitively; any other name
            // gives null.
            if (!property.Equals("Printers", StringComparison.OrdinalIgnoreCase))
            {
                Log.Tracer.TraceExit(new TC(32, "CreateNewItem", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\PowerShell.cs"), "property is not Printers");
                return null;
            }

            if (newItemValue == null)
            {
                Log.Tracer.TraceError(new TC(38, "CreateNewItem", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\PowerShell.cs"), "new item value is null");
                throw new InvalidOperationException(Resources.Printing.ErrorUNCPath(string.Empty));
            }

            // A PrinterInfo input is rebuilt from its Serialized form, so the caller gets a new
            // instance rather than the one passed in.
            if (newItemValue is PrinterInfo lpr)
            {
                Log.Tracer.TraceExit(new TC(44, "CreateNewItem", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\PowerShell.cs"), "new item value is PrinterInfo " + lpr.Serialized);
                return new PrinterInfo(lpr.Serialized);
            }
 
            Log.Tracer.TraceExit(new TC(48, "CreateNewItem", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\PowerShell.cs"), "new item value is string");
            // Any other value is used as a string, or through ToString when it is not one.
            return new PrinterInfo(newItemValue as string ?? newItemValue.ToString());
        }

        public Collection<PrinterInfo> Printers
        {
            // The cache is created once from the current Values, so later direct edits to Values
            // are not reflected until Commit runs.
            get { return _printers ?? (_printers = new Collection<PrinterInfo>(Values.Select(v => new PrinterInfo(v)).ToList())); }
        }

        public void Commit(object value)
        {
            Log.Tracer.TraceEntry(new TC(1228, "Commit", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Properties.cs"), "Commit");

            // A value that does not implement IEnumerable leaves both lists unchanged.
            if (value.GetType().GetInterface("IEnumerable") == null)
            {
                Log.Tracer.TraceExit(new TC(1231, "Commit", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Properties.cs"), "not IEnumerable");
                return;
            }

            // Any enumerable, an array for example, is copied into a list before both lists are
            // cleared.
            var list = ((System.Collections.IEnumerable)value).Cast<object>().ToList();
            // Values is cleared first, so if the cache was never created, the Printers read on the
            // next line builds it from an empty list; this also guarantees _printers is non-null
            // for the Add below.
            Values.Clear();
            Printers.Clear();

            if (list == null)
            {
                Log.Tracer.TraceExit(new TC(1240, "Commit", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Properties.cs"), "no items");
                return;
            }

            foreach (var i in list )
            {
                // Items that are not PrinterInfo are skipped, so a list of plain strings leaves
                // both lists empty.
                if (i is PrinterInfo info)
                {
                    _printers.Add(info);
                    Values.Add(info.Serialized);
                }
            }
        }

        public static string JsonToRegistry(string json)
        {
            // For example, ["p1","p2"] becomes "p1;p2".
            return string.Join(";", JsonConvert.DeserializeObject<Collection<string>>(json));
        }

        public static bool ValidatePrinter(string value)
        {
            return DefaultClientPrinter.DoValidation(value, true);
        }

        /// <summary>
        /// Each string is passed in order to DefaultClientPrinter.DoValidation through
        /// ValidatePrinter.
        /// </summary>
        public static void Validate(Collection<string> inputValue)
        {
            Log.Tracer.TraceEntry(new TC(653, "Validate", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Validators.cs"), "Validate");
            foreach (var v in inputValue)
            {
                ValidatePrinter(v);
            }
        }

        public SessionPrinters(Collection<string> initialValues)
        {
            // The given collection is stored as is, so Values returns that same instance; State
            // has no entry until it is set.
            _properties = new Dictionary<string, object> { ["Values"] = initialValues };
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public Collection<string> Values
        {
            get
            {
                // When the key is missing, a fresh empty collection is returned on each read, so
                // items added to it are not kept.
                return _properties.ContainsKey("Values") ? (Collection<string>)_properties["Values"] : new Collection<string>();
            }
        }

        public void Validate()
        {
            OnValidate();
        }

        private void OnValidate()
        {
            // Validation runs on a copy of the list, one printer at a time, in order.
            Printers.ToList().ForEach(p => p.Validate());
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // A new dictionary is built on each call, and its keys are compared
            // case-insensitively.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "ObrotroCategory", @"ICA\Printing" },
                { "default", "" },
                { "EditUI", "SessionPrinters" },
                { "sv", @"P=XD,7.24,*,B;" },
                { "RegistryOperation", "AppendList" },
                { "NamePrefix", "PrintingPolicies" },
                { "Template.Parameter.phase", "$cpt:Phase.User" },
                { "Template.Parameter.path", "PrintingPolicies" },
                { "Template.Parameter.name", "SessionPrinters" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" },
                { "Template.InternalName", "SessionPrinters" }
            };
        }
    }

}
