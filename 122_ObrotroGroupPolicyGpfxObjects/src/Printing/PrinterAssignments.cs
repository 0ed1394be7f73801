using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

using Obrotro.Diagnostics.Tracing;
using Obrotro.GroupPolicy.GpfxObjects.Contracts;
using Obrotro.GroupPolicy.GpfxObjects.Resources;
using Obrotro.GroupPolicy.GpfxObjects.Supports;

namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{
    /// <summary>
    /// Note: DO NOT change the namespace of this class.
    /// When the class is loaded into Visual Studio for rendering Icons, it is mapped to a class with the same namespace in Visual Studio, this serves the purpose of matching the Icon.
    /// When the class is run from PowerShell, it loads its original version.
    /// if we change the namespace of this class, these two mechanisms will not work, and leads to failure to load class error.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed partial class PrinterAssignments
    {
        /// <summary>
        /// Field of Assignments.
        /// </summary>
        private Collection<AssignmentData> _assignments;

        /// <summary>
        /// Dynamic properties.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        /// <summary>
        /// GetFormattedValue
        /// </summary>
        /// <returns></returns>
        public string GetFormattedValue()
        {
            // An empty list gives an empty string rather than a summary that reads zero of
            // everything.
            if (Assignments.Count == 0)
            {
                Log.Tracer.TraceExit(new TC(), "no assignments");
                return string.Empty;
            }

            // An assignment is counted once however many session printers it lists.
            var sessionPrinters = Assignments.Count(a => a.SessionPrinters.Any());
            // Any non-zero DefaultPrinterOption counts as having a default printer.
            var defaultsPrinters = Assignments.Count(a => a.DefaultPrinterOption != 0);
            var rtn = Resources.Printing.PrinterAssignmentsFormattedValue(Assignments.Count, defaultsPrinters, sessionPrinters);
            Log.Tracer.TraceExit(new TC(), rtn);
            return rtn;
        }
        
        /// <summary>
        /// Format bytes into a readable string for media type printer assignments in sysvol.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string FormatBytes(byte[] value)
        {
            // The bytes are read as UTF-16 (Encoding.Unicode), the inverse of FormatValue. The
            // data-contract namespace prefix is stripped before parsing.
            var xml = FixDocument(Encoding.Unicode.GetString(value));
            var document = xml?.Trim();
            
            if (string.IsNullOrEmpty(document))
            {
                return string.Empty;
            }

            Collection<AssignmentData> assignments;
            // A stored value starting with "[" is a JSON array. Anything else is treated as
            // data-contract XML.
            if (document.StartsWith("["))
            {
                assignments = JsonToTyped(document);
            }
            else
            {
                using var reader = new StringReader(document);
                var r = XmlReader.Create(reader);
                assignments = XmlSerializer.ReadObject(r) as Collection<AssignmentData>;
            }

            // These counts fall back to zero when deserialization yields no
            // Collection<AssignmentData>.
            var sessionPrinters = assignments?.Count(a => a.SessionPrinters.Any()) ?? 0;
            var defaultsPrinters = assignments?.Count(a => a.DefaultPrinterOption != 0) ?? 0;
            var count = assignments?.Count ?? 0;
            return Resources.Printing.PrinterAssignmentsFormattedValue(count, defaultsPrinters, sessionPrinters);
        }
        
        /// <summary>
        /// Required while working with the Gpfx
        /// Formats value from GPP.
        /// </summary>
        /// <param name="value">Value from sysvol</param>
        /// <returns></returns>
        public static string FormatValue(string value)
        {
            // The string is turned back into UTF-16 bytes so FormatBytes can handle both input
            // forms.
            return string.IsNullOrEmpty(value) ? string.Empty : FormatBytes(Encoding.Unicode.GetBytes(value));
        }

        /// <summary>
        /// Implemented to support creating a PrinterAssignment from the PowerShell New-GpfxPolicy cmdlet -PrinterAssignment.
        /// Creates parameters for a DynamicParameterDictionary output from the cmdlet.
        /// </summary>
        /// <param name="property"></param>
        /// <param name="itemTypeName"></param>
        /// <param name="newItemValue"></param>
        /// <returns></returns>
        public static RuntimeDefinedParameterDictionary NewItemDynamicParameters(string property, string itemTypeName, object newItemValue)
        {
            Log.Tracer.TraceEntry(new TC(), $"property = {property} itemType = {itemTypeName}");

            // Only the Assignments property gets dynamic parameters. Any other property returns
            // null.
            if (!property.Equals("Assignments", StringComparison.OrdinalIgnoreCase))
            {
                Log.Tracer.TraceExit(new TC(), "property is not Assignments");
                return null;
            }

            var rtn = new RuntimeDefinedParameterDictionary
            {
                ["SessionPrinter"] = new RuntimeDefinedParameter("SessionPrinter", typeof(string[]), new Collection<Attribute> { new ParameterAttribute { Mandatory = false } }),
                ["Filter"] = new RuntimeDefinedParameter("Filter", typeof(string[]), new Collection<Attribute> { new ParameterAttribute { Mandatory = false } }),
                ["DefaultPrinterOption"] = new RuntimeDefinedParameter("DefaultPrinterOption", typeof(DefaultPrinterOption), new Collection<Attribute> { new ParameterAttribute { Mandatory = false } }),
                ["SpecificDefaultPrinter"] = new RuntimeDefinedParameter("SpecificDefaultPrinter", typeof(string), new Collection<Attribute> { new ParameterAttribute { Mandatory = false } })
            };
            return rtn;
        }

        /// <summary>
        /// Implemented to support creating a PrinterAssignment from the PowerShell New-GpfxPolicy cmdlet -PrinterAssignment.
        /// Parses parameters returned by the DynamicParameterDictionary from the cmdlet.
        /// </summary>
        /// <param name="property"></param>
        /// <param name="name"></param>
        /// <param name="itemTypeName"></param>
        /// <param name="newItemValue"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public object CreateNewItem(string property, string name, string itemTypeName, object newItemValue, RuntimeDefinedParameterDictionary parameters)
        {
            Log.Tracer.TraceEntry(new TC(), $"property = {property} name = {name} itemType = {itemTypeName}");

            // This guard mirrors the one in NewItemDynamicParameters. Other properties return
            // null.
            if (!property.Equals("Assignments", StringComparison.OrdinalIgnoreCase))
            {
                Log.Tracer.TraceExit(new TC(), "property is not Assignments");
                return null;
            }

            var rtn = new AssignmentData();
            // An injected AssignmentData is copied. Session printers are rebuilt from their
            // serialized form, so the new item shares no PrinterInfo instances with the input.
            if (newItemValue is AssignmentData injectedData)
            {
                rtn.SerializedDefaultPrinter = injectedData.SerializedDefaultPrinter;
                foreach (var filter in injectedData.Filters)
                {
                    rtn.Filters.Add(filter);
                }

                foreach (var s in injectedData.SessionPrinters)
                {
                    rtn.SessionPrinters.Add(new PrinterInfo(s.Serialized));
                }

                Log.Tracer.TraceError(new TC(), "property is AssignmentData");
                return rtn;
            }

            // Any other non-null value is rejected. Only the dynamic parameters may describe a new
            // item.
            if (newItemValue != null)
            {
                Log.Tracer.TraceExit(new TC(), "new item value not null");
                throw new ArgumentException(Resources.Printing.ErrorValueParameterInvalidType);
            }

            // The parameter dictionary must be the one from NewItemDynamicParameters, because each
            // of these keys is read directly.
            if ((bool)parameters["DefaultPrinterOption"].IsSet)
            {
                Log.Tracer.TraceInformation(new TC(), "has DefaultPrinterOption");
                rtn.DefaultPrinterOption = (DefaultPrinterOption)parameters["DefaultPrinterOption"].Value;
            }

            if ((bool)parameters["SpecificDefaultPrinter"].IsSet)
            {
                Log.Tracer.TraceInformation(new TC(), "has SpecificDefaultPrinter");
                rtn.SpecificDefaultPrinter = (string)parameters["SpecificDefaultPrinter"].Value;
            }

            if ((bool)parameters["SessionPrinter"].IsSet)
            {
                Log.Tracer.TraceInformation(new TC(), "has SessionPrinter");
                ((string[])parameters["SessionPrinter"].Value).ToList().ForEach(p => rtn.SessionPrinters.Add(new PrinterInfo(p)));
            }

            if ((bool)parameters["Filter"].IsSet)
            {
                Log.Tracer.TraceInformation(new TC(), "has Filter");
                ((string[])parameters["Filter"].Value).ToList().ForEach(f => rtn.Filters.Add(f));
            }

            // Validation runs only after every parameter has been applied, so it checks the
            // assignment as a whole.
            rtn.Validate();

            Log.Tracer.TraceExit(new TC(), "Exit");
            return rtn;
        }
        
        /// <summary>
        /// Gets or sets the value of Assignments
        /// </summary>
        public Collection<AssignmentData> Assignments
        {
            // The getter creates the collection on first use, so it never returns null, even after
            // null is assigned.
            get { return _assignments ?? (_assignments = new Collection<AssignmentData>()); }
            set { _assignments = value; }
        }

        /// <summary>
        /// Creates a new assignment when requested by the wizard.
        /// the delegate for NewRecord
        /// </summary>
        /// <returns></returns>
        public static AssignmentData NewAssignment()
        {
            return new AssignmentData();
        }
        
        /// <summary>
        /// Saving changes made in UI to be persisted later on.
        /// the delegate for SaveChanges
        /// </summary>
        /// <param name="entries"></param>
        public void SaveChange(Collection<object> entries)
        {
            // Every entry must be an AssignmentData, otherwise the cast throws.
            _assignments = new ObservableCollection<AssignmentData>(entries.Select(e => (AssignmentData)e));
        }

        /// <summary>
        /// Parses the client name or ip range from a client filter.
        /// </summary>
        private static void ParseClientFilter(string filter, out byte[] ipStart, out byte[] ipEnd, out string clientName)
        {
            Log.Tracer.TraceEntry(new TC(), filter);
            ipStart = null;
            ipEnd = null;
            clientName = null;
            // The filter is tried as an IP address or range first. A filter that parses that way
            // is never treated as a client name.
            try
            {
                // Parse filter as an IP address or IP range.
                IpParser.ParseIpRange(filter, out ipStart, out ipEnd);
            }
            catch (Exception e)
            {
                Log.Tracer.TraceWarning(new TC(), e.Message);
                // If both parses fail, all three outputs stay null and the rows built from them
                // carry no client restriction.
                try
                {
                    // Validate filter as a client name.
                    AssignmentData.ValidateClientName(filter);
                    clientName = filter;
                }
                catch (Exception a)
                {
                    Log.Tracer.TraceWarning(new TC(), a.Message);
                }
            }
        }

        /// <summary>
        /// Called by the serializer.
        /// </summary>
        private static Dictionary<string, object> AssignDefaultPrinter(IEnumerable ipStart, IEnumerable ipEnd, string clientName, IEnumerable defaultPrinter)
        {
            var rtn = new Dictionary<string, object>
            {
                { "RegistryName", "DefaultClientPrinter" },
                { "RegistryOperation", "SetValue" },
                { "RegistryType", "String" },
                { "RegistryValue", defaultPrinter }
            };
            
            // The end address is written only together with the start address.
            if (ipStart != null)
            {
                rtn["ClientIpStart"] = ipStart;
                rtn["ClientIpEnd"] = ipEnd;
            }

            if (clientName != null)
            {
                rtn["ClientName"] = clientName;
            }

            Log.Tracer.TraceExit(new TC(), "Exit");
            return rtn;
        }

        /// <summary>
        /// Called by the serializer.
        /// </summary>
        private static Dictionary<string, object> AssignSessionPrinters(IEnumerable ipStart, IEnumerable ipEnd, string clientName, IEnumerable sessionPrinters)
        {
            var rtn = new Dictionary<string, object>
            {
                { "RegistryName", "SessionPrinters" },
                { "RegistryOperation", "AppendList" },
                { "RegistryType", "MultiString" },
                { "RegistryValue", sessionPrinters }
            };

            if (ipStart != null)
            {
                rtn["ClientIpStart"] = ipStart;
                rtn["ClientIpEnd"] = ipEnd;
            }

            if (clientName != null)
            {
                rtn["ClientName"] = clientName;
            }

            Log.Tracer.TraceExit(new TC(), "Exit");
            return rtn;
        }
        
        /// <summary>
        /// Enumerates over the collection of Assignments, producing a collection of printer/client filter dictionaries.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IDictionary<string, object>> SerializeRows()
        {
            Log.Tracer.TraceEntry(new TC(), "SerializeRows");
            foreach (var assignmentData in Assignments)
            {
                byte[] defaultPrinter = null;
                byte[] sessionPrinters = null;
                // The default printer is stored as UTF-16 bytes for a String registry value.
                var us = assignmentData.SerializedDefaultPrinter; // UnicodeString
                if (!string.IsNullOrEmpty(us))
                {
                    defaultPrinter = Encoding.Unicode.GetBytes(us);
                }

                if (assignmentData.SessionPrinters.Any())
                {
                    // The trailing "\0" element double-terminates the multi-string. For example,
                    // printers A and B give "A\0B\0\0", which is 5 chars or 10 bytes.
                    us = string.Join("\0", assignmentData.SessionPrinters.Select(p => p.Serialized).Concat(new[] { "\0" }).ToArray());
                    sessionPrinters = Encoding.Unicode.GetBytes(us);
                }

                // With no filters, "*" stands in, so the assignment still produces rows.
                var filters = assignmentData.Filters.Any() ? assignmentData.Filters.ToArray() : new[] { "*" };
                // Each filter yields up to two rows, a default row and then a session row, in that
                // order.
                foreach (var filter in filters)
                {
                    ParseClientFilter(filter, out var start, out var end, out var name);
                    if (defaultPrinter != null)
                    {
                        yield return AssignDefaultPrinter(start, end, name, defaultPrinter);
                    }

                    if (sessionPrinters != null && sessionPrinters.Any())
                    {
                        yield return AssignSessionPrinters(start, end, name, sessionPrinters);
                    }
                }
            }
            Log.Tracer.TraceExit(new TC(), "Exit");
        }

        /// <summary>
        /// Required by the Gpfx internally. Executed while saving the GPO to the filesystem, and in the decompiled output of the XML in Git.
        /// </summary>
        /// <returns></returns>
        public static string GetSerializedXml(PrinterAssignments assignments)
        {
            var settings = new StringBuilder();
            using (var w = XmlWriter.Create(settings))
            {
                // The shared DataContractSerializer writes only the assignment list, not State.
                XmlSerializer.WriteObject(w, assignments.Assignments);
            }
            Log.Tracer.TraceExit(new TC(), $"{settings}");
            return settings.ToString();
        }
        
        private static XmlNode StripPrefix(XmlDocument root, XmlNode node)
        {
            Log.Tracer.TraceInformation(new TC(), node.Name);

            // A text node is copied as text. A childless element is recreated under its local name
            // with no namespace.
            if (!node.HasChildNodes)
            {
                if (node.NodeType == XmlNodeType.Text)
                {
                    Log.Tracer.TraceInformation(new TC(), $"text node: {node.Value}");
                    return root.CreateTextNode(node.Value);
                }

                var leaf = root.CreateElement(node.LocalName);
                leaf.InnerText = node.InnerText;
                Log.Tracer.TraceInformation(new TC(), $"{leaf.Name} {leaf.InnerText}");
                return leaf;
            }

            var children = node.ChildNodes;
            // PrinterInfo and Serialized elements are renamed to PI and P. All other elements keep
            // their local name.
            var name = node.LocalName switch
            {
                "PrinterInfo" => "PI",
                "Serialized" => "P",
                _ => node.LocalName
            };

            var rtn = root.CreateElement(name);
            // Children are rebuilt recursively in their original order.
            for (var i = 0; i < children.Count; i++)
            {
                var child = children[i];
                rtn.AppendChild(StripPrefix(root, child));
            }

            Log.Tracer.TraceInformation(new TC(), rtn.Name);
            return rtn;
        }
        
        private static string FixDocument(string xml)
        {
            Log.Tracer.TraceInformation(new TC(), xml);
            // Only XML carrying this data-contract namespace is rewritten. Other input, JSON
            // included, passes through unchanged.
            if (!xml.Contains("http://schemas.datacontract.org/2004/07/Obrotro.GroupPolicy.GpfxObjects.Printing"))
            {
                Log.Tracer.TraceInformation(new TC(), "no fix");
                return xml;
            }
            
            var document = new XmlDocument();
            document.LoadXml(xml);

            var root = document.DocumentElement;
            if (root == null)
            {
                Log.Tracer.TraceInformation(new TC(), "no xml");
                return xml;
            }

            // PrinterAssignment injection code indicates that DataContractSerializer
            // will not be able to handle the XML data until the prefix is removed.
            var children = root.ChildNodes;
            // ReplaceChild keeps the same position, so the child count is stable and index
            // iteration stays valid.
            for (var i = 0; i < children.Count; i++)
            {
                var child = children[i];
                root.ReplaceChild(StripPrefix(document, child), child);
            }

            // Elements created without a namespace are written with xmlns="". Removing that
            // attribute lets them inherit the root's default namespace again.
            return document.OuterXml.Replace(" xmlns=\"\"", string.Empty);
        }

        /// <summary>
        /// Loads the class' value from the xml payload in sysvol.
        /// </summary>
        public static Collection<AssignmentData> SetSerializedXml(string xml)
        {
            Log.Tracer.TraceEntry(new TC(), xml);
            var settings = new Collection<AssignmentData>();
            // Blank or non-XML input gives an empty collection rather than a parse error.
            if (string.IsNullOrEmpty(xml) || !xml.TrimStart().StartsWith("<"))
            {
                return settings;
            }

            using var r = new StringReader(FixDocument(xml));
            using var x = XmlReader.Create(r);
            // Anything the serializer returns other than the expected collection type is treated
            // as no data.
            if (XmlSerializer.ReadObject(x) is not Collection<AssignmentData> data)
            {
                Log.Tracer.TraceExit(new TC(), "no data");
                return settings;
            }

            foreach (var d in data)
            {
                settings.Add(d);
            }
            return settings;

        }

        /// <summary>
        /// Required by the PowerShell defaults in the metadata.
        /// Set the value of the PrinterAssignment from typed contract collection.
        /// </summary>
        /// <param name="value"></param>
        public void SetAssignments(Collection<AssignmentData> value)
        {
            Assignments = value;
        }
        
        /// <summary>
        /// Gets the value of the PrinterAssignment as a JSON string.
        /// </summary>
        public static string RegistryToJson(string encoded)
        {
            // Stored XML is mapped through PrinterAssignment so the JSON uses that shape.
            return Newtonsoft.Json.JsonConvert.SerializeObject(SetSerializedXml(encoded).Select(x => new PrinterAssignment(x)));
        }

        /// <summary>
        /// Sets the value of the PrinterAssignment from a JSON string.
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static string JsonToRegistry(string json)
        {
            return GetSerializedXml(new PrinterAssignments
            {
                Assignments = JsonToTyped(json)
            });
        }
        
        /// <summary>
        /// Converts a json string to a collection of strongly typed PrinterAssignment data objects.
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static Collection<AssignmentData> JsonToTyped(string json)
        {
            var rtn = Newtonsoft.Json.JsonConvert.DeserializeObject<Collection<PrinterAssignment>>(json);
            // A null or empty JSON array gives an empty collection, never null.
            return rtn == null || !(rtn.Count > 0) ? new Collection<AssignmentData>() : new Collection<AssignmentData>(rtn.Select(c => new AssignmentData(c)).ToList());
        }
        
        /// <summary>
        /// Required by the Gpfx internally. Executed while changing the class' value from PowerShell.
        /// Validates the input value before saving to sysvol.
        /// </summary>
        /// <param name="inputValue"></param>
        public static void Validate(string inputValue)
        {
            Log.Tracer.TraceEntry(new TC(), inputValue);
            // Empty input counts as valid.
            if (string.IsNullOrEmpty(inputValue))
            {
                return;
            }

            var assignmentDatas = Newtonsoft.Json.JsonConvert.DeserializeObject<Collection<AssignmentData>>(inputValue);
            if (assignmentDatas == null || !assignmentDatas.Any())
            {
                return;
            }

            foreach (var assignmentData in assignmentDatas)
            {
                // Validate session printers
                foreach (var sessionPrinter in assignmentData.SessionPrinters)
                {
                    sessionPrinter.Validate();
                }

                // Validate client name/ip range filters
                foreach (var filter in assignmentData.Filters)
                {
                    AssignmentData.ValidateSingleFilter(filter);
                }

                // Validate specific printer.
                if (assignmentData.DefaultPrinterOption == DefaultPrinterOption.SpecificPrinter)
                {
                    AssignmentData.ValidateDefaultPrinter(assignmentData.SpecificDefaultPrinter);
                }
            }
        }
    }
}
