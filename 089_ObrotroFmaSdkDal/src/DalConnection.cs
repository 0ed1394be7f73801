using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Security;
using Obrotro.Fma.Sdk.Utilities;

namespace Obrotro.Fma.Sdk.Dal
{
    /// Represents DAL connection attributes used to connect future CdsTx instances to a database.
    public sealed class DalConnection
    {
        /// Provider to use to create database connections
        public DbProviderFactory Provider { get; }

        /// Database connection string
        public string ConnectionString { get; internal set; }

        /// SQL credentials to use when opening a database connection
        public SqlCredential SqlCredentials { get; }

        /// Whether the connection logic is supposed to bypass the per-host/per-DB
        /// connection cache and open a new database connection for later reuse.
        public bool BypassCache { get; }

        /// Identifies the database server as an on-premises database server.
        ///
        /// This is an informational flag that is not used by DAL anymore, and
        /// will be removed in a future version of DAL. The flag only exists
        /// for backward compatibility reasons.
        ///
        /// With the in-cloud databases being decommissioned, the flag no longer
        /// has any meaningful effect on the behavior of DAL, and will be
        /// removed in a future version of DAL.
        internal bool IsOnPrem { get; }

        public string Name { get; set; }

        /// Maximum number of retries for database operations (SP calls) that failed
        public int MaxRetries { get; }

        /// 
        /// Minimum interval in milliseconds between retries for database operations;
        /// the actual value is generated in the [MinRetryIntervalMs, MaxRetryIntervalMs)
        /// range using a random number generator
        /// 
        public int MinRetryIntervalMs { get; }

        /// 
        /// Maximum interval in milliseconds between retries for database operations;
        /// see minRetryIntervalMs
        /// 
        public int MaxRetryIntervalMs { get; }

        /// 
        /// Whether this database connection should withstand connectivity loss indicated by
        /// transient error code 40613: Database is currently unavailable.
        /// Note that it's customary to only enable this feature for the special in-cloud services database instance.
        /// This setting controls the databaseProviderError and databaseConnectivityLossErrorDurationMs event log messages.
        /// This is false by default.
        /// 
        public bool WithstandConnectivityLoss { get; }

        /// 
        /// Maximum network connectivity loss period in seconds before considering
        /// a database operation to have failed
        /// 
        public int MaxConnectivityLossSecs { get; }

        /// 
        /// Time period in seconds to delay retries of database operations tagged
        /// with a connectivity error
        /// 
        public int ConnectivityRetryDelaySecs { get; }

        /// 
        /// Time period in seconds to delay retries of database operations tagged
        /// with a resource limit error
        /// 
        public int ResourceLimitRetryDelaySecs { get; }

        /// <summary>
        /// How long a pooled database connection will be kept alive in idle state before it's closed by the connection pool reaper thread.
        /// This is to circumvent a problem with apparently the connection pool entering a bad state: closing idle transactions hang in SRV_TRANSMITDATA with bSp flag set,
        /// and eventually the app server host runs out of connections as each connection seems to stay alive forever. These stuck connections only become free again
        /// when a /services/CdsHost/ReinitCds is called. We don't know yet what leaves the connection pool entering this bad state.
        /// </summary>
        public int ReaperDeferralPeriodSecs { get; }

        #region Construction

        /// Constructs and initializes a DalConnection instance.
        public DalConnection(DbProviderFactory provider, string connectionString, bool isOnPrem,
            string sqlLogin, SecureString sqlPassword, bool bypassCache,
            int? maxRetries, int? minRetryIntervalMs, int? maxRetryIntervalMs,
            bool withstandConnectivityLoss = false,
            int? maxConnectivityLossSecs = null,
            int? connectivityRetryDelaySecs = null,
            int? resourceLimitRetryDelaySecs = null,
            int? reaperDeferralPeriodSecs = null)
        {
            if (String.IsNullOrEmpty(connectionString))
            {
                // An empty string is rejected too, yet the exception type is ArgumentNullException
                // in both cases.
                throw new ArgumentNullException("connectionString");
            }
            this.Provider = provider ?? throw new ArgumentNullException("provider");
            this.ConnectionString = connectionString;
            // SQL credentials are used only when both the login and the password are non-empty;
            // otherwise SqlCredentials is null and ToString reports WindowsAuth.
            this.SqlCredentials = string.IsNullOrEmpty(sqlLogin) || (sqlPassword == null || sqlPassword.Length == 0)
                ? null : new SqlCredential(sqlLogin, sqlPassword);
            this.BypassCache = bypassCache;

            this.IsOnPrem = isOnPrem;

            // Null settings fall back to the defaults below; given values, including zero or
            // negative ones, are stored without range checks.
            this.MaxRetries = maxRetries ?? k_DefaultMaxRetries;
            this.MinRetryIntervalMs = minRetryIntervalMs ?? k_DefaultMinRetryIntervalMs;
            // The constructor does not check that the minimum interval stays below the maximum;
            // the defaults give a retry interval in [500, 1000) ms.
            this.MaxRetryIntervalMs = maxRetryIntervalMs ?? k_DefaultMaxRetryIntervalMs;

            // new arguments
            this.WithstandConnectivityLoss = withstandConnectivityLoss;

            this.MaxConnectivityLossSecs = maxConnectivityLossSecs ?? k_DefaultMaxConnectivityLossSecs;
            this.ConnectivityRetryDelaySecs = connectivityRetryDelaySecs ?? k_DefaultConnectivityRetryDelaySecs;
            this.ResourceLimitRetryDelaySecs = resourceLimitRetryDelaySecs ?? k_DefaultResourceLimitRetryDelaySecs;
            this.ReaperDeferralPeriodSecs = reaperDeferralPeriodSecs ?? k_DefaultReaperDeferralPeriodSecs;
        }

        #endregion Construction

        #region Default attribute values

        /// Default maximum number of retries for failed database operations
        private const int k_DefaultMaxRetries = 5;

        /// Default minimum interval in milliseconds between retries (refer to constructor for details)
        private const int k_DefaultMinRetryIntervalMs = 500;

        /// Default maximum interval in milliseconds between retries (refer to constructor for details)
        private const int k_DefaultMaxRetryIntervalMs = 1000;

        /// Default maximum period of time in seconds for which connectivity losses are tolerated
        private const int k_DefaultMaxConnectivityLossSecs = 300;

        /// 
        /// Default time period in seconds to delay retries of database operations tagged
        /// with a connectivity error
        /// 
        private const int k_DefaultConnectivityRetryDelaySecs = 10;

        /// 
        /// Default time period in seconds to delay retries of database operations tagged
        /// with a resource limit error
        /// 
        private const int k_DefaultResourceLimitRetryDelaySecs = 15;

        /// <summary>
        /// Default deferral period in seconds for pooled connection disposal after inactivity.
        /// </summary>
        private const int k_DefaultReaperDeferralPeriodSecs = 45;

        #endregion Default attribute values

        #region Object functionality

        /// Converts the given database connection attributes into a string for display / trace logging purposes.
        public override string ToString()
        {
            // The connection string is passed through the tracing sanitizer, and only the SQL user
            // id is shown, never the password, so this text can go into logs.
            string dcs = SqlUtils.ConnectionStringForTracing(ConnectionString);
            string sql = (SqlCredentials == null) ? "WindowsAuth" : ("SqlAuth(" + SqlCredentials.UserId + ")");
            // Example with all defaults under SQL auth:
            // Attributes=(SqlAuth(user),5,500ms,1000ms,False,300s,10s,15s,45s).
            return String.Format(CultureInfo.InvariantCulture, "DalConnection[{0}, Attributes=({1},{2},{3}ms,{4}ms,{5},{6}s,{7}s,{8}s,{9}s)]",
                    dcs, sql, MaxRetries, MinRetryIntervalMs, MaxRetryIntervalMs, WithstandConnectivityLoss,
                    MaxConnectivityLossSecs, ConnectivityRetryDelaySecs, ResourceLimitRetryDelaySecs, ReaperDeferralPeriodSecs);
        }

        #endregion  // Object
    }
}
