namespace Obrotro.Configuration.Rest.Client 
{
    using System = global::System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class NewZone 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("Name", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("Description", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("TenantId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.Guid> TenantId {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("ExternalUid", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.Guid> ExternalUid {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("EnableHybridConnectivityForResourceLeases", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> EnableHybridConnectivityForResourceLeases {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("EnableVdaConnectivityForResourceLeases", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> EnableVdaConnectivityForResourceLeases {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("LoggingId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.Guid> LoggingId {get; set;}
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static NewZone FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<NewZone>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class UpdateZoneById 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("Id", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("Type", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public System.Nullable<UpdateZoneByIdType> Type {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("UpdateData", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public UpdateZone UpdateData {get; set;}
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
    
        public static UpdateZoneById FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateZoneById>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class UpdateZone 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("Uid", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.Guid> Uid {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("Description", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("ExternalUid", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.Guid> ExternalUid {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("TenantId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.Guid> TenantId {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("EnableHybridConnectivityForResourceLeases", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> EnableHybridConnectivityForResourceLeases {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("EnableVdaConnectivityForResourceLeases", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> EnableVdaConnectivityForResourceLeases {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("LoggingId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.Guid> LoggingId {get; set;}
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static UpdateZone FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateZone>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class UpdatedZonesResponse 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("Id", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("ReturnRecord", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public ReturnRecord ReturnRecord {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("UpdatedZone", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public Zone UpdatedZone {get; set;}
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    
        public static UpdatedZonesResponse FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdatedZonesResponse>(data);
        }
    }

    public static class ClientCustomMethods
    {
        public static System.Collections.Generic.IList<Zone> ToZones(this System.Collections.Generic.IEnumerable<object> records)
        {
            var zones = new System.Collections.Generic.List<Zone>();
            foreach (var record in records)
            {
                var token = record as Newtonsoft.Json.Linq.JToken;
                if (token != null)
                {
                    var zone = token.ToObject<Zone>();
                    zone.EnableHybridConnectivityForResourceLeases = zone.EnableHybridConnectivityForResourceLeases ?? false;
                    zone.EnableVdaConnectivityForResourceLeases = zone.EnableVdaConnectivityForResourceLeases ?? false;
                    zone.IsPrimary = zone.IsPrimary ?? false;
                    zone.IsHealthy = zone.IsHealthy ?? false;
                    zones.Add(zone);
                }
            }
            return zones;
        }
        
        public static System.Collections.Generic.IList<EdgeServer> ToEdgeServers(this System.Collections.Generic.IEnumerable<object> records)
        {
            var edgeservers = new System.Collections.Generic.List<EdgeServer>();
            foreach (var record in records)
            {
                var token = record as Newtonsoft.Json.Linq.JToken;
                if (token != null)
                {
                    var edgeserver = token.ToObject<EdgeServer>();
                    edgeserver.IsHealthy = edgeserver.IsHealthy ?? false;
                    if (edgeserver.LastCbpTrafficTime.HasValue)
                    {
                        edgeserver.LastCbpTrafficTime = edgeserver.LastCbpTrafficTime.Value.ToLocalTime();
                    }
                    if (edgeserver.LastCtxStaTrafficTime.HasValue)
                    {
                        edgeserver.LastCtxStaTrafficTime = edgeserver.LastCtxStaTrafficTime.Value.ToLocalTime();
                    }
                    if (edgeserver.LastNFuseTrafficTime.HasValue)
                    {
                        edgeserver.LastNFuseTrafficTime = edgeserver.LastNFuseTrafficTime.Value.ToLocalTime();
                    }

                    edgeservers.Add(edgeserver);
                }
            }     
            return edgeservers;
        }

    }
}
