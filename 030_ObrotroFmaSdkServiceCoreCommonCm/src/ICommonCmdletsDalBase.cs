/*
 * Declares the database access calls behind the common cmdlets, each mapped through the Dal
 * attribute to a command kind. Most calls report success through SqlReturnCode and pass their
 * results back in out parameters. TraceIn and TraceOut mark which inputs and outputs are recorded.
 * The calls fall into groups: configuration data, data store connection strings, service metadata,
 * configuration service locations, service group details, task state, and parallel task and
 * workflow metadata.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Obrotro.Fma.Sdk.Dal;
using Obrotro.Fma.Sdk.InterServiceManager.Types;

namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets;

public interface ICommonCmdletsDalBase
{
    /// <summary>
    /// Returns the entry both before and after the write, so a caller can log or compare the change
    /// from one call.
    /// </summary>
    [Dal(Call.Command)]
    SqlReturnCode SetServiceConfigurationData([TraceIn] string name, [TraceIn] string value, [TraceOut("oldData")] out ServiceConfigurationData oldData, [TraceOut("newData")] out ServiceConfigurationData newData);

    /// <summary>
    /// Returns only the prior entry, because nothing remains after removal.
    /// </summary>
    [Dal(Call.Command)]
    SqlReturnCode RemoveServiceConfigurationData([TraceIn] string name, [TraceOut("oldData")] out ServiceConfigurationData oldData);

    /// <summary>
    /// Declared with MultipleResults, so one call yields both the list of entries changed since
    /// lastChangeTime and a nullable timestamp.
    /// </summary>
    [Dal(Call.ListCommand, MultipleResults = true)]
    SqlReturnCode GetServiceConfigurationDataSinceLastChangeTime([TraceIn] DateTime lastChangeTime, [TraceOut("configurationData")] out IList<ServiceConfigurationData> configurationData, [TraceOut("updatedTimestamp")] out DateTime? updatedTimestamp);

    /// <summary>
    /// Like the other scalar calls below, it runs with Epilog disabled; it also uses Direct
    /// transaction options, which DataStoreSetConfiguration does not.
    /// </summary>
    [Dal(Call.ScalarCommand, Epilog = false, TxOptions = CdsTxOptions.Direct)]
    SqlReturnCode DataStoreGetConfiguration(string dataStore, out string connectionString);

    [Dal(Call.ScalarCommand, Epilog = false)]
    SqlReturnCode DataStoreSetConfiguration(string dataStore, string connectionString);

    /// <summary>
    /// The name and value are marked NotNull, and allowUpdate is passed through with them; the old
    /// and new rows come back together. The Task and Workflow metadata calls below repeat this
    /// shape for their own object kinds.
    /// </summary>
    [Dal(Call.Command)]
    SqlReturnCode ServiceSetMetadata([TraceIn] Guid objectId, [TraceIn] string objectName, [TraceIn] [NotNull] string name, [TraceIn] [NotNull] string value, [TraceIn] bool allowUpdate, [TraceOut("oldMetadata")] out Metadata oldMetadata, [TraceOut("newMetadata")] out Metadata newMetadata);

    [Dal(Call.Command)]
    SqlReturnCode ServiceRemoveMetadata([TraceIn] Guid objectId, [TraceIn] string objectName, [TraceIn] string name, [TraceOut("oldMetadata")] out Metadata oldMetadata);

    [Dal(Call.ListCommand)]
    SqlReturnCode ServiceGetMetadata([TraceIn] Guid objectId, [TraceIn] string objectName, [TraceOut("Metadata")] out Metadata[] results);

    /// <summary>
    /// Sends the whole set of instances as a single XML-typed parameter and returns nothing, not
    /// even a return code.
    /// </summary>
    [Dal(Call.NonQuery)]
    void ConfigurationServiceLocationReset([Sql(DBType = DbType.Xml)] IEnumerable<ServiceInstance> serviceInstances);

    [Dal(Call.Command)]
    SqlReturnCode ConfigurationServiceLocationGetLocations(out ServiceInstance[] configServiceInstances);

    [Dal(Call.ScalarCommand, Epilog = false)]
    SqlReturnCode ServiceGroupDetailsGetDetails(out string serviceGroupName, out Guid serviceGroupIdentifier);

    [Dal(Call.ScalarCommand, Epilog = false)]
    SqlReturnCode ServiceGroupDetailsSetConfigServiceGroup(Guid configServiceGroupIdentifier);

    /// <summary>
    /// The identifier is nullable, so a read can report that no configuration service group is set.
    /// </summary>
    [Dal(Call.ScalarCommand, Epilog = false)]
    SqlReturnCode ServiceGroupDetailsGetConfigServiceGroup(out Guid? configServiceGroupIdentifier);

    [Dal(Call.ScalarCommand, Epilog = false)]
    SqlReturnCode ServiceGroupDetailsSetCompletedRegistration(bool completedRegistration);

    [Dal(Call.ScalarCommand, Epilog = false)]
    SqlReturnCode ServiceGroupDetailsGetCompletedRegistration(out bool completedRegistration);

    /// <summary>
    /// Reads a task's implementation string and its integer notification value in one call;
    /// TaskSetNotification writes that value back.
    /// </summary>
    [Dal(Call.ScalarCommand, Epilog = false)]
    SqlReturnCode TaskGetTaskLevelState(Guid taskId, out string implementation, out int notification);

    [Dal(Call.ScalarCommand, Epilog = false)]
    SqlReturnCode TaskSetNotification(Guid taskId, int notification);

    [Dal(Call.Command)]
    SqlReturnCode TaskSetMetadata([TraceIn] Guid objectId, [TraceIn] string objectName, [TraceIn] [NotNull] string name, [TraceIn] [NotNull] string value, [TraceIn] bool allowUpdate, [TraceOut("oldMetadata")] out Metadata oldMetadata, [TraceOut("newMetadata")] out Metadata newMetadata);

    [Dal(Call.Command)]
    SqlReturnCode TaskRemoveMetadata([TraceIn] Guid objectId, [TraceIn] string objectName, [TraceIn] string name, [TraceOut("oldMetadata")] out Metadata oldMetadata);

    [Dal(Call.ListCommand)]
    SqlReturnCode TaskGetMetadata([TraceIn] Guid objectId, [TraceIn] string objectName, [TraceOut("Metadata")] out Metadata[] results);

    [Dal(Call.Command)]
    SqlReturnCode WorkflowSetMetadata([TraceIn] Guid objectId, [TraceIn] string objectName, [TraceIn] [NotNull] string name, [TraceIn] [NotNull] string value, [TraceIn] bool allowUpdate, [TraceOut("oldMetadata")] out Metadata oldMetadata, [TraceOut("newMetadata")] out Metadata newMetadata);

    [Dal(Call.Command)]
    SqlReturnCode WorkflowRemoveMetadata([TraceIn] Guid objectId, [TraceIn] string objectName, [TraceIn] string name, [TraceOut("oldMetadata")] out Metadata oldMetadata);

    /// <summary>
    /// Among the three metadata read calls, only this one uses Direct transaction options.
    /// </summary>
    [Dal(Call.ListCommand, TxOptions = CdsTxOptions.Direct)]
    SqlReturnCode WorkflowGetMetadata([TraceIn] Guid objectId, [TraceIn] string objectName, [TraceOut("Metadata")] out Metadata[] results);
}
