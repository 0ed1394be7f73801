namespace Obrotro.Fma.Sdk.Utilities.Service
{
  public enum ServiceStatus
    {
        /// <summary>
        /// Values are implicit and ordered, so inserting a member shifts later numbers and changes
        /// how stored or numeric text parses.
        /// </summary>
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
        PendingConfiguration
    }
}
