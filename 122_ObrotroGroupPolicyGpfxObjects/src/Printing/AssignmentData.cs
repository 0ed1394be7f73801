/*
 * Models a printer assignment made of a default-printer choice, a list of session printers and a
 * list of client filters, and converts it to and from a contract object and a data-contract
 * serialized form. Serialization goes through SerializedFilters, which joins filters with
 * semicolons, and SerializedDefaultPrinter, which holds either an option name or a printer path.
 * CreateNewItem routes PowerShell new-item requests to the printer or filter factories. Filters
 * must parse as an IP range or a valid client name. They are checked in Validate, and on every
 * addition when the collection came from the Filters getter or SaveClientFilters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Management.Automation;
using System.Runtime.Serialization;
using Obrotro.Diagnostics.Tracing;
using Obrotro.GroupPolicy.GpfxObjects.Contracts;
using Resx = Obrotro.GroupPolicy.GpfxObjects.Resources.Printing;
using Obrotro.GroupPolicy.GpfxObjects.Supports;

namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{
    /// <summary>
    /// Only members marked DataMember are serialized: the printers as PIs, the filters as F and the
    /// default printer as DP. The other public properties are rebuilt from those three.
    /// </summary>
    [DataContract(Name = "A", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.ICA.PrintingPolicies")]
    public class AssignmentData
    {
        private DefaultPrinterOption _defaultPrinterOption;
        private Collection<PrinterInfo> _sessionPrinters;
        private ObservableCollection<string> _filters;
        /// <summary>
        /// Starts as an empty string, so a new instance reads an empty SpecificDefaultPrinter
        /// rather than null.
        /// </summary>
        private string _specificDefaultPrinter = String.Empty;

        public AssignmentData() {}

        /// <summary>
        /// DefaultPrinterOption is assigned before SpecificDefaultPrinter because the path setter
        /// forces SpecificPrinter whenever the path is non-empty.
        /// </summary>
        internal AssignmentData(PrinterAssignment contract)
        {
            DefaultPrinterOption = contract.DefaultPrinterOption;
            SpecificDefaultPrinter = contract.SpecificDefaultPrinter;
            // Assigning through the Filters setter does not subscribe OnFiltersChanged, so later
            // additions to this collection are not validated as they happen.
            Filters = new ObservableCollection<string>(contract.Filters ?? Array.Empty<string>());
            List<PrinterInfo> list = contract.SessionPrinters?.Select((PrinterProperties i) => new PrinterInfo(i)).ToList<PrinterInfo>();
            list = list ?? new List<PrinterInfo>();
            this.SessionPrinters = new Collection<PrinterInfo>(list);
            // A contract may carry an option name such as "ClientDefault" in the path field.
            // ValidateDefaultPrinter lets it through and the setter sets SpecificPrinter, so this
            // step restores the parsed option and clears the path. Numeric strings that TryParse
            // accepts are handled the same way.
            if (Enum.TryParse<DefaultPrinterOption>(SpecificDefaultPrinter, true, out var result)) {
                this.DefaultPrinterOption = result;
                // Clearing the path does not reset the option, because the setter only changes the
                // option for non-empty values.
                this.SpecificDefaultPrinter = String.Empty;
            }
        }

        public DefaultPrinterOption DefaultPrinterOption {
            // SpecificPrinter with no path reads as NotConfigured. The stored option is kept, so
            // it shows again once a path is set.
            get => (_defaultPrinterOption == DefaultPrinterOption.SpecificPrinter
                    && String.IsNullOrEmpty(SpecificDefaultPrinter))
                   ? DefaultPrinterOption.NotConfigured
                   : _defaultPrinterOption;
            set => _defaultPrinterOption = value;
        }

        public string SpecificDefaultPrinter {
            get => _specificDefaultPrinter;
            set
            {
                // Stores the normalized form, so \\srv\prn\ is kept as \\srv\prn. If validation
                // throws, both the field and the option stay unchanged.
                _specificDefaultPrinter = ValidateDefaultPrinter(value);
                // Checks the raw value, so an option name passed here still switches the option to
                // SpecificPrinter.
                if (!String.IsNullOrEmpty(value))
                {
                    DefaultPrinterOption = DefaultPrinterOption.SpecificPrinter;
                }
            }
        }

        [DataMember(Name = "PIs")]
        public Collection<PrinterInfo> SessionPrinters {
            get => _sessionPrinters ?? (_sessionPrinters = new Collection<PrinterInfo>());
            set => _sessionPrinters = value;
        }

        public ObservableCollection<string> Filters {
            get {
                if (_filters == null)
                {
                    _filters = new ObservableCollection<string>();
                    // The validation handler is attached only when the getter creates the
                    // collection, or in SaveClientFilters.
                    _filters.CollectionChanged += OnFiltersChanged;
                }

                return _filters;
            }

            set => _filters = value;
        }

        [DataMember(Name = "F")]
        private string SerializedFilters {
            // Reading this creates an empty Filters collection if none exists. An empty list
            // serializes as an empty string.
            get => String.Join(";", Filters.ToArray());
            set {
                if (!String.IsNullOrEmpty(value))
                {
                    // Appends to the existing filters instead of replacing them. Each Add raises
                    // OnFiltersChanged when it is subscribed, so an invalid segment throws during
                    // deserialization.
                    value.Split(';').ToList().ForEach(f => Filters.Add(f));
                }
            }
        }

        [DataMember(Name = "DP")]
        internal string SerializedDefaultPrinter {
            get {
                // Plain options are written by name, SpecificPrinter is written as its path, and
                // NotConfigured or unknown values become empty. SpecificPrinter with an empty path
                // already reads as NotConfigured here.
                return DefaultPrinterOption switch {
                    DefaultPrinterOption.ClientDefault => DefaultPrinterOption.ToString(),
                    DefaultPrinterOption.DoNotAdjust => DefaultPrinterOption.ToString(),
                    DefaultPrinterOption.GenericUniversalPrinter => DefaultPrinterOption.ToString(),
                    DefaultPrinterOption.PDFPrinter => DefaultPrinterOption.ToString(),
                    DefaultPrinterOption.SpecificPrinter => SpecificDefaultPrinter,
                    _ => String.Empty,
                };
            }
            set {
                // This is the inverse of the getter. Option names match case-insensitively, so
                // "pdfprinter" becomes PDFPrinter, and anything else is treated as a printer path.
                Log.Tracer.TraceEntry(new TC(1410, "SerializedDefaultPrinter", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\Properties.cs"), value);
                // Null and empty both mean NotConfigured.
                if (String.IsNullOrEmpty(value)) {
                    this.DefaultPrinterOption = DefaultPrinterOption.NotConfigured;
                    this.SpecificDefaultPrinter = String.Empty;
                    return;
                }
                if (value.Equals(DefaultPrinterOption.ClientDefault.ToString(), StringComparison.OrdinalIgnoreCase)) {
                    DefaultPrinterOption = DefaultPrinterOption.ClientDefault;
                    this.SpecificDefaultPrinter = String.Empty;
                    return;
                }
                if (value.Equals(DefaultPrinterOption.DoNotAdjust.ToString(), StringComparison.OrdinalIgnoreCase)) {
                    this.DefaultPrinterOption = DefaultPrinterOption.DoNotAdjust;
                    this.SpecificDefaultPrinter = String.Empty;
                    return;
                }
                if (value.Equals(DefaultPrinterOption.GenericUniversalPrinter.ToString(), StringComparison.OrdinalIgnoreCase)) {
                    this.DefaultPrinterOption = DefaultPrinterOption.GenericUniversalPrinter;
                    this.SpecificDefaultPrinter = String.Empty;
                    return;
                }
                if (value.Equals(DefaultPrinterOption.PDFPrinter.ToString(), StringComparison.OrdinalIgnoreCase)) {
                    this.DefaultPrinterOption = DefaultPrinterOption.PDFPrinter;
                    this.SpecificDefaultPrinter = String.Empty;
                    return;
                }
                
                // The option is set before the path. If the path then fails validation, the option
                // stays SpecificPrinter while the previous path is kept.
                this.DefaultPrinterOption = DefaultPrinterOption.SpecificPrinter;
                this.SpecificDefaultPrinter = value;
            }
        }

        /// <summary>
        /// Filters are ignored, so an assignment with only filters still counts as empty.
        /// </summary>
        internal bool IsEmpty() => DefaultPrinterOption == DefaultPrinterOption.NotConfigured
                                   && !SessionPrinters.Any();

        /// <summary>
        /// The property name is matched case-insensitively, and any other property returns null.
        /// The created item is returned to the caller and is not added to this object's
        /// collections.
        /// </summary>
        public object CreateNewItem(string property, string name, string itemTypeName, object newItemValue, RuntimeDefinedParameterDictionary parameters)
        {
            Log.Tracer.TraceEntry(new TC(175, "CreateNewItem", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\PowerShell.cs"), $"property = {property} name = {name} itemType = {itemTypeName}");
            if (property.Equals("SessionPrinters", StringComparison.OrdinalIgnoreCase)) {
                Log.Tracer.TraceExit(new TC(178, "CreateNewItem", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\PowerShell.cs"), $"property is SessionPrinters");
                return CreateNewPrinter(name, newItemValue);
            }

            if (property.Equals("Filters", StringComparison.OrdinalIgnoreCase)) {
                Log.Tracer.TraceExit(new TC(184, "CreateNewItem", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\PowerShell.cs"), $"Exit");
                return CreateNewFilter(name, newItemValue);
            }

            Log.Tracer.TraceExit(new TC(188, "CreateNewItem", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\PowerShell.cs"), $"Exit");
            return null;
        }

        /// <summary>
        /// Replaces the whole filter collection. Items passed to the constructor raise no change
        /// event, so they are not validated here. A null or empty string leaves the current filters
        /// untouched.
        /// </summary>
        public void SaveClientFilters(string filters)
        {
            if (!String.IsNullOrEmpty(filters))
            {
                _filters = new ObservableCollection<string>(filters.Split(';'));
                _filters.CollectionChanged += OnFiltersChanged;
            }
        }
        
        /// <summary>
        /// Always starts a fresh collection, so null or empty input clears the printers. Each
        /// element must be a PrinterInfo; if a cast fails, the printers added before it remain.
        /// </summary>
        public void SaveSessionPrinters(Collection<object> printers)
        {
            _sessionPrinters = new Collection<PrinterInfo>();
            if ((printers != null) && printers.Any())
            {
                foreach (var printer in printers)
                {
                    _sessionPrinters.Add((PrinterInfo)printer);
                }
            }
        }

        public void EraseSessionPrinters()
        {
            _sessionPrinters = new Collection<PrinterInfo>();
        }

        /// <summary>
        /// Stops at the first exception, checking printers first, then filters, then the specific
        /// printer path. The normalized path returned by ValidateDefaultPrinter is discarded here,
        /// because only its exceptions matter.
        /// </summary>
        internal void Validate()
        {
            foreach (var printer in SessionPrinters)
            {
                printer.Validate();
            }

            foreach (var filter in Filters)
            {
                ValidateSingleFilter(filter);
            }

            if (DefaultPrinterOption == DefaultPrinterOption.SpecificPrinter) {
                ValidateDefaultPrinter(SpecificDefaultPrinter);
            }
        }

        #region Helper methods

        /// <summary>
        /// Inputs are tried in order. A PrinterInfo value is copied through its Serialized form,
        /// and a non-empty string is used as the printer spec. Any other non-null type throws
        /// ArgumentException. A null value or empty string falls back to name.
        /// </summary>
        private static PrinterInfo CreateNewPrinter(string name, object newItemValue)
        {
            Log.Tracer.TraceEntry(new TC(194, "CreateNewPrinter", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\PowerShell.cs"), name ?? "");
            var pi = newItemValue as PrinterInfo;
            if (pi != null) {
                Log.Tracer.TraceExit(new TC(197, "CreateNewPrinter", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\PowerShell.cs"), $"new item value is PrinterInfo");
                return new PrinterInfo(pi.Serialized);
            }

            var sn = newItemValue as string;
            if (!String.IsNullOrEmpty(sn)) {
                Log.Tracer.TraceExit(new TC(204, "CreateNewPrinter", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\PowerShell.cs"), $"" + sn);
                return new PrinterInfo(sn);
            }

            if (newItemValue != null) {
                Log.Tracer.TraceError(new TC(210, "CreateNewPrinter", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\PowerShell.cs"), $"new item value not null");
                throw new ArgumentException(Resx.ErrorValueParameterInvalidType);
            }
            
            Log.Tracer.TraceExit(new TC(214, "CreateNewPrinter", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\PowerShell.cs"), $"create new PrinterInfo using " + name);
            return new PrinterInfo(name);
        }

        /// <summary>
        /// A non-empty string value takes precedence over name. A value of any other type falls
        /// back to name without error. An invalid result throws InvalidOperationException before
        /// anything is returned.
        /// </summary>
        private static string CreateNewFilter(string name, object newItem)
        {
            Log.Tracer.TraceEntry(new TC(220, "CreateNewFilter", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\PowerShell.cs"), name);
            var newItemValue = newItem as string;
            if (String.IsNullOrEmpty(newItemValue))
            {
                newItemValue = name;
            }

            ValidateSingleFilter(newItemValue);
            Log.Tracer.TraceExit(new TC(228, "CreateNewFilter", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\PowerShell.cs"), newItemValue);
            return newItemValue;
        }

        #endregion

        #region Validators

        /// <summary>
        /// On a failed addition, the new items are removed, any replaced items are appended back
        /// and the exception is rethrown. Adding back at the end can move a replaced item's
        /// position. The Remove raises a nested event with no new items and exits early, while each
        /// re-added old item is validated again.
        /// </summary>
        private static void OnFiltersChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            Log.Tracer.TraceEntry(new TC(1349, "OnFiltersChanged", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\Properties.cs"), "OnFiltersChanged");
            // Remove and Reset notifications carry no new items, so they need no check.
            if (args.NewItems == null)
            {
                Log.Tracer.TraceExit(new TC(1352, "OnFiltersChanged", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\Properties.cs"), "no items");
                return;
            }

            try
            {
                foreach (var newItem in args.NewItems)
                {
                    ValidateSingleFilter((string)newItem);
                }
            }
            catch (Exception ex)
            {
                ObservableCollection<string> filters = (ObservableCollection<string>)sender;
                foreach (var newItem in args.NewItems)
                {
                    filters.Remove((string)newItem);
                }

                if (args.OldItems != null)
                {
                    foreach (var oldItem in args.OldItems)
                    {
                        filters.Add((string)oldItem);
                    }
                }
                Log.Tracer.TraceError(new TC(1377, "OnFiltersChanged", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\Properties.cs"), ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Null, empty and option names are returned unchanged. Anything else must parse as a UNC
        /// URI with exactly two segments. For example, \\srv\prn has the segments "/" and "prn" and
        /// passes, while \\srv\a\b has three segments and \\srv\ has one, so both fail. A relative
        /// name like "prn" fails to parse and is rethrown as InvalidOperationException.
        /// </summary>
        internal static string ValidateDefaultPrinter(string printer)
        {
            Log.Tracer.TraceEntry(new TC(688, "ValidateDefaultPrinter", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\Validators.cs"), printer);
            if (string.IsNullOrEmpty(printer))
            {
                return printer;
            }

            var isOption = Enum.TryParse<DefaultPrinterOption>(printer, true, out var result);
            if (isOption)
            {
                return printer;
            }

            try {
                var path = new Uri(printer);
                if (!path.IsUnc || (path.Segments.Length != 2))
                {
                    Log.Tracer.TraceError(new TC(705, "ValidateDefaultPrinter", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\Validators.cs"), $"bad uri");
                    throw new InvalidOperationException(Resx.ErrorUNCPath(printer));
                }

                Log.Tracer.TraceExit(new TC(708, "ValidateDefaultPrinter", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\Validators.cs"), path.LocalPath.TrimEnd('\\'));
                // Trims a trailing backslash so that \\srv\prn\ and \\srv\prn give the same stored
                // value.
                return path.LocalPath.TrimEnd('\\');
            }
            catch (UriFormatException exception) {
                Log.Tracer.TraceError(new TC(713, "ValidateDefaultPrinter", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\Validators.cs"), exception.Message);
                throw new InvalidOperationException(Resx.ErrorUNCPath(printer), exception);
            }
        }

        /// <summary>
        /// Uses the same two-segment UNC rule as ValidateDefaultPrinter, but returns a flag instead
        /// of throwing. It treats empty as valid and does not accept option names.
        /// </summary>
        public static bool IsValidUncPath(string path) {
            Log.Tracer.TraceEntry(new TC(725, "IsValidUncPath", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\Validators.cs"), path);
            if (String.IsNullOrEmpty(path)) {
                return true;
            }
            
            try {
                var uncPath = new Uri(path);
                return uncPath.IsUnc && (uncPath.Segments.Length == 2);
            }
            catch (UriFormatException exception) {
                Log.Tracer.TraceExit(new TC(737, "IsValidUncPath", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\Validators.cs"), exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Punctuation allowed in client names in addition to letters and digits.
        /// </summary>
        private const string ValidCharacters = "~!@#$%^&=+-_{}`'*?";

        /// <summary>
        /// Returns true or throws and never returns false. A character passes if it is a letter or
        /// digit, appears in ValidCharacters, or appears in the localized resource list. For
        /// example, "PC-01" passes, while "PC 01" fails unless a space is in the resource list.
        /// </summary>
        internal static bool ValidateClientName(string clientName)
        {
            Log.Tracer.TraceEntry(new TC(755, "ValidateClientName", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\Validators.cs"), clientName);
            
            if (String.IsNullOrEmpty(clientName))
            {
                throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.Utilities.ClientNameErrorEmptyName);
            }

            var langValidChars = Obrotro.GroupPolicy.GpfxObjects.Resources.Utilities.ClientNameValidCharacters;
            if (!clientName.Where(c => !Char.IsLetterOrDigit(c))
                .Where(c => ValidCharacters.IndexOf(c) == -1)
                .Where(c => langValidChars.IndexOf(c) == -1)
                .Any())
            {
                return true;
            }
            
            Log.Tracer.TraceError(new TC(774, "ValidateClientName", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\Validators.cs"), $"invalid client name");
            throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.Utilities.ClientNameErrorInvalidName);
        }

        /// <summary>
        /// The IP range parse is tried first, and any exception from it falls back to the client
        /// name check. Only when both fail does the caller get an InvalidOperationException naming
        /// the filter.
        /// </summary>
        internal static void ValidateSingleFilter(string filter)
        {
            Log.Tracer.TraceEntry(new TC(781, "ValidateSingleFilter", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\Validators.cs"), filter);
            try
            {
                IpParser.ParseIpRange(filter, out _, out _);
            }
            catch (Exception)
            {
                try
                {
                    ValidateClientName(filter);
                }
                catch (Exception ex)
                {
                    Log.Tracer.TraceError(new TC(794, "ValidateSingleFilter", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\Validators.cs"), ex.Message);
                    throw new InvalidOperationException(Resx.ErrorInvalidFilter(filter));
                }
            }
        }
        /// <summary>
        /// Uses the same semicolon format as SerializedFilters and stops at the first invalid
        /// entry. A null string throws on Split.
        /// </summary>
        public static void ValidateClientFilters(string filters)
        {
            foreach (var filter in filters.Split(';'))
            {
                ValidateSingleFilter(filter);
            }
        }
        #endregion
    }
}
