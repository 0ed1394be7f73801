#pragma warning disable 1591

#nullable enable

namespace Obrotro.Configuration.Rest.Client
{
    #pragma warning disable 1573, 1591

    /// <summary>
    /// Describes an entry in the metadata map
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class Metadata
    {
        /// <summary>
        /// The metadata property name
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Property", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Property { get; set; }

        /// <summary>
        /// The metadata property's value
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Value", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Value { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static Metadata? FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<Metadata>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }

    /// <summary>
    /// <para>CLI elevation is required when:</para>
    /// <para></para>
    /// <para>
    /// - Authorization requires elevation, and:
    /// </para>
    /// <para>
    /// - For CLM installations: the caller is not a local administrator.
    /// </para>
    /// <para>
    /// - For SaaS installations: the caller has not been designated the delegated administrator
    /// for the cloud customer in question. This designation is indicated by the origin of the
    /// calling app, and is available through the app's Azure Roles claims.
    /// </para>
    /// <para></para>
    /// <para>What it does:</para>
    /// <para></para>
    /// <para>Sets one site-wide metadata entry value.</para>
    /// <para>A metadata entry associates a property name with an application-defined text value.</para>
    /// <para>To remove an existing entry, specify null or empty for Value, or do not include the entry in the Properties map.</para>
    /// <para></para>
    /// <para>The Property string is treated in a case-insensitive manner.</para>
    /// <para>Updating the metadata map in this manner overwrites the existing map entirely with the passed-in content - this property does not merge existing and new data.</para>
    /// <para></para>
    /// <para>The maximum metadata limit is six entries.</para>
    /// <para></para>
    /// <para>The maximum Property string length is 32 characters.</para>
    /// <para>The maximum Value string length is 16,777,215 bytes.</para>
    /// <para></para>
    /// <para>This is intended for Obrotro internal use only. Claims: LCM, GlobalAdmin.</para>
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class SetServiceMetadata
    {
        [Newtonsoft.Json.JsonPropertyAttribute("LoggingDetails", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OperationDetailInfoBase>? LoggingDetails { get; set; }

        /// <summary>
        /// <para>The object being changed.</para>
        /// <para></para>
        /// <para>This may be empty if the service only has one instance.</para>
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ObjectIds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<System.Guid>? ObjectIds { get; set; }

        /// <summary>
        /// <para>The object's Uid, as a string.</para>
        /// <para>Used for logging purposes only.</para>
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ObjectName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? ObjectName { get; set; }

        /// <summary>
        /// <para>String metadata used for conditional batch execution.</para>
        /// <para></para>
        /// <para>Each entry in this map is checked before executing an API, and affects whether execution of the specified API proceeds.</para>
        /// <para></para>
        /// <para>This map is in aggregate restricted to a total of six entries.</para>
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Properties", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, string>? Properties { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("AllowUpdate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? AllowUpdate { get; set; }

        /// <summary>
        /// <para>The source of the original tasking that ultimately derived this work item.</para>
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("LoggingId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? LoggingId { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static SetServiceMetadata? FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SetServiceMetadata>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }

    /// <summary>
    /// Description of the second level detail of an operation performed by the DAAS services
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class OperationDetailInfoBase
    {
        /// <summary>
        /// The subdetail of the operation
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Text", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ExpressionOfFuncOfObject? Text { get; set; }

        /// <summary>
        /// The subdetail of the operation
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("LiteralText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? LiteralText { get; set; }

        /// <summary>
        /// Time that this sub-operation was started. This will be set (to the current time) by the
        /// logging service when logging for SubOperation or SubOperationTimer is invoked if the property isn't set. Timing zero is assumed to be the Operation's start time (if set.)
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("StartTime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? StartTime { get; set; }

        /// <summary>
        /// The UID of an object associated with this operation.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("TargetObjectUid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? TargetObjectUid { get; set; }

        /// <summary>
        /// The name of an object associated with this sub-operation, such as a Delivery Group name.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("TargetObjectName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? TargetObjectName { get; set; }

        /// <summary>
        /// The type of an object associated with this sub-operation, such as an object type.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("TargetObjectType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? TargetObjectType { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("ResolvableTarget", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GeneralSid? ResolvableTarget { get; set; }

        /// <summary>
        /// Time that this sub-operation completed. This will be set (to the current time) by the
        /// logging service when sub-operation logging is completed if the property isn't set. Timing zero is assumed to be the Operation's start time (if set.)
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("EndTime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? EndTime { get; set; }

        /// <summary>
        /// Whether this sub-operation completed successfully. This will be filled in by the logging
        /// service when sub-operation logging is completed if the property isn't set.
        /// <para>
        /// Possible values:
        /// </para>
        /// <para>
        /// true - Indicates the sub-operation was successful.
        /// </para>
        /// <para>
        /// false - Indicates the sub-operation was not successful.
        /// </para>
        /// <para></para>
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("IsSuccessful", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsSuccessful { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static OperationDetailInfoBase? FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<OperationDetailInfoBase>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }

    /// <summary>
    /// Represents a strongly typed lambda expression as a data structure in the form of an expression tree.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class ExpressionOfFuncOfObject
    {
        [Newtonsoft.Json.JsonPropertyAttribute("Type", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Type { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("NodeType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ExpressionOfFuncOfObjectNodeType? NodeType { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("Parameters", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<ParameterExpression>? Parameters { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Name { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("Body", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Expression? Body { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("ReturnType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? ReturnType { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("TailCall", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? TailCall { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("CanReduce", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? CanReduce { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static ExpressionOfFuncOfObject? FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ExpressionOfFuncOfObject>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }

    /// <summary>
    /// A general SID that contains an identifier for a user/group/computer, and associated data.
    /// <para></para>
    /// <para>SIDs of this type will be used only for operations that operate on multiple identifiers in one request.</para>
    /// <para>SIDs used in these operations are likely to have different types, and associated data will be required to differentiate one SID from another.</para>
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class GeneralSid
    {
        /// <summary>
        /// The restrictions imposed on a resolved object as a result of this SID being used that
        /// can only be validated by the service that resolved the object. The possible values are:
        /// <para>
        /// None - There are no restrictions on this resolved object.
        /// </para>
        /// <para>
        /// UnavailableForNewConnections - New connections should not be made to this resolved object.
        /// </para>
        /// <para>
        /// UnavailableForUsage - This resolved object should not be used.
        /// </para>
        /// <para>
        /// UnavailableForUpdate - This resolved object cannot be updated.
        /// </para>
        /// <para>
        /// UnavailableForReads - This resolved object cannot be read.
        /// </para>
        /// <para>
        /// Unknown - Indicates a Obrotro defined enumeration. Your client code must be prepared
        /// to accept new future Obrotro defined constants.
        /// </para>
        /// <para></para>
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ContractResolvableType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public GeneralSidContractResolvableType? ContractResolvableType { get; set; }

        /// <summary>
        /// The identifier, such as user/group/computer name, key ID, etc
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Value", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Value { get; set; }

        /// <summary>
        /// Arbitrary data that is associated with this SID in some way. Typical usage would be to
        /// specify an AD domain name or billing account number, or some string with similar content, to be used to differentiate one SID from another.
        /// (For example, SID 'jondoe' can belong to multiple directories.)
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("AssociatedData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object? AssociatedData { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static GeneralSid? FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GeneralSid>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class ParameterExpression
    {
        [Newtonsoft.Json.JsonPropertyAttribute("Type", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Type { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("NodeType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ParameterExpressionNodeType? NodeType { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Name { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("IsByRef", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsByRef { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("CanReduce", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? CanReduce { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static ParameterExpression? FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ParameterExpression>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class Expression
    {

        [Newtonsoft.Json.JsonPropertyAttribute("NodeType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ExpressionNodeType? NodeType { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("Type", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? Type { get; set; }

        /// <summary>
        /// Returns true if the expression can be reduced to a simpler node type.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("CanReduce", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? CanReduce { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static Expression? FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<Expression>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }

    /// <summary>
    /// <para>CLI elevation is required when:</para>
    /// <para></para>
    /// <para>
    /// - Authorization requires elevation, and:
    /// </para>
    /// <para>
    /// - For CLM installations: the caller is not a local administrator.
    /// </para>
    /// <para>
    /// - For SaaS installations: the caller has not been designated the delegated administrator
    /// for the cloud customer in question. This designation is indicated by the origin of the
    /// calling app, and is available through the app's Azure Roles claims.
    /// </para>
    /// <para></para>
    /// <para>What it does:</para>
    /// <para></para>
    /// <para>Remove one site-wide metadata entry.</para>
    /// <para>This intended for Obrotro internal use only. Claims: LCM, GlobalAdmin.</para>
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class RemoveServiceMetadata
    {
        [Newtonsoft.Json.JsonPropertyAttribute("LoggingDetails", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OperationDetailInfoBase>? LoggingDetails { get; set; }

        /// <summary>
        /// <para>The object being changed.</para>
        /// <para></para>
        /// <para>This may be empty if the service only has one instance.</para>
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ObjectIds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<System.Guid>? ObjectIds { get; set; }

        /// <summary>
        /// <para>The object's Uid, as a string.</para>
        /// <para>Used for logging purposes only.</para>
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ObjectName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? ObjectName { get; set; }

        /// <summary>
        /// <para>String metadata used for conditional batch execution.</para>
        /// <para></para>
        /// <para>Each entry in this map is checked before executing an API, and affects whether execution of the specified API proceeds.</para>
        /// <para></para>
        /// <para>This map is in aggregate restricted to a total of six entries.</para>
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Properties", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, string>? Properties { get; set; }

        /// <summary>
        /// <para>The source of the original tasking that ultimately derived this work item.</para>
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("LoggingId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? LoggingId { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static RemoveServiceMetadata? FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<RemoveServiceMetadata>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }

    /// <summary>
    /// Describes the licensing parameters that have been set for this site/zone.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class LicenseInfo
    {
        /// <summary>
        /// The product code associated with this site/zone.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ProductCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? ProductCode { get; set; }

        /// <summary>
        /// The product edition associated with this site/zone.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ProductEdition", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? ProductEdition { get; set; }

        /// <summary>
        /// The product version associated with this site/zone.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ProductVersion", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? ProductVersion { get; set; }

        /// <summary>
        /// The end of the burn-in period associated with this site/zone.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("BurnInDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? BurnInDate { get; set; }

        /// <summary>
        /// The licensing model associated with this site/zone.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("LicenseModel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? LicenseModel { get; set; }

        /// <summary>
        /// The IP address/name of the license server associated with this site/zone.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("LicenseServerAddress", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? LicenseServerAddress { get; set; }

        /// <summary>
        /// The port of the license server associated with this site/zone.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("LicenseServerPort", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? LicenseServerPort { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static LicenseInfo? FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LicenseInfo>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }

    /// <summary>
    /// The intent of this operation is to perform an arbitrary user-defined query.
    /// <para></para>
    /// <para>The OperationName property specifies the target operation; this is currently limited to GetDeliveryGroups, GetMachines, GetSessions, or GetApplicationInstances.</para>
    /// <para></para>
    /// <para>The GetDeliveryGroups operation works slightly differently from the other 3 operations.</para>
    /// <para></para>
    /// <para>ResultData contains DeliveryGroup records that correspond directly to the results of GETting the /DeliveryGroup collection, which is akin to an SQL 'Select * from DG' operation.</para>
    /// <para></para>
    /// <para>ReturnRecord.AssociatedMachines contains Machine records showing not the machines relevant to the operation, but the machines associated with the DeliveryGroups obtained by operating on the original DeliveryGroups.</para>
    /// <para></para>
    /// <para>All of the other tables are supplied in similar form.</para>
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class SearchData
    {

        /// <summary>
        /// <para>The operation to be executed by the ODATA function.</para>
        /// <para></para>
        /// <para>Possible values:</para>
        /// <para>GetDeliveryGroups - Retrieves the DeliveryGroups associated with this Search.</para>
        /// <para>GetMachines - Retrieves the Machines associated with this Search.</para>
        /// <para>GetSessions - Retrieves the Sessions associated with this Search.</para>
        /// <para>GetApplicationInstances - Retrieves the Application Instances associated with this Search.</para>
        /// <para></para>
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("OperationName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? OperationName { get; set; }

        /// <summary>
        /// <para>A free-form string:object pair map of values that are used directly as arguments to the request.</para>
        /// <para>Similar to the URI query parameter part for a conventional GET, this string is directly incorporated for the first type.</para>
        /// <para>Typically, this will be a filter statement.</para>
        /// <para></para>
        /// <para>If this string is empty or null, the request will be for all tuples of the specified type.</para>
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Arguments", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, object>? Arguments { get; set; }

        /// <summary>
        /// <para>A free-form string:object pair map of values that are used to provide$expand options to the collection.</para>
        /// <para></para>
        /// <para>Typically, this will be a map of 'collection navigation name': true.</para>
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Variables", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, object>? Variables { get; set; }

        /// <summary>
        /// <para>A list of properties intended to reduce the amount of data that is emitted for any single record.</para>
        /// <para></para>
        /// <para>Specifying one or more strings in this list will return only these properties for the specified types.</para>
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("PropertyList", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string>? PropertyList { get; set; }

        /// <summary>
        /// Specify the number of items in the queried collection to skip.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Skip", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Skip { get; set; }

        /// <summary>
        /// Specify the maximum result count that should be returned from the queried collection.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("MaximumResultCount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MaximumResultCount { get; set; }

        /// <summary>
        /// Indicate that the total available record count can be calculated and returned.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ReturnTotalAvailableResultCount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ReturnTotalAvailableResultCount { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static SearchData? FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SearchData>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }

    /// <summary>
    /// SearchResponse
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class SearchResponse
    {
        [Newtonsoft.Json.JsonPropertyAttribute("Count", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Count { get; set; }

        /// <summary>
        /// The collection of object results.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Records", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<object>? Records { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("ReturnRecord", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ReturnRecord? ReturnRecord { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static SearchResponse? FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SearchResponse>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }

    /// <summary>
    /// LocalData
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class LocalData
    {
        [Newtonsoft.Json.JsonPropertyAttribute("ControllerProductVersion", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Version? ControllerProductVersion { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static LocalData? FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LocalData>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }

    /// <summary>
    /// Indicates the database suspend state and the most recent transition status.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class DBSuspendState
    {
        /// <summary>
        /// <para>The state of the database.</para>
        /// <para>0 Not suspended.</para>
        /// <para>1 Suspended.</para>
        /// <para>2 Error in a suspend/resume operation.</para>
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("State", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? State { get; set; }

        /// <summary>
        /// <para>The last result of a transition between suspend and resume states.</para>
        /// <para>0 Success.</para>
        /// <para>-1 A general operational failure.</para>
        /// <para>1 Terminating suspended state allowed only on Cloud-Connected sites (Please follow the renouncement steps before retrying).</para>
        /// <para>2 Connections are still active to the field database.</para>
        /// <para>3 Zone is not of type LocalAuthority (Primary zone or failover zones.)</para>
        /// <para>4 A suspension or resume operation was requested for a site hosted on a Microsoft Azure SQL database for which the operation is not possible.</para>
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("LastResult", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? LastResult { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static DBSuspendState? FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DBSuspendState>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }

    /// <summary>
    /// Site description object
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public class Site
    {
        /// <summary>
        /// The Uid of this site
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("SiteGuid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? SiteGuid { get; set; }

        /// <summary>
        /// The name of this site
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("SiteName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? SiteName { get; set; }

        /// <summary>
        /// The GUID that identifies the core configuration service group for this site
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ConfigurationServiceGroupUid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? ConfigurationServiceGroupUid { get; set; }

        /// <summary>
        /// The GUID that identifies the core configuration logging service group for this site
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ConfigurationLoggingServiceGroupUid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? ConfigurationLoggingServiceGroupUid { get; set; }

        /// <summary>
        /// The GUID that identifies the core delegated administration service group for this site
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("DelegatedAdministrationServiceGroupUid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? DelegatedAdministrationServiceGroupUid { get; set; }

        /// <summary>
        /// The product code for this site
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ProductCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? ProductCode { get; set; }

        /// <summary>
        /// The product edition for this site (for example "Enterprise")
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ProductEdition", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? ProductEdition { get; set; }

        /// <summary>
        /// The product version for this site. This May be a bit mask, where more than one bit is set
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ProductVersion", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? ProductVersion { get; set; }

        /// <summary>
        /// The end of burn-in date for this site formatted as an UTC ISO 8601 standard date
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("LicensingBurnInDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? LicensingBurnInDate { get; set; }

        /// <summary>
        /// Duration of the initial burn in period formatted as a Xml Time string(i.e.HH:mm:ss), which
        /// for unlicensed sites is the amount of time remaining before functionality will be impacted, and for licensed sites indicates that the site will run without communicating with the Obrotro License Service as long as possible during transient license service outages
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("LicensingBurnIn", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? LicensingBurnIn { get; set; }

        /// <summary>
        /// The licensing model for this site (for example "Concurrency")
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("LicensingModel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? LicensingModel { get; set; }

        /// <summary>
        /// The hostname of the CLS (Obrotro License Server) for this site
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("LicenseServerName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? LicenseServerName { get; set; }

        /// <summary>
        /// The port of the CLS (Obrotro License Server) for this site
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("LicenseServerPort", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? LicenseServerPort { get; set; }

        /// <summary>
        /// Duplicated for REST consumption based on outstanding bugs. Returns
        /// empty string when not a cloud customer. Use this instead of LicenseServerConnectionUri
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("LicenseServerUri", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? LicenseServerUri { get; set; }

        /// <summary>
        /// The GUID that identifies the primary zone for this site
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("PrimaryZoneUid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? PrimaryZoneUid { get; set; }

        /// <summary>
        /// The name of the primary zone for this site
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("PrimaryZoneName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? PrimaryZoneName { get; set; }

        /// <summary>
        /// Indicated that the site is a SaaS Customer.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("SaaSEnabled", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? SaaSEnabled { get; set; }

        /// <summary>
        /// Site-wide interset metadata
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("MetadataMap", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, string>? MetadataMap { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static Site? FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<Site>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }

    #pragma warning restore 1591
}

#pragma warning restore 1591
