/*
 * Raises event log errors for database credentials, database connection, and workflow host and
 * workflow startup.
 */
namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets;

public interface IEventLog
{
    void RaiseSetDBCredentialsError(string message);

    void RaiseSetDBConnectionError(string message);

    void RaiseStartWorkflowHostError(string message);

    void RaiseStartWorkflowError(string message);
}
