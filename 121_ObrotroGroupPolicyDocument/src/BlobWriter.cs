/*
 * Serializes policy lists into the blob format that BlobReader reads. PackPolicies turns one
 * section, user or computer, into a cabinet archive. It trims each policy to that section,
 * serializes the list with the data-contract serializer, and builds a Document whose root carries
 * that text in a SerializedFilterSets meta string. It then writes the XML through a temporary
 * folder, rewrites its namespaces, adds the embedded FilterReport schema and packs policies.gpf
 * into a cab. WritePolicies packs the computer and user sections separately and joins them behind
 * a header of their two lengths.
 */
using Obrotro.GroupPolicy.XmlSchema;
using Microsoft.Deployment.Compression.Cab;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Versioning;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace Obrotro.GroupPolicy.Document
{
    [SupportedOSPlatform("windows")]
    public static class BlobWriter
    {
        /// <summary>
        /// Built once and reused for every call; it writes the Document's root object as XML.
        /// </summary>
        private static readonly XmlSerializer GpfxSerializer = new XmlSerializer(typeof(gpfConfiguration));

        /// <summary>
        /// Inserted into the serialized policy text here and stripped again by BlobReader before
        /// deserializing.
        /// </summary>
        private const string DataModelNamespace = "xmlns=\"http://schemas.datacontract.org/2004/07/Obrotro.GroupPolicy.DataModel\"";

        private const string W3OrgNamespace = "xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"";

        private const string FullArmorNamespace = "xmlns=\"http://www.fullarmor.com/GroupPolicyFramework/2008/01\"";

        /// <summary>
        /// Matches the root element's opening text as XDocument prints it, where {0} is user or
        /// computer. A match is where the framework namespace is put back.
        /// </summary>
        private const string RootElementValue = "gpfConfiguration namespace=\"Obrotro.Policy.Templates\" section=\"{0}\"";

        /// <summary>
        /// Temporarily replaces '&gt;' in expr attributes while the XML is printed. Every
        /// occurrence of this marker is turned back into '&gt;', so real text must not contain it.
        /// </summary>
        private const string GreaterThanSign = "+===gREATerThanSIGN$@@@";

        /// <summary>
        /// Assigns the PolicyDetail list to the document object model so it can be saved as valid GPO XML
        /// </summary>
        /// <param name="gpfDoc">The Obrotro.GroupPolicy.Document.Document to fill with PolicyDetail data</param>
        /// <param name="policies">A list of PolicyDetails</param>
        /// <param name="isUserGpo">Boolean indicating if the settings should be saved as user or computer</param>
        private static void FillDocument(Document gpfDoc, IList<PolicyDetail> policies, bool isUserGpo)
        {
            // Calls go in this order: InitializeDocument, then one InitializePolicy per policy in
            // reverse list order, then FinishInitialization.
            gpfDoc.InitializeDocument();

            foreach (var policy in policies.Reverse())
            {
                // Each filter becomes a proxy carrying its mode as the name Allow or Deny, its
                // base64 data and its expression statement. A policy with null filters passes
                // null.
                var filters = policy.Filters?.Select(f => new FilterProxy(f.FilterType, f.IsAllowed ? FilterDetail.Mode.Allow.ToString() : FilterDetail.Mode.Deny.ToString(), f.Base64Data, f.ExpressionStatement())).ToList();
                var settings = policy.Settings.Select(s => new SettingProxy(s.Definition, s.RegistryType, s.RegistryValue, s.SettingValue)).ToList();
                gpfDoc.InitializePolicy(policy.PolicyName, filters, settings, policy.FilterExpr(isUserGpo));
            }

            // Only the first filter of each filter type, across all policies in list order,
            // supplies evidence. Each of its expressions becomes an Evidence numbered by position,
            // so when two policies hold filters of one type, only the earlier filter contributes.
            var firstFilterPerType = policies.Where(p => p.Filters != null).SelectMany(p => p.Filters).GroupBy(f => f.FilterType).Select(f => f.First()).ToArray();

            List<FilterProxy.Evidence> evidences = firstFilterPerType.Any() ? firstFilterPerType.SelectMany(f => f.EvidenceExpression().Select((p, i) => new FilterProxy.Evidence(f.FilterType, i, p))).ToList() : new List<FilterProxy.Evidence>();

            gpfDoc.FinishInitialization(evidences);
        }

        // Copy of all policies in the actual document, as we need to removed unsupported filters before generating the CAB file
        internal static byte[] PackPolicies(IList<PolicyDetail> policies, bool isUserGpo)
        {
            // Empty input gives an empty array, which the combined header records as length zero
            // and BlobReader reads as an empty list.
            if (!policies.Any())
            {
                return Array.Empty<byte>();
            }
            // Policies that are unfiltered or have settings are rebuilt as new PolicyDetail
            // objects, and the trimming below reassigns their Filters and Settings.
            var tmpPolicies = policies.Where(p => p.IsUnfiltered || p.HasSettings).Select(p => new PolicyDetail(p)).ToList();
            foreach (PolicyDetail policy in tmpPolicies)
            {
                // A user section keeps every filter, while a computer section drops user-mode
                // filters. Settings stay only when their user flag matches the section, so a
                // policy with one user setting and one computer setting, packed as computer, keeps
                // only the computer setting.
                policy.Filters = policy.Filters?.Where(f => isUserGpo || !f.IsUserMode).ToArray();
                policy.Settings = policy.Settings?.Where(s => s.Definition.IsUserSetting == isUserGpo).ToList();
            }

            var policyString = new StringBuilder();
            using (var xmlWriter = XmlWriter.Create(policyString))
            {
                PolicyDetail.Serializer.WriteObject(xmlWriter, tmpPolicies);
            }

            // This flag is true when any kept setting is named PrinterAssignments.
            var viaCommand = tmpPolicies.SelectMany(p => p.Settings).Any(s=> s.Definition.SettingName == "PrinterAssignments");
            // Expressions come from enabled policies with settings whose filters are null or apply
            // to this section, with duplicate values collapsed. Registry values come from each
            // enabled filter of enabled policies that have filters for this section.
            var expressions = tmpPolicies.Where(p => !p.IsDisabled && p.HasSettings && (p.Filters == null || p.HasFilters(isUserGpo))).Select(p => p.FilterExpr(isUserGpo).Value).Distinct().ToList();
            var regValues = tmpPolicies.Where(p => !p.IsDisabled && p.Filters != null &&  p.HasFilters(isUserGpo)).SelectMany(p => p.Filters).Where(f=> f.IsEnabled).Select(f => f.RegistryValues()).ToList();
            Document gpfDoc = new Document(isUserGpo, viaCommand, expressions, regValues);
            
            var polSettings = tmpPolicies.Where(p => !p.IsDisabled && p.HasSettings).ToList();
            // With no enabled policy holding settings, FillDocument is skipped and the document
            // keeps only what its constructor set up.
            if (polSettings.Any())
            {
                FillDocument(gpfDoc, polSettings, isUserGpo);
            }
            // Deserialize the XML string back to object, alter the object, then serialize back in XML,
            // for Management Extensions like RemovableStorageAccess
            gpfConfiguration root = gpfDoc.GpfRootNode;

            // The data-contract namespace goes right after the schema-instance declaration in the
            // text. If that declaration is absent, nothing is inserted.
            string dataString = policyString.ToString().Replace(W3OrgNamespace, W3OrgNamespace + " " + DataModelNamespace);
            // The policy XML becomes the only meta string of the first group, and BlobReader finds
            // it there by the name SerializedFilterSets.
            root.groups.group[0].meta.@string = new[] { new metaString { name = "SerializedFilterSets", Value = dataString } };
            // A random subfolder of the temp path keeps this call's Policies.xml and policies.gpf
            // apart from other calls.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string sourceFilePath = Path.Combine(dir, "Policies.xml");

            Directory.CreateDirectory(dir);
            using var writer = new StreamWriter(sourceFilePath);

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // An empty prefix and namespace pair stops XmlSerializer from adding its default xsi
            // and xsd declarations.
            ns.Add("", "");
            GpfxSerializer.Serialize(writer, root, ns);
            // Closing here flushes the file and releases it before it is read back below.
            writer.Close();

            // need to remove http://schemas.datacontract.org/2004/07/Obrotro.GroupPolicy.DataModel namespace or GPO APIs will fail later when importing the processed data back
            var xmlDoc = XDocument.Parse(File.ReadAllText(sourceFilePath));
            // All namespace declarations are removed and each element name is cut to its local
            // name, so the unprefixed XPath paths below can match.
            xmlDoc.Descendants().Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
            foreach (var elem in xmlDoc.Descendants())
            {
                elem.Name = elem.Name.LocalName;
            }

            // The schema comes from an embedded resource. A missing resource throws, and if there
            // is no gpfSchemas element the schema is not added.
            var filterReportStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Obrotro.GroupPolicy.Document.Schemas.FilterReport.gpfx");

            if (filterReportStream == null)
            {
              throw new InvalidOperationException("FilterReport.gpfx is not found in assembly");
            }
            xmlDoc.XPathSelectElement("//gpfConfiguration/gpfSchemas")?.Add(XDocument.Load(filterReportStream).FirstNode);

            // Each '>' in an expr value is swapped for the marker before ToString and restored
            // afterwards, so the serializer's escaping never touches it.
            foreach (var elem in xmlDoc.XPathSelectElements("//*[@expr]"))
            {
                var exprAttribute = elem.Attribute("expr");
                if (exprAttribute != null && exprAttribute.Value.Contains(">"))
                {
                    exprAttribute.SetValue(exprAttribute.Value.Replace(">", GreaterThanSign));
                }
            }

            // The namespace is restored by a text replace. For a user section, the opening
            // 'gpfConfiguration namespace="Obrotro.Policy.Templates" section="user"' gains the
            // xmlns attribute after it.
            var text = string.Format(RootElementValue, isUserGpo ? "user" : "computer");
            dataString = xmlDoc.ToString().Replace(text, text + " " + FullArmorNamespace);
            // The declaration is written separately because XDocument.ToString leaves it out, and
            // its encoding name is upper-cased.
            var xmlDeclaration = xmlDoc.Declaration.ToString().Replace("utf-8", "UTF-8");
            string cabFilePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string destFilePath = Path.Combine(dir, @"policies.gpf");
            dataString = dataString.Replace(GreaterThanSign, ">");
            File.WriteAllText(destFilePath, xmlDeclaration + Environment.NewLine + dataString, Encoding.UTF8);


            using CabEngine cabEngine = new CabEngine();
            // Only policies.gpf goes into the cab, which matches the single entry name BlobReader
            // accepts.
            cabEngine.Pack(new ArchiveFileStreamContext(cabFilePath, dir), new[] { "policies.gpf" });
            byte[] cabBytes = File.ReadAllBytes(cabFilePath);
            // Cleanup runs once the cab bytes are in memory.
            File.Delete(sourceFilePath);
            File.Delete(destFilePath);
            File.Delete(cabFilePath);
            Directory.Delete(dir, true);

            return cabBytes;
        }

        internal static byte[] WritePolicies(IList<PolicyDetail> policies)
        {
            // Unfiltered policies go into both the computer and user lists; other policies go into
            // whichever lists match their settings. Output is the computer length, the user
            // length, then both sections, as ReadCombined reads it. For example, packs of 1200 and
            // 0 bytes give 8 header bytes followed by 1200 bytes.
            var cPolicies = policies.Where(p => p.IsUnfiltered || p.Settings.Any(s => !s.Definition.IsUserSetting)).ToList();
            var uPolicies = policies.Where(p => p.IsUnfiltered || p.Settings.Any(s => s.Definition.IsUserSetting)).ToList();
            byte[] uData = PackPolicies(uPolicies,true);
            byte[] cData = PackPolicies(cPolicies,false);
            using var stream = new MemoryStream();
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write(cData.Length);
                writer.Write(uData.Length);
                writer.Write(cData);
                writer.Write(uData);
                writer.Flush();
            }

            return stream.ToArray();
        }

        /// <summary>
        /// Packs one section with no length header. BinaryWriter.Write(byte[]) adds no prefix, so
        /// the result is the packed cab bytes, the shape ReadPolicies(byte[]) takes.
        /// </summary>
        private static byte[] WritePolicies(bool isUserBlob, IEnumerable<PolicyDetail> policies)
        {
            byte[] data = PackPolicies(policies.Where(p => p.IsUnfiltered || p.Settings.Any(s => isUserBlob == s.Definition.IsUserSetting)).ToList(), isUserBlob);
            using var stream = new MemoryStream();
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write(data);
                writer.Flush();
            }

            return stream.ToArray();
        }

        public static byte[] WritePolicies(IList<PolicyFacade> policies)
        {
            // Facades are turned into PolicyDetail objects before being split into sections.
            return WritePolicies(policies.Select(p => new PolicyDetail(p)).ToList());
        }

        public static byte[] WritePolicies(bool isUserBlob, IList<PolicyFacade> policies)
        {
            return WritePolicies(isUserBlob, policies.Select(p => new PolicyDetail(p)).ToList());
        }
    }
}
