/*
 * Defines the zone shape that the zone calls read and return, mapped by Json.NET. Every property
 * is nullable and marked to be left out of the output when null. A Zone with only Name set
 * therefore serializes with only a Name member, and a member missing from a reply leaves its
 * property null.
 */
namespace Obrotro.Configuration.Rest.Client
{
    using System = global::System;

    /// <summary>A zone as the Zones calls return it.</summary>
    public class Zone
    {
        /// <summary>
        /// The attributes pin each JSON name to the same spelling as the property, so renaming a C#
        /// property does not change its wire name.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Uid", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? Uid { get; set; }
        [Newtonsoft.Json.JsonProperty("Name", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
        [Newtonsoft.Json.JsonProperty("Description", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }
        [Newtonsoft.Json.JsonProperty("IsPrimary", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsPrimary { get; set; }
        /// <summary>
        /// A missing member leaves this null, while an empty JSON array gives an empty collection
        /// instead.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ControllerSids", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> ControllerSids { get; set; }
        [Newtonsoft.Json.JsonProperty("ControllerNames", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> ControllerNames { get; set; }
        [Newtonsoft.Json.JsonProperty("ExternalUid", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? ExternalUid { get; set; }
        [Newtonsoft.Json.JsonProperty("EnableHybridConnectivityForResourceLeases", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? EnableHybridConnectivityForResourceLeases { get; set; }
        [Newtonsoft.Json.JsonProperty("EnableVdaConnectivityForResourceLeases", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? EnableVdaConnectivityForResourceLeases { get; set; }
        [Newtonsoft.Json.JsonProperty("IsHealthy", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsHealthy { get; set; }
        /// <summary>
        /// Read as a DateTimeOffset, so any offset in the JSON text is kept as sent. Nothing here
        /// converts it to UTC.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LastStateChangeTimeInUtc", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? LastStateChangeTimeInUtc { get; set; }
        [Newtonsoft.Json.JsonProperty("HasValidEdgeServers", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? HasValidEdgeServers { get; set; }
    }
}
