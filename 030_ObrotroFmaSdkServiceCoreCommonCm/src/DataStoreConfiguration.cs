/*
 * Describes one data store's settings as a serializable data contract: its name, schema,
 * connection string, provider, database type and service status. IDataStore-related operations
 * such as IMultipleDataStore.GetDataStore return arrays of it.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Obrotro.Fma.Sdk.Dal;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets;

[Serializable]
[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCore")]
[Description("Obrotro.Fma.Sdk.Dal.DatabaseType:thumbprint=HCQQRYw3ZVaTQ5zkwqB+sUI7USQrnnh0SngQiA0Aq28=;Obrotro.Fma.Sdk.Utilities.Service.ServiceStatus:thumbprint=VRuj6jGpmaN9BJhI1EYl0yfuTYj5S4AZZUafVqSbGRE=")]
public class DataStoreConfiguration
{
    /// <summary>
    /// Every property carries DataMember, so all six travel in the serialized form under the
    /// contract namespace above.
    /// </summary>
    [DataMember]
    public string DataStore { get; set; }

    [DataMember]
    public string SchemaName { get; set; }

    [DataMember]
    public string ConnectionString { get; set; }

    [DataMember]
    public string Provider { get; set; }

    [DataMember]
    public DatabaseType DatabaseType { get; set; }

    [DataMember]
    public ServiceStatus Status { get; set; }
}
