namespace Obrotro.Configuration.Rest.Client {
    using System = global::System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public class UpdateSite {
        
        [Newtonsoft.Json.JsonPropertyAttribute("SiteName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SiteName {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("ProductCode", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ProductCode {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("ProductEdition", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ProductEdition {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("ProductVersion", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ProductVersion {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("LicensingModel", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LicensingModel {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("LicenseServerName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LicenseServerName {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("LicenseServerPort", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> LicenseServerPort {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("LicenseServerUri", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LicenseServerUri {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("PrimaryZoneIdType", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public System.Nullable<UpdateSitePrimaryZoneIdType> PrimaryZoneIdType {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("PrimaryZoneId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PrimaryZoneId {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("SaaSEnabled", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> SaaSEnabled {get; set;}
        [Newtonsoft.Json.JsonPropertyAttribute("LoggingId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LoggingId {get; set;}
    
    	public string ToJson()
    	{
    		return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
    	}
    
    	public static UpdateSite FromJson(string data)
    	{
    		return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateSite>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public enum DataStoreConfigurationDatabaseType
    {
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "SqlServer")]
        SqlServer = 0,
    
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "1.0.0.0")]
    public enum DataStoreConfigurationStatus
    {
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Stopped")]
        Stopped = 0,
    
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "DBUnconfigured")]
        DBUnconfigured = 1,
    
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "DBRejectedConnection")]
        DBRejectedConnection = 2,
    
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "InvalidDBConfigured")]
        InvalidDBConfigured = 3,
    
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "DBNotFound")]
        DBNotFound = 4,
    
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "DBMissingOptionalFeature")]
        DBMissingOptionalFeature = 5,
    
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "DBMissingMandatoryFeature")]
        DBMissingMandatoryFeature = 6,
    
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "DBNewerVersionThanService")]
        DBNewerVersionThanService = 7,
    
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "DBOlderVersionThanService")]
        DBOlderVersionThanService = 8,
    
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "DBVersionChangeInProgress")]
        DBVersionChangeInProgress = 9,
    
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "OK")]
        OK = 10,
    
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "PendingFailure")]
        PendingFailure = 11,
    
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Failed")]
        Failed = 12,
    
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Unknown")]
        Unknown = 13,
    
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "ServiceNotInSiteDB")]
        ServiceNotInSiteDB = 14,
    
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "InvalidDBConnectionString")]
        InvalidDBConnectionString = 15,
    
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "PendingServiceDiscovery")]
        PendingServiceDiscovery = 16,
    
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "PendingServiceRegistration")]
        PendingServiceRegistration = 17,
    
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "PendingConfiguration")]
        PendingConfiguration = 18,
    
    }
}
