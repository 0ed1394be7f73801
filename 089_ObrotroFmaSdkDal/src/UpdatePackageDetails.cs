/*
 * Immutable record of an update package: three version strings parsed into Version objects, two
 * checksum strings and a reference-schema flag.
 */
using System;

namespace Obrotro.Fma.Sdk.Dal
{
    public sealed class UpdatePackageDetails
    {
        public UpdatePackageDetails(string fromVersion, string toVersion, string updateVersion, string checksumMD5, string checksumSHA1, bool containsReferenceSchema)
        {
            // Version parsing throws on null or malformed text, e.g. "1.2.0" parses but "1" or
            // "1.x" throws, so construction fails.
            this.FromVersion = new Version(fromVersion);
            this.ToVersion = new Version(toVersion);
            this.UpdateVersion = new Version(updateVersion);
            this.ChecksumMD5 = checksumMD5;
            this.ChecksumSHA1 = checksumSHA1;
            this.ContainsReferenceSchema = containsReferenceSchema;
        }

        public Version FromVersion { get; }

        public Version ToVersion { get; }

        public Version UpdateVersion { get; }

        public string ChecksumMD5 { get; }

        public string ChecksumSHA1 { get; }

        public bool ContainsReferenceSchema { get; }
    }
}
