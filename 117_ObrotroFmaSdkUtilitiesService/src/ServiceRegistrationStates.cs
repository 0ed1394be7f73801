using System;

namespace Obrotro.Fma.Sdk.Utilities.Service
{
  /// <summary>
  /// The bit masks are suited for helping a service pick the correct response depending on the
  /// state its in. For example, it can detect if there's a common but resolvable issue with the
  /// DB configuration.
  ///
  /// A null connection string (DBNull) or an isolated service (SiteIsolated) will take priority
  /// and affect all other parameters so the service knows to adjust its main workflow
  /// accordingly.
  ///
  /// DBBroken will only occur if the DB connection is valid (unlike the other syndrome states).
  /// </summary>
  [Flags]
  public enum ServiceRegistrationStates
    {
        /// <summary>
        /// None is zero, so HasFlag(None) is always true; test for it with equality.
        /// </summary>
        None           = 0,
        DBNull         = 1,
        DBBroken       = 1 << 1,
        SiteIsolated   = 1 << 2,
        SiteJoined     = 1 << 3,
        SiteConfigured = 1 << 4,
        /// <summary>
        /// Local registration states an admin operation applies to (AdminOperation LocalAdminStates).
        /// </summary>
        NotRegistered     = 1 << 5,
        AddedAsService    = 1 << 6,
        RegisteredReady   = 1 << 7,
        RegisteredOffline = 1 << 8,
        Unconfigured      = 1 << 9,
        /// <summary>
        /// All must list every flag; add any new bit here too, keeping each value a distinct power
        /// of two.
        /// </summary>
        All = DBNull | DBBroken | SiteIsolated | SiteJoined | SiteConfigured
            | NotRegistered | AddedAsService | RegisteredReady | RegisteredOffline | Unconfigured
    }
}
