namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System;

    /// <summary>
    /// How a cmdlet authenticates to its service: with the caller's Windows identity (None) or with
    /// the bearer token given in -BearerToken.
    /// </summary>
    public enum CmdletAuthType
    {
        None,
        BearerToken,
    }

    /// <summary>
    /// The noun suffixes of the shared cmdlets: each snap-in names its cmdlet prefix + suffix
    /// (e.g. Get-AcctDBConnection).
    /// </summary>
    internal static class Strings
    {
        public const string CommonCmdlets_DBConnection_NounSuffix = "DBConnection";
        public const string CommonCmdlets_DBCredentials_NounSuffix = "DBCredentials";
        public const string CommonCmdlets_DBSchema_NounSuffix = "DBSchema";
        public const string CommonCmdlets_DBSchemaMultiple_NounSuffix = "DBSchema";
        public const string CommonCmdlets_DBVersionChangeScript_NounSuffix = "DBVersionChangeScript";
        public const string CommonCmdlets_DBVersionChangeScriptMultiple_NounSuffix = "DBVersionChangeScript";
        public const string CommonCmdlets_InstalledDBVersion_NounSuffix = "InstalledDBVersion";
        public const string CommonCmdlets_InstalledDBVersionMultiple_NounSuffix = "InstalledDBVersion";
        public const string CommonCmdlets_DBDataStore_NounSuffix = "DataStore";
        public const string CommonCmdlets_ServiceAddedCapability_NounSuffix = "ServiceAddedCapability";
        public const string CommonCmdlets_ServiceConfigurationData_NounSuffix = "ServiceConfigurationData";
    }

    /// <summary>The online help page of a cmdlet.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class FmaHelpUriAttribute : Attribute
    {
        public FmaHelpUriAttribute(string uri)
        {
            this.Uri = uri;
        }

        public string Uri { get; }
    }

    /// <summary>Marks a cmdlet as part of the documented SDK.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class FmaSdkDescriptionAttribute : Attribute
    {
    }

    /// <summary>What a cmdlet adds to the configuration log besides its parameters.</summary>
    public enum LoggingSupport
    {
        /// <summary>The cmdlet is not logged.</summary>
        None,

        /// <summary>The cmdlet's operation is logged with additional values.</summary>
        AddAdditionalValues,
    }

    /// <summary>The configuration-logging support of a cmdlet.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class LogTypeAttribute : Attribute
    {
        public LogTypeAttribute(LoggingSupport loggingSupport)
        {
            this.LoggingSupport = loggingSupport;
        }

        public LoggingSupport LoggingSupport { get; }
    }

    /// <summary>
    /// Describes how a cmdlet's filter parameter maps onto the service's stored data: the parameter,
    /// the object type it returns with its filterable properties, and the service, table, key and
    /// value columns behind them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    public sealed class FilterAttribute : Attribute
    {
        public FilterAttribute(string parameterName, string objectName, string[] properties, string serviceName, string tableName, string keyColumn, string valueColumn)
            : this(parameterName, 0, parameterName, typeof(string), objectName, properties, serviceName, tableName, keyColumn, valueColumn)
        {
        }

        public FilterAttribute(string parameterName, int position, string propertyName, Type parameterType, string objectName, string[] properties, string serviceName, string tableName, string keyColumn, string valueColumn)
        {
            this.ParameterName = parameterName;
            this.Position = position;
            this.PropertyName = propertyName;
            this.ParameterType = parameterType;
            this.ObjectName = objectName;
            this.Properties = properties;
            this.ServiceName = serviceName;
            this.TableName = tableName;
            this.KeyColumn = keyColumn;
            this.ValueColumn = valueColumn;
        }

        public string ParameterName { get; }

        public int Position { get; }

        public string PropertyName { get; }

        public Type ParameterType { get; }

        public string ObjectName { get; }

        public string[] Properties { get; }

        public string ServiceName { get; }

        public string TableName { get; }

        public string KeyColumn { get; }

        public string ValueColumn { get; }
    }
}
