namespace Obrotro.Configuration.Rest.Client
{
    using System = global::System;

    /// <summary>
    /// Edge Server Service Model
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class EdgeServer
    {
        /// <summary>
        /// Gets or Sets Uid
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Uid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? Uid { get; set; }
        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
        /// <summary>
        /// Gets or Sets Description
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }
        /// <summary>
        /// Gets or Sets ZoneUid
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ZoneUid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? ZoneUid { get; set; }
        /// <summary>
        /// Gets or Sets ZoneName
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ZoneName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ZoneName { get; set; }
        /// <summary>
        /// Gets or Sets TenantId
        /// </summary>
        [Newtonsoft.Json.JsonProperty("TenantId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? TenantId { get; set; }
        /// <summary>
        /// Gets or Sets MachineAddress
        /// </summary>
        [Newtonsoft.Json.JsonProperty("MachineAddress", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MachineAddress { get; set; }
        /// <summary>
        /// Gets or Sets Uuid
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Uuid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? Uuid { get; set; }
        /// <summary>
        /// Gets or Sets Sid
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Sid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Sid { get; set; }
        /// <summary>
        /// Gets or Sets MetadataMap
        /// </summary>
        [Newtonsoft.Json.JsonProperty("MetadataMap", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, string> MetadataMap { get; set; }
        /// <summary>
        /// Gets or Sets IsHealthy
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsHealthy", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsHealthy { get; set; }
        /// <summary>
        /// Gets or Sets LastStateChangeTimeInUtc
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LastStateChangeTimeInUtc", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? LastStateChangeTimeInUtc { get; set; }
        /// <summary>
        /// Gets or Sets CpuSockets
        /// </summary>
        [Newtonsoft.Json.JsonProperty("CpuSockets", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? CpuSockets { get; set; }
        /// <summary>
        /// Gets or Sets CpuCores
        /// </summary>
        [Newtonsoft.Json.JsonProperty("CpuCores", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? CpuCores { get; set; }
        /// <summary>
        /// Gets or Sets CpuLogicalProcessors
        /// </summary>
        [Newtonsoft.Json.JsonProperty("CpuLogicalProcessors", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? CpuLogicalProcessors { get; set; }
        /// <summary>
        /// Gets or Sets RamInGB
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RamInGB", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double? RamInGB { get; set; }
        /// <summary>
        /// Gets or Sets LastCbpTrafficTime
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LastCbpTrafficTime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? LastCbpTrafficTime { get; set; }
        /// <summary>
        /// Gets or Sets LastNFuseTrafficTime
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LastNFuseTrafficTime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? LastNFuseTrafficTime { get; set; }
        /// <summary>
        /// Gets or Sets LastCtxStaTrafficTime
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LastCtxStaTrafficTime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? LastCtxStaTrafficTime { get; set; }
        /// <summary>
        /// Gets or Sets SfAdvHealthCheckConfigured
        /// </summary>
        [Newtonsoft.Json.JsonProperty("SfAdvHealthCheckConfigured", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? SfAdvHealthCheckConfigured { get; set; }
        /// <summary>
        /// Gets or Sets DataLastReceivedTime
        /// </summary>
        [Newtonsoft.Json.JsonProperty("DataLastReceivedTime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? DataLastReceivedTime { get; set; }
        /// <summary>
        /// Gets or Sets LhcConsecutiveImportFailures
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LhcConsecutiveImportFailures", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? LhcConsecutiveImportFailures { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings()); 
        }

        public static EdgeServer FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EdgeServer>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
    /// <summary>
    /// Edge Server Service Model
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class NewEdgeServer
    {
        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
        /// <summary>
        /// Gets or Sets Description
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }
        /// <summary>
        /// Gets or Sets MachineAddress
        /// </summary>
        [Newtonsoft.Json.JsonProperty("MachineAddress", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MachineAddress { get; set; }
        /// <summary>
        /// Gets or Sets Sid
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Sid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Sid { get; set; }
        /// <summary>
        /// Gets or Sets Uuid
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Uuid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? Uuid { get; set; }
        /// <summary>
        /// Gets or Sets ZoneUid
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ZoneUid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? ZoneUid { get; set; }
        /// <summary>
        /// Gets or Sets LoggingId
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LoggingId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? LoggingId { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings()); 
        }

        public static NewEdgeServer FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<NewEdgeServer>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
    /// <summary>
    /// Edge Server Service Model
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class UpdateEdgeServerById
    {
        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        /// <summary>
        /// Gets or Sets Type
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Type", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public UpdateEdgeServerByIdType? Type { get; set; }
        /// <summary>
        /// Gets or Sets UpdateData
        /// </summary>
        [Newtonsoft.Json.JsonProperty("UpdateData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public UpdateEdgeServer UpdateData { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings()); 
        }

        public static UpdateEdgeServerById FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateEdgeServerById>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
    /// <summary>
    /// Edge Server Service Model
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class UpdateEdgeServer
    {
        /// <summary>
        /// Gets or Sets Description
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }
        /// <summary>
        /// Gets or Sets IsHealthy
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsHealthy", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsHealthy { get; set; }
        /// <summary>
        /// Gets or Sets MachineAddress
        /// </summary>
        [Newtonsoft.Json.JsonProperty("MachineAddress", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MachineAddress { get; set; }
        /// <summary>
        /// Gets or Sets Sid
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Sid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Sid { get; set; }
        /// <summary>
        /// Gets or Sets Uuid
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Uuid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? Uuid { get; set; }
        /// <summary>
        /// Gets or Sets ZoneUid
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ZoneUid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? ZoneUid { get; set; }
        /// <summary>
        /// Gets or Sets CpuSockets
        /// </summary>
        [Newtonsoft.Json.JsonProperty("CpuSockets", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? CpuSockets { get; set; }
        /// <summary>
        /// Gets or Sets CpuCores
        /// </summary>
        [Newtonsoft.Json.JsonProperty("CpuCores", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? CpuCores { get; set; }
        /// <summary>
        /// Gets or Sets RamInGB
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RamInGB", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double? RamInGB { get; set; }
        /// <summary>
        /// Gets or Sets LastStateChangeTimeInUtc
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LastStateChangeTimeInUtc", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? LastStateChangeTimeInUtc { get; set; }
        /// <summary>
        /// Gets or Sets CpuLogicalProcessors
        /// </summary>
        [Newtonsoft.Json.JsonProperty("CpuLogicalProcessors", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? CpuLogicalProcessors { get; set; }
        /// <summary>
        /// Gets or Sets LastNFuseTrafficTime
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LastNFuseTrafficTime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? LastNFuseTrafficTime { get; set; }
        /// <summary>
        /// Gets or Sets LastCbpTrafficTime
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LastCbpTrafficTime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? LastCbpTrafficTime { get; set; }
        /// <summary>
        /// Gets or Sets LastCtxStaTrafficTime
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LastCtxStaTrafficTime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? LastCtxStaTrafficTime { get; set; }
        /// <summary>
        /// Gets or Sets LoggingId
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LoggingId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? LoggingId { get; set; }
        /// <summary>
        /// Gets or Sets SkipAuditEntry
        /// </summary>
        [Newtonsoft.Json.JsonProperty("SkipAuditEntry", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? SkipAuditEntry { get; set; }
        /// <summary>
        /// Gets or Sets SfAdvHealthCheckConfigured
        /// </summary>
        [Newtonsoft.Json.JsonProperty("SfAdvHealthCheckConfigured", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? SfAdvHealthCheckConfigured { get; set; }
        /// <summary>
        /// Gets or Sets DataLastReceivedTime
        /// </summary>
        [Newtonsoft.Json.JsonProperty("DataLastReceivedTime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? DataLastReceivedTime { get; set; }
        /// <summary>
        /// Gets or Sets LhcConsecutiveImportFailures
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LhcConsecutiveImportFailures", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? LhcConsecutiveImportFailures { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings()); 
        }

        public static UpdateEdgeServer FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateEdgeServer>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
    /// <summary>
    /// Edge Server Service Model
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class UpdatedEdgeServersResponse
    {
        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }
        /// <summary>
        /// Gets or Sets ReturnRecord
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ReturnRecord", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ReturnRecord ReturnRecord { get; set; }
        /// <summary>
        /// Gets or Sets UpdatedEdgeServer
        /// </summary>
        [Newtonsoft.Json.JsonProperty("UpdatedEdgeServer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public EdgeServer UpdatedEdgeServer { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings()); 
        }

        public static UpdatedEdgeServersResponse FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdatedEdgeServersResponse>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
    /// <summary>
    /// Edge Server Service Model
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class ReturnRecord
    {
        /// <summary>
        /// Gets or Sets ReturnType
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ReturnType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ReturnType { get; set; }
        /// <summary>
        /// Gets or Sets ReturnValue
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ReturnValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ReturnValue { get; set; }
        /// <summary>
        /// Gets or Sets FormatItems
        /// </summary>
        [Newtonsoft.Json.JsonProperty("FormatItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> FormatItems { get; set; }
        /// <summary>
        /// Gets or Sets OtherData
        /// </summary>
        [Newtonsoft.Json.JsonProperty("OtherData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, string> OtherData { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings()); 
        }

        public static ReturnRecord FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ReturnRecord>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
    /// <summary>
    /// Edge Server Service Model
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class EdgeServerModel
    {
        /// <summary>
        /// Gets or Sets Uuid
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Uuid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? Uuid { get; set; }
        /// <summary>
        /// Gets or Sets CpuSockets
        /// </summary>
        [Newtonsoft.Json.JsonProperty("CpuSockets", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? CpuSockets { get; set; }
        /// <summary>
        /// Gets or Sets CpuCores
        /// </summary>
        [Newtonsoft.Json.JsonProperty("CpuCores", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? CpuCores { get; set; }
        /// <summary>
        /// Gets or Sets MemoryInGB
        /// </summary>
        [Newtonsoft.Json.JsonProperty("MemoryInGB", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double? MemoryInGB { get; set; }
        /// <summary>
        /// Gets or Sets LastRequestServerFarmData
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LastRequestServerFarmData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LastRequestServerFarmData LastRequestServerFarmData { get; set; }
        /// <summary>
        /// Gets or Sets LastRequestServerFarmDataAll
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LastRequestServerFarmDataAll", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<LastRequestServerFarmData> LastRequestServerFarmDataAll { get; set; }
        /// <summary>
        /// Gets or Sets CpuLogicalProcessors
        /// </summary>
        [Newtonsoft.Json.JsonProperty("CpuLogicalProcessors", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? CpuLogicalProcessors { get; set; }
        /// <summary>
        /// Gets or Sets LastRequestCapabilities
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LastRequestCapabilities", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LastRequestCapabilities LastRequestCapabilities { get; set; }
        /// <summary>
        /// Gets or Sets LastRequestCapabilitiesAll
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LastRequestCapabilitiesAll", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<LastRequestCapabilities> LastRequestCapabilitiesAll { get; set; }
        /// <summary>
        /// Gets or Sets LastNFuseTraffic
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LastNFuseTraffic", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LastNFuseTraffic LastNFuseTraffic { get; set; }
        /// <summary>
        /// Gets or Sets LastCbpTraffic
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LastCbpTraffic", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LastCbpTraffic LastCbpTraffic { get; set; }
        /// <summary>
        /// Gets or Sets LastStaTraffic
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LastStaTraffic", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LastStaTraffic LastStaTraffic { get; set; }
        /// <summary>
        /// Gets or Sets LhcConsecutiveImportFailures
        /// </summary>
        [Newtonsoft.Json.JsonProperty("LhcConsecutiveImportFailures", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? LhcConsecutiveImportFailures { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings()); 
        }

        public static EdgeServerModel FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<EdgeServerModel>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
    /// <summary>
    /// Edge Server Service Model
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class LastRequestServerFarmData
    {
        /// <summary>
        /// Gets or Sets SourceOfTraffic
        /// </summary>
        [Newtonsoft.Json.JsonProperty("SourceOfTraffic", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SourceOfTraffic { get; set; }
        /// <summary>
        /// Gets or Sets TimeStamp
        /// </summary>
        [Newtonsoft.Json.JsonProperty("TimeStamp", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? TimeStamp { get; set; }
        /// <summary>
        /// Gets or Sets SenderType
        /// </summary>
        [Newtonsoft.Json.JsonProperty("SenderType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SenderType { get; set; }
        /// <summary>
        /// Gets or Sets Version
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Version", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Version { get; set; }
        /// <summary>
        /// Gets or Sets ServerName
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ServerName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ServerName { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings()); 
        }

        public static LastRequestServerFarmData FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LastRequestServerFarmData>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
    /// <summary>
    /// Edge Server Service Model
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class LastRequestCapabilities
    {
        /// <summary>
        /// Gets or Sets SourceOfTraffic
        /// </summary>
        [Newtonsoft.Json.JsonProperty("SourceOfTraffic", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SourceOfTraffic { get; set; }
        /// <summary>
        /// Gets or Sets TimeStamp
        /// </summary>
        [Newtonsoft.Json.JsonProperty("TimeStamp", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? TimeStamp { get; set; }
        /// <summary>
        /// Gets or Sets SenderType
        /// </summary>
        [Newtonsoft.Json.JsonProperty("SenderType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SenderType { get; set; }
        /// <summary>
        /// Gets or Sets Version
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Version", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Version { get; set; }
        /// <summary>
        /// Gets or Sets ServerName
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ServerName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ServerName { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings()); 
        }

        public static LastRequestCapabilities FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LastRequestCapabilities>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
    /// <summary>
    /// Edge Server Service Model
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class LastNFuseTraffic
    {
        /// <summary>
        /// Gets or Sets SourceOfTraffic
        /// </summary>
        [Newtonsoft.Json.JsonProperty("SourceOfTraffic", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SourceOfTraffic { get; set; }
        /// <summary>
        /// Gets or Sets TimeStamp
        /// </summary>
        [Newtonsoft.Json.JsonProperty("TimeStamp", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? TimeStamp { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings()); 
        }

        public static LastNFuseTraffic FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LastNFuseTraffic>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
    /// <summary>
    /// Edge Server Service Model
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class LastCbpTraffic
    {
        /// <summary>
        /// Gets or Sets TimeStamp
        /// </summary>
        [Newtonsoft.Json.JsonProperty("TimeStamp", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? TimeStamp { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings()); 
        }

        public static LastCbpTraffic FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LastCbpTraffic>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
    /// <summary>
    /// Edge Server Service Model
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class LastStaTraffic
    {
        /// <summary>
        /// Gets or Sets SourceOfTraffic
        /// </summary>
        [Newtonsoft.Json.JsonProperty("SourceOfTraffic", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SourceOfTraffic { get; set; }
        /// <summary>
        /// Gets or Sets TimeStamp
        /// </summary>
        [Newtonsoft.Json.JsonProperty("TimeStamp", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? TimeStamp { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings()); 
        }

        public static LastStaTraffic FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LastStaTraffic>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
