/*
 * Holds a key's JSON values with its timestamps and version, and defines four property markers
 * that Parse uses to map this metadata onto typed objects. The timestamp getters call
 * ToUniversalTime, so a value stored with Local or Unspecified kind is read back shifted to UTC.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    public class HierarchicalKeyMultiValueSlim
    {
        private DateTime _created;
        private DateTime _lastModified;

        public JToken Values { get; set; }

        public DateTime LastModified
        {
            get => _lastModified.ToUniversalTime();
            set => _lastModified = value;
        }

        public DateTime Created
        {
            get => _created.ToUniversalTime();
            set => _created = value;
        }

        public long Version { get; set; }

        public string SymbolicLinkTarget { get; set; }
    }

    /// <summary>
    /// These markers are allowed on properties only. Parse copies Self, LastModified, Version and
    /// Created onto the properties they mark.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class HkmvSelfAttribute : Attribute
    { }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class HkmvLastModifiedAttribute : Attribute
    { }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class HkmvVersionAttribute : Attribute
    { }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class HkmvCreatedAttribute : Attribute
    { }
}
