/*
 * Supports reading XDU update files by verifying checksums of update scripts and reference
 * schemas, reading required and optional XML elements, inflating raw-deflate data to UTF-8 text,
 * and listing the .xdu files in a directory. Expected checksums are Base64 digests, and the
 * strongest algorithm whose expected value is supplied is the one checked. Every failed check
 * throws FormatException naming the XDU file or the element. The methods share no state and need
 * no call order.
 */
namespace Obrotro.Fma.Sdk.Dal.Probe
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using System.Xml;
    using System.IO.Compression;

    internal static class XduSupport
    {
        /// <summary>
        /// Only one digest is checked: SHA-512 if given, else SHA-1, else MD5.
        /// </summary>
        internal static void ValidateScriptChecksum(
            string xduFile,
            byte[] script,
            string checksumMd5,
            string checksumSha1,
            string checksumSha512)
        {
            if (!string.IsNullOrEmpty(checksumSha512))
            {
                using (var sha512 = SHA512.Create())
                {
                    if (!ChecksumIsValid(sha512, script, checksumSha512))
                    {
                        throw new FormatException("Failed to verify checksum(s) on XDU update script: " + xduFile);
                    }
                }
            }
            else if (!string.IsNullOrEmpty(checksumSha1))
            {
                using (var sha1 = SHA1.Create())
                {
                    if (!ChecksumIsValid(sha1, script, checksumSha1))
                    {
                        throw new FormatException("Failed to verify checksum(s) on XDU update script: " + xduFile);
                    }
                }
            }
            else
            {
                // In the MD5 branch, only a matching digest returns; a mismatch, a null expected
                // value or any exception from hashing ends in the same FormatException thrown
                // after the catch.
                try
                {
                    using (var md5 = MD5.Create())
                    {
                        if (!ChecksumIsValid(md5, script, checksumMd5))
                        {
                            throw new FormatException("Failed to verify checksum(s) on XDU update script: " + xduFile);
                        }
                        return;
                    }
                }
#pragma warning disable CA1031 // Do not catch general exception types
                catch (Exception)
                {
                }
#pragma warning restore CA1031 // Do not catch general exception types
                throw new FormatException("Failed to verify checksum(s) on XDU update script: " + xduFile);
            }
        }

        internal static void ValidateReferenceSchemaChecksum(
            string xduFile,
            byte[] referenceSchema,
            string checksumSha1,
            string checksumSha512
        )
        {
            // A missing reference schema is accepted without any checksum check.
            if (referenceSchema == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(checksumSha512))
            {
                using (var sha512 = SHA512.Create())
                {
                    if (!ChecksumIsValid(sha512, referenceSchema, checksumSha512))
                    {
                        throw new FormatException("Failed to verify checksum on XDU reference schema: " + xduFile);
                    }
                }
                // When SHA-512 is given, the SHA-1 value is ignored even if present.
                return;
            }

            using SHA1 sha1 = SHA1.Create();
            // With no SHA-512 value, SHA-1 is required; a null or empty expected value cannot
            // match a Base64 digest, so it throws.
            if (!ChecksumIsValid(sha1, referenceSchema, checksumSha1))
            {
                throw new FormatException("Failed to verify checksum on XDU reference schema: " + xduFile);
            }
        }

        internal static bool ChecksumIsValid(this HashAlgorithm hash, byte[] data, string checkSum)
        {
            // The expected string must be the Base64 encoding of the raw digest bytes, not hex,
            // and is compared ignoring case.
            string checkSumValue = Convert.ToBase64String(hash.ComputeHash(data));
            return checkSumValue.Equals(checkSum, StringComparison.OrdinalIgnoreCase);
        }

        internal static string GetRequiredValue(this XmlDocument doc, string name)
        {
            // The name is an XPath evaluated relative to the root element, so "Version" finds a
            // direct child of the root.
            XmlNode node = doc.DocumentElement.SelectSingleNode(name);
            if (node == null || string.IsNullOrEmpty(node.InnerText))
            {
                throw new FormatException("Missing element " + name);
            }

            return node.InnerText;
        }

        internal static string GetOptionalValue(this XmlDocument doc, string name)
        {
            XmlNode node = doc.DocumentElement.SelectSingleNode(name);
            // Absence is allowed and yields null, but a present element with empty text is
            // rejected below.
            if (node == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(node.InnerText))
            {
                throw new FormatException("Invalid element " + name);
            }

            return node.InnerText;
        }

        internal static string Decompress(byte[] data)
        {
            using (var stream = new MemoryStream(data))
            using (var zlib = new DeflateStream(stream, CompressionMode.Decompress))
            using (var reader = new StreamReader(zlib, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        internal static IEnumerable<string> GetXduFiles(string dir)
        {
            const string wildcardExtension = "*.xdu";
            // The search is not recursive, so only .xdu files directly in the directory are
            // returned.
            return Directory.GetFiles(dir, wildcardExtension).Select(f => Path.Combine(dir, f));
        }
    }
}
