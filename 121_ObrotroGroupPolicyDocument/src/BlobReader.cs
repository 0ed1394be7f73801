/*
 * Turns a stored policy blob back into policy objects. A header of two lengths splits the blob
 * into a computer cabinet and a user cabinet. For each cabinet, the policies.gpf entry has its
 * namespace lines removed and is parsed as XML, and its SerializedFilterSets text is deserialized
 * into a PolicyDetail list. ReadCombined then merges the two lists by policy name, fills in
 * missing priorities and wraps each policy in a PolicyFacade. At each stage empty input gives an
 * empty result, so a zero-length section ends as an empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Runtime.Versioning;
using System.Text;
using System.Xml;
using Microsoft.Deployment.Compression.Cab;

namespace Obrotro.GroupPolicy.Document
{
    [SupportedOSPlatform("windows")]
    public static class BlobReader
    {
        /// <summary>
        /// The layout is two Int32 values (computer length, then user length), then the computer
        /// bytes, then the user bytes, and the reads must stay in this order. For lengths 0 and
        /// 500, the computer section is an empty array and gives an empty list.
        /// </summary>
        public static List<PolicyFacade> ReadCombined(byte[] buffer)
        {
            using MemoryStream stream = new MemoryStream(buffer);
            using BinaryReader reader = new BinaryReader(stream);
            int computerLength = reader.ReadInt32();
            int userLength = reader.ReadInt32();
            List<PolicyDetail> computerPolicies = ReadPolicies(reader.ReadBytes(computerLength));
            List<PolicyDetail> userPolicies = ReadPolicies(reader.ReadBytes(userLength));

            return MergePolicies(computerPolicies, userPolicies).Select(p => new PolicyFacade(p)).ToList();
        }

        /// <summary>
        /// Each user policy is copied and gets the settings of the computer policy with the same
        /// name appended. Computer policies with no user policy of that name are added after them
        /// as copies. Names are compared with ordinal string equality.
        /// </summary>
        private static IEnumerable<PolicyDetail> MergePolicies(IList<PolicyDetail> computerPolicies, IList<PolicyDetail> userPolicies)
        {
            List<PolicyDetail> merged = new List<PolicyDetail>();

            foreach (PolicyDetail userPolicy in userPolicies)
            {
                PolicyDetail p = new PolicyDetail(userPolicy);
                computerPolicies.FirstOrDefault(computerPolicy => computerPolicy.PolicyName == userPolicy.PolicyName)?.Settings.ForEach(s => p.Settings.Add(s));
                merged.Add(p);
            }

            merged.AddRange(computerPolicies.Where(p => userPolicies.All(userPolicy => userPolicy.PolicyName != p.PolicyName)).Select(p => new PolicyDetail(p)));

            // A priority of zero counts as unset, and each zero gets the next number after the
            // current maximum, in list order. For priorities 3, 0, 1, 0 the maximum is 3, so the
            // zeros become 4 and 5 and the sorted order is 1, 3, 4, 5. DefaultIfEmpty makes an
            // empty list give 0 instead of throwing.
            int priority = merged.Select(p => p.Priority).DefaultIfEmpty().Max();
            merged.ForEach(p => p.Priority = p.Priority != 0 ? p.Priority : ++priority);

            // return policies sorted by priority
            return merged.OrderBy(p => p.Priority).ToList();
        }

        internal static List<PolicyDetail> ReadPolicies(byte[] buffer)
        {
            // Null or empty input returns before a memory-mapped file is created, since a zero
            // capacity cannot be mapped.
            if (buffer == null || buffer.Length == 0)
            {
                return new List<PolicyDetail>();
            }
            // For security concerns with GPO cab, we can't write to disk
            using MemoryMappedFile mmf = MemoryMappedFile.CreateNew(null, buffer.LongLength);
            // The view stream is not in a using block, and the writer stays undisposed until the
            // method returns, because disposing the writer closes the stream the cab reader still
            // needs.
            var stream = mmf.CreateViewStream();
            using var writer = new BinaryWriter(stream);
            writer.Write(buffer);
            // After the write the stream is positioned at its end, and UnpackCabFile seeks back to
            // zero before reading.
            return ReadPolicies(stream);
        }

        internal static List<PolicyDetail> ReadPolicies(Stream cabStream)
        {
            using Stream gpfStream = UnpackCabFile(cabStream);
            using StreamReader reader = new StreamReader(gpfStream);
            var gpfDoc = ReadGpfDoc(reader);
            // Empty gpf text skips XML parsing, and a missing SerializedFilterSets element gives
            // null. Both cases end in an empty list.
            var xmlString = gpfDoc.Length == 0 ? null : ReadRawXml(gpfDoc);
            return string.IsNullOrEmpty(xmlString) ? new List<PolicyDetail>() : ReadPolicies(xmlString);
        }

        private static Stream UnpackCabFile(Stream cabStream)
        {
            cabStream.Seek(0, SeekOrigin.Begin);
            using CabEngine cabEngine = new CabEngine();
            // Only the first cabinet entry is read. Its name must equal policies.gpf exactly,
            // which is the name BlobWriter packs. Any other name gives an empty stream, and that
            // flows through as an empty list.
            var firstFile = cabEngine.GetFileInfo(cabStream)[0];
            return firstFile.Name != "policies.gpf" ? new MemoryStream() : cabEngine.Unpack(cabStream, firstFile.Name);
        }

        /// <summary>
        /// Copies the text line by line. It drops lines containing "using namespace" and lines that
        /// hold only the Framework.xsd default namespace declaration, and cuts that declaration out
        /// of any other line. This keeps elements out of that namespace when the XPath query runs.
        /// </summary>
        private static string ReadGpfDoc(TextReader reader)
        {
            StringBuilder builder = new StringBuilder();
            using StringWriter writer = new StringWriter(builder);
            var currentLine = reader.ReadLine();
            while (currentLine != null)
            {
                if (currentLine.Contains("using namespace"))
                {
                    currentLine = reader.ReadLine();
                    continue;
                }

                if (currentLine.Trim() == "xmlns=\"Framework.xsd\"")
                {
                    currentLine = reader.ReadLine();
                    continue;
                }

                // handle a specific case in Legacy Gpf where the "xmlns" tag is already on the same line as the "<gpfConfiguration" tag
                if (currentLine.Trim().Contains("xmlns=\"Framework.xsd\""))
                {
                    currentLine = currentLine.Replace("xmlns=\"Framework.xsd\"", "");
                }

                writer.WriteLine(currentLine);
                currentLine = reader.ReadLine();
            }

            return builder.ToString();
        }

        private static string ReadRawXml(string gpfDoc)
        {
            using var stringReader = new StringReader(gpfDoc);
            XmlNamespaceManager mgr = new XmlNamespaceManager(new NameTable());
            mgr.AddNamespace("gpf", "http://www.fullarmor.com/GroupPolicyFramework/2008/01");
            // Both resolvers are null, so the parser fetches no external DTDs or entities.
            XmlDocument xml = new XmlDocument { XmlResolver = null };
            using var reader = XmlReader.Create(stringReader, new XmlReaderSettings { XmlResolver = null });
            xml.Load(reader);
            // The gpf prefix must match the namespace BlobWriter adds to the root element. The
            // inner text of the first string element named SerializedFilterSets is the
            // data-contract XML of the policy list.
            var settingsSet = xml.SelectSingleNode("//gpf:string[@name='SerializedFilterSets']", mgr);
            return settingsSet?.InnerText;
        }

        private static List<PolicyDetail> ReadPolicies(string rawXml)
        {
            // Removes the exact data-contract namespace declaration that BlobWriter inserts before
            // the text reaches PolicyDetail.Serializer. A declaration spelled any other way is
            // left in place.
            using var stringReader = new StringReader(rawXml.Replace("xmlns=\"http://schemas.datacontract.org/2004/07/Obrotro.GroupPolicy.DataModel\"", string.Empty));
            using var xmlReader = XmlReader.Create(stringReader);
            return (List<PolicyDetail>) PolicyDetail.Serializer.ReadObject(xmlReader);
        }
    }
}
