/*
 * Enumerates service health states followed by schema-probe result codes; ServiceStatusInfo parses
 * these member names from text, so renaming a member changes which strings it recognises.
 */
namespace Obrotro.Fma.Sdk.Utilities.Service
{
  /// <summary>
  /// Members have implicit values counting from 0, so Stopped is 0 and the default, OK is 10 and
  /// E_FAIL is 19; inserting a member shifts every later number.
  /// </summary>
  public enum ServiceStatus
    {
        Stopped,
        DBUnconfigured,
        DBRejectedConnection,
        InvalidDBConfigured,
        DBNotFound,
        DBMissingOptionalFeature,
        DBMissingMandatoryFeature,
        DBNewerVersionThanService,
        DBOlderVersionThanService,
        DBVersionChangeInProgress,
        OK,
        PendingFailure,
        Failed,
        Unknown,
        ServiceNotInSiteDB,
        InvalidDBConnectionString,
        PendingServiceDiscovery,
        PendingServiceRegistration,
        PendingConfiguration,

        /// <summary>
        /// Results of the schema probe (Dal.Probe SchemaProbeDal.ProbeDatabase), kept after the
        /// states above so their numbers stay.
        /// </summary>
        E_FAIL,
        E_DB_CONN_FAILED,
        E_DB_AUTHENTICATION_FAILED,
        E_NO_DB,
        E_PROCEDURE_NOT_FOUND,
        E_SERVICE_TOO_OLD,
        E_SERVICE_TOO_NEW,
        E_FEATURE_NOT_SUPPORTED,
        S_DB_DOWNGRADE,
        S_OPERATION_COMPLETED,
        W_OPTIONAL_FEATURE_SUPPORTED
    }
}
