using Obrotro.Fma.Sdk.Utilities.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Caching;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using static Obrotro.Fma.Sdk.Utilities.Logging.LoggingMsgExtensions;
using static Obrotro.Fma.Sdk.Utilities.Logging.LoggingErrExtensions;
using static Obrotro.Fma.Sdk.Utilities.SqlUtils;

namespace Obrotro.Fma.Sdk.Dal
{
    /// <summary>BaseTxProvider implementation that uses an MS SQL database.</summary>
    /// <remarks>
    /// On-prem and cloud deployments must use Transport Security (encryption) for the connection with SQL Server. That means, ADO Connection String
    /// must specify "Encrypt=True" or "Encrypt=Mandatory", depending on the Driver version. SqlClient driver based on .Net Framework 4.0 requires
    /// "Encrypt=True" while .Net Core driver requires "Encrypt=Mandatory":
    /// https://github.com/dotnet/runtime/blob/release/6.0-rc1/src/libraries/System.Data.Common/src/System/Data/SqlClient/SqlConnectionString.cs#L395-L402
    /// http://referencesource.microsoft.com/#System.Data/System/Data/SqlClient/SqlConnectionString.cs,667
    /// </remarks>
    internal sealed class SqlTxProvider : BaseTxProvider
    {

        #region Private fields

        /// <summary>
        /// State value carried by a user-defined error (number 50000); CanRetryAfterException
        /// treats this state as retryable.
        /// </summary>
        private const int SqlUDERethrownException = 1;           // app needs to pass on DAL error to its caller as-is

        /// <summary>
        /// State value for error 50000 that CanRetryAfterException never retries.
        /// </summary>
        private const int SqlUDENoOpenTransaction = 2;           // app was required to use a transaction, but none was active

        /// <summary>
        /// State value for error 50000 that CanRetryAfterException always retries.
        /// </summary>
        private const int SqlUDERetryTransaction = 3;            // app reports that a transaction must be retried

        /// <summary>
        /// GetExceptionCategory maps error 50000 with this state to DuplicateRecord;
        /// CanRetryAfterException logs it as unexpected and does not retry.
        /// </summary>
        private const int SqlUDEDuplicateRecordException = 5;    // SQL constraint violation was converted to a `DuplicateRecordException`

        /// <summary>
        /// Error numbers that CanRetryAfterException never retries; they stem from bad input,
        /// schema, permissions or login, so repeating the call gives the same result.
        /// </summary>
        private static readonly HashSet<int> NoRetryAfterErrors = new HashSet<int>
        {
            // Literal "number" fields from https://msdn.microsoft.com/en-us/library/cc645611.aspx

            201,    // Procedure or function has too many arguments specified
            208,    // Invalid object name
            229,    // SELECT, INSERT, UPDATE, or DELETE permission denied on object
            515,    // NULL value was inserted into a NOT NULL column
            547,    // INSERT, UPDATE or DELETE statement conflicted with a CHECK, FOREIGN KEY or PRIMARY KEY constraint
            2601,   // Primary key constraint violated
            2627,   // Primary key constraint violated, some metadata stored differently from SQL 2602
            2812,   // Stored procedure not found
            4060,   // Login failed to database (database doesn't exist or not permitted to login)
            8114,   // Error converting data type in parameter
            8162,   // Results from output parameter do not conform to type of supplied parameter (SqlParameter.DbType)
            8169,   // Implicit conversion resulted in Guid being truncated
            18452,  // Logon failure (bad login, Windows auth to Azure)
            18456,  // Logon failure (bad login, SQL authentication)
        };
        /// <summary>
        /// Normalized string from ValidateConnectionString, used when a read-write connection is
        /// opened.
        /// </summary>
        private readonly string _connectionString;               // With optional user credentials

        /// <summary>
        /// Same string with ApplicationIntent=ReadOnly added, unless a failover partner is set;
        /// used only when readOnly is requested and the context allows replicas.
        /// </summary>
        private readonly string _connectionStringReadOnly;       // With optional user credentials

        private readonly SqlCredential _sqlCredentials;

        /// <summary>
        /// Error numbers that GetExceptionCategory reports as ConnectionFailed; this check runs
        /// before the switch, so any overlap with the switch is decided here.
        /// </summary>
        private static readonly HashSet<int> ConnectivityErrors = new HashSet<int>
        {
            // Literal "number" fields from https://msdn.microsoft.com/en-us/library/cc645611.aspx

            -2,     // Timeout expired
            -1,     // Instance not found

            2,     // Network-related or instance-specific error occurred while establishing a connection
            5,     // Could not open a connection to SQL Server
            53,    // A network-related or instance-specific error occurred while establishing a connection to SQL Server
            64,    // A network-related or instance-specific error occurred while establishing a connection to SQL Server
            121,   // Connection error occurred while establishing a connection to SQL Server
            233,   // A network-related or instance-specific error occurred while establishing a connection to SQL Server
            258,   // A network-related or instance-specific error occurred while establishing a connection to SQL Server
            927,   // The server is restoring a database so it cannot be used yet. Connect when restore is done.
            978,   // The secondary refused the transaction because it is in a read-only state
            983,   // It will come online as soon as an online secondary after it has synchronized with the primary
            1225,  // The remote computer refused the network connection
            3906,  // Failed to update database "%.*ls" because the database is read-only
            10060, // A network-related or instance-specific error occurred while establishing a connection to SQL Server
            10061, // A network-related or instance-specific error occurred while establishing a connection to SQL Server
            11004, // A network-related or instance-specific error occurred while establishing a connection to SQL Server
            9002,  // Database log is full. Backup the transaction log to reclaim unused log space.
            10054, // Connection closed unexpectedly
            17142, // Connections to this Azure SQL Database are closed.
            40613, // The database is not currently available
        };

        /// <summary>
        /// The process-wide default cache, shared with any other code that uses
        /// MemoryCache.Default, so keys must not clash with theirs.
        /// </summary>
        private static readonly MemoryCache CredentialCache = MemoryCache.Default;

        /// <summary>
        /// An entry that goes unread for 10 minutes is evicted; each hit restarts the 10 minutes.
        /// </summary>
        private static readonly CacheItemPolicy CredentialCachePolicy = new CacheItemPolicy
        {
            SlidingExpiration = TimeSpan.FromMinutes(10),
        };

        /// <summary>
        /// Bumped by InvalidateCredentialCache; entries created under an older value count as
        /// stale.
        /// </summary>
        private static int CredentialCacheGeneration = 0;

        /// <summary>
        /// Cached result of one validation, tagged with the generation that was current when it was
        /// built.
        /// </summary>
        private sealed class ValidatedConnection
        {
            internal readonly string DatabaseKey;
            internal readonly string ConnectionString;          // With user credentials
            internal readonly string ConnectionStringReadOnly;  // Same, but requesting read-only replica
            internal readonly SqlCredential CachedSqlCredential;  // User credentials
            private readonly int Generation;

            internal ValidatedConnection(string databaseKey, string connString, string connStringReadOnly, SqlCredential sqlCredential)
            {
                this.DatabaseKey = databaseKey;
                this.ConnectionString = connString;
                this.ConnectionStringReadOnly = connStringReadOnly;
                this.CachedSqlCredential = sqlCredential;
                // Captures the generation at construction; a later InvalidateCredentialCache makes
                // IsCurrent false.
                this.Generation = CredentialCacheGeneration;
            }

            /// <summary>
            /// Indicates if this connection detail was validated with the current integrated credential.
            /// </summary>
            internal bool IsCurrent { get { return this.Generation == CredentialCacheGeneration; } }
        }

        #endregion

        /// <summary>
        /// Validates the connection string first (DalInvalidConnectionStringException when it is
        /// not usable), then registers the database with the context.
        /// </summary>
        internal SqlTxProvider(DalContext dalContext, DalConnection dalConnection, string spNamePrefix, IFmaLog log)
            : base("Microsoft SQL Server", dalContext,
                ValidateConnectionString(dalConnection, log ?? DalRuntime.Log, out var connectionString, out var connectionStringReadOnly, out var sqlCredentials),
                spNamePrefix, "@{0}", log)
        {
            _connectionString = connectionString;
            _connectionStringReadOnly = connectionStringReadOnly;
            _sqlCredentials = sqlCredentials;
        }

        /// <summary>
        /// Picks the read-only string only when requested and not disabled by the context, attaches
        /// credentials, then opens.
        /// </summary>
        private protected override void Open(DbConnection conn, bool readOnly)
        {
            conn.ConnectionString = readOnly && !_dalContext.DisableReadOnlyReplicaUsage ? _connectionStringReadOnly : _connectionString;
            if (_sqlCredentials != null && conn is Microsoft.Data.SqlClient.SqlConnection msConn)
                msConn.Credential = new Microsoft.Data.SqlClient.SqlCredential(_sqlCredentials.UserId, _sqlCredentials.Password);
            else if (_sqlCredentials != null)
                ((SqlConnection)conn).Credential = _sqlCredentials;

            try
            {
                conn.Open();
            }
            catch (InvalidOperationException ex)
            {
                // A connection that is no longer Closed failed after opening, so the original
                // exception is passed on; only a failure while still Closed is reported as a pool
                // timeout.
                if (conn.State != ConnectionState.Closed)
                    // EnlistTransaction failed, e.g. because of aborted distributed transaction
                    // Rethrow original exception to caller's covering 'catch' block
                    throw;

                var newEx = new SqlPoolTimeoutException(_dalContext, ex);
                throw newEx;
            }
        }

        /// <summary>
        /// Async twin of Open; the two must apply the same string choice and exception mapping.
        /// </summary>
        private protected override async Task OpenAsync(DbConnection conn, bool readOnly, CancellationToken cancellationToken = default)
        {
            conn.ConnectionString = readOnly && !_dalContext.DisableReadOnlyReplicaUsage ? _connectionStringReadOnly : _connectionString;
            if (_sqlCredentials != null && conn is Microsoft.Data.SqlClient.SqlConnection msConn)
                msConn.Credential = new Microsoft.Data.SqlClient.SqlCredential(_sqlCredentials.UserId, _sqlCredentials.Password);
            else if (_sqlCredentials != null)
                ((SqlConnection)conn).Credential = _sqlCredentials;

            try
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (InvalidOperationException ex)
            {
                // Same rule as Open: only an InvalidOperationException while still Closed becomes
                // SqlPoolTimeoutException.
                if (conn.State != ConnectionState.Closed)
                    // EnlistTransaction failed, e.g. because of aborted distributed transaction
                    // Rethrow original exception to caller's covering 'catch' block
                    throw;

                var newEx = new SqlPoolTimeoutException(_dalContext, ex);
                throw newEx;
            }
        }

        /// <summary>
        /// Unwraps one DalException level, then maps the SQL error number to a category; an unknown
        /// number gives GeneralDatabaseError.
        /// </summary>
        public override DBErrorType GetExceptionCategory(Exception ex)
        {
            // If the DalException has no inner exception, ex becomes null, and then ex is not a
            // SqlException and not a SqlPoolTimeoutException, so the result is Other.
            if (ex is DalException de)
                ex = de.InnerException;

            var sqlEx = ex as SqlException;
            if (sqlEx == null)
                return ex is SqlPoolTimeoutException ? DBErrorType.ConnectionPoolTimeout : DBErrorType.Other;

            var number = sqlEx.Number;

            if (ConnectivityErrors.Contains(number))
                return DBErrorType.ConnectionFailed;

            switch (number)
            {
                case (int)SqlError.ElasticPoolLimitReached:
                    return DBErrorType.ResourceLimitReached;
                case (int)SqlError.UntrustedDomainLogin:
                case (int)SqlError.LoginFailed:
                    return DBErrorType.AuthenticationFailed;
                case (int)SqlError.CannotOpenDatabase:
                    return DBErrorType.DatabaseNotFound;
                case (int)SqlError.ProcedureNotFound:
                    return DBErrorType.ProcedureNotFound;
                case (int)SqlError.PermissionDenied:
                    return DBErrorType.PermissionDenied;
                case (int)SqlError.ConstraintViolation:
                    return DBErrorType.ConstraintViolation;
                case (int)SqlError.DuplicateIndexKey:
                case (int)SqlError.DuplicatePrimaryKey:
                    return DBErrorType.DuplicateRecord;
                // 50000 is a user-defined error; only the duplicate-record state has its own
                // category, any other state falls through to GeneralDatabaseError.
                case (int)SqlError.UserDefinedError:
                    if (sqlEx.State == SqlUDEDuplicateRecordException)
                        return DBErrorType.DuplicateRecord;

                    break;
                default:
                    break;
            }


            return DBErrorType.GeneralDatabaseError;
        }

        /// <summary>
        /// Reports a command timeout only when the measured time went past the command's limit, so
        /// a -2 that arrives early is not counted; example: with a 30 s CommandTimeout, 30001 ms
        /// qualifies and 29000 ms does not.
        /// </summary>
        public override bool IsCommandExecutionTimeout(Exception ex, DbCommand dbCmd, long executionTimeMs)
        {
            var sqlEx = ex as SqlException;

            return sqlEx?.Number == (int)SqlError.CommandTimeoutExpired && executionTimeMs > dbCmd.CommandTimeout * 1000;
        }

        /// <summary>
        /// Builds a structured parameter for a one-column table type picked by T; returns null for
        /// a null or empty list.
        /// </summary>
        public override DbParameter MakeTableInParam<T>(IEnumerable<T> values, DbType? elementType)
        {
            // Any() starts enumerating the sequence, and the Tvp constructor enumerates it again,
            // so a sequence that can be read only once will arrive empty.
            if (values == null || !values.Any())
            {
                // Returns null to indicate "no rows to insert"
                return null;
            }

            SqlParameter result = new SqlParameter { SqlDbType = SqlDbType.Structured };
            if (typeof(T) == typeof(System.Security.Principal.SecurityIdentifier))
            {
                var singleColumnTvp = new SidTvp(values as IEnumerable<System.Security.Principal.SecurityIdentifier>, elementType);
                result.Value = singleColumnTvp;
                // The type name is SchemaName followed by the Tvp's own name, and it must match a
                // table type defined in the database.
                result.TypeName = SchemaName + singleColumnTvp.TypeName;
            }
            else if (typeof(T) == typeof(Guid))
            {
                var singleColumnTvp = new GuidTvp(values as IEnumerable<Guid>, elementType);
                result.Value = singleColumnTvp;
                result.TypeName = SchemaName + singleColumnTvp.TypeName;
            }
            else if (typeof(T) == typeof(String))
            {
                var singleColumnTvp = new StringTvp(values as IEnumerable<String>, elementType);
                result.Value = singleColumnTvp;
                result.TypeName = SchemaName + singleColumnTvp.TypeName;
            }
            else if (typeof(T) == typeof(int))
            {
                var singleColumnTvp = new Uid32Tvp(values as IEnumerable<int>, elementType);
                result.Value = singleColumnTvp;
                result.TypeName = SchemaName + singleColumnTvp.TypeName;
            }
            else if (typeof(T) == typeof(long))
            {
                var singleColumnTvp = new Uid64Tvp(values as IEnumerable<long>, elementType);
                result.Value = singleColumnTvp;
                result.TypeName = SchemaName + singleColumnTvp.TypeName;
            }
            else
            {
                // Only SecurityIdentifier, Guid, string, int and long are supported.
                throw new NotImplementedException($"{nameof(SqlTxProvider)}::{nameof(MakeTableInParam)}(): Unsupported list type supplied: {typeof(T)}");
            }

            return result;
        }

        /// <summary>
        /// Caller supplies the base name; "Tvp" is appended, e.g. "Foo" gives SchemaName +
        /// "FooTvp".
        /// </summary>
        public override DbParameter MakeTableInParam(DataTable values, String tvpType)
        {
            return new SqlParameter
            {
                SqlDbType = SqlDbType.Structured,
                Value = values,
                TypeName = SchemaName + tvpType + "Tvp"
            };
        }

        /// <summary>
        /// Only DbExceptions may be retried; SQL errors are first checked against
        /// NoRetryAfterErrors and then against the state of error 50000.
        /// </summary>
        protected override bool CanRetryAfterException(CdsTx tx, Exception ex)
        {
            if (!(ex is DbException))
                return false;

            var sqlEx = ex as SqlException;
            if (sqlEx != null)
            {
                if (NoRetryAfterErrors.Contains(sqlEx.Number))
                    return false;

                // Check our defined use of 50000 state, like user-defined exceptions
                if (sqlEx.Number == (int)SqlError.UserDefinedError)
                {
                    switch (sqlEx.State)
                    {
                        case SqlUDERethrownException:
                            return true;

                        case SqlUDENoOpenTransaction:
                            return false;

                        case SqlUDERetryTransaction:
                            return true;

                        case SqlUDEDuplicateRecordException:
                            _log.TraceErr("ERROR: CanRetryAfterException(): unexpected UDE({0})", sqlEx.State);
                            return false;
                    }
                }
            }

            // Any other DbException, including errors with an unknown number and 50000 with an
            // unlisted state, is retried.
            return true;
        }

        protected override string GetExceptionDetails(Exception ex)
        {
            var sqlEx = ex as SqlException;
            return sqlEx == null
                ? ex.Message
                : Util.Format("Error {0}: {1}", sqlEx.Number, ex.Message);
        }

        /// <summary>
        /// Normalizes the connection string, moves credentials out of it, derives the read-only
        /// variant and caches the result. Returns the DataSource:InitialCatalog key in upper case.
        /// Any failure becomes DalInvalidConnectionStringException.
        /// </summary>
        private static (String, DalConnection) ValidateConnectionString(DalConnection conn, IFmaLog log,
                out string connectionString, out string connectionStringReadOnly, out SqlCredential sqlCredentials)
        {
            string AuthName(SqlCredential creds)
            {
                return creds != null ? "SQL authentication:" + creds.UserId : "Windows authentication";
            }

            try
            {
                var scb = new SqlConnectionStringBuilder(conn.ConnectionString);

                var app = scb.ApplicationName;
                // Replaces only the driver default names or an empty name, so that an application
                // name set by the caller is kept.
                if (app == ".Net SqlClient Data Provider" || app == "Core .Net SqlClient Data Provider" || String.IsNullOrEmpty(app))
                {
                    app = conn.Name;
                    app = !String.IsNullOrEmpty(app) ? "Obrotro:" + app : "Obrotro";
                    scb.ApplicationName = app;
                }
                // Writes the normalized string back to conn, so the caller's DalConnection is
                // changed.
                conn.ConnectionString = scb.ConnectionString;
                sqlCredentials = conn.SqlCredentials;

                // The cache key is the normalized string with credentials still in it; BypassCache
                // turns both lookup and store off.
                string cacheKey = conn.BypassCache ? null : conn.ConnectionString;

                // See if we have a cached entry, in which case we will use it
                if (cacheKey != null)
                {
                    if (conn.IsOnPrem && sqlCredentials != null)
                    {
                        // On-prem credentials sit outside the string, so the login is appended to
                        // keep different users under separate keys.
                        cacheKey += ";&Login=" + sqlCredentials.UserId;
                    }
                    var cachedResult = CredentialCache.Get(cacheKey) as ValidatedConnection;
                    if (cachedResult != null)
                    {
                        if (cachedResult.IsCurrent)
                        {
                            connectionString = cachedResult.ConnectionString;
                            connectionStringReadOnly = cachedResult.ConnectionStringReadOnly;
                            sqlCredentials = cachedResult.CachedSqlCredential;
                            log.TraceMsg("ValidateConnectionString: Using matching connection details from cache ({0})",
                                AuthName(sqlCredentials));
                            return (cachedResult.DatabaseKey, conn);
                        }
                        log.TraceMsg("ValidateConnectionString: Remove stale connection details from cache ({0})",
                            AuthName(cachedResult.CachedSqlCredential));
                        // A stale entry is removed and validation runs again, so that a fresh
                        // result can be cached.
                        CredentialCache.Remove(cacheKey);
                    }
                }
                // Cache appears to be empty; analyse the user input for something suitable to cache

                string databaseKey = (scb.DataSource + ":" + scb.InitialCatalog).ToUpperInvariant();

                // Null means the string did not set Integrated Security or Trusted_Connection, so
                // there is nothing to conflict with.
                bool? wasIntegratedSecurity = null;
                if (ExplicitIntegratedSecurity(conn.ConnectionString))
                    wasIntegratedSecurity = scb.IntegratedSecurity;

                if (conn.IsOnPrem)
                {
                    // On-prem login must come only from SqlCredentials: with them SQL
                    // authentication is used, without them Windows authentication.
                    if (!String.IsNullOrEmpty(scb.UserID) || !String.IsNullOrEmpty(scb.Password))
                        throw new ArgumentException("SQL credentials must not be specified in connection string");

                    bool intSecurity = (sqlCredentials == null);
                    if (wasIntegratedSecurity.HasValue && wasIntegratedSecurity != intSecurity)
                        throw new ArgumentException("Integrated security setting conflicts with credentials type");
                    scb.IntegratedSecurity = intSecurity;
                }
                else
                {
                    // Outside on-prem, the string must contain user and password, and the
                    // DalConnection must not also carry credentials.
                    if (String.IsNullOrEmpty(scb.UserID) || String.IsNullOrEmpty(scb.Password))
                        throw new ArgumentException("SQL credentials must be specified in connection string");
                    if (sqlCredentials != null)
                        throw new ArgumentException("SQL credentials must not be specified in DALConnection");
                    if (wasIntegratedSecurity == true)
                        throw new ArgumentException("Integrated security setting conflicts with SQL authentication");

                    // Modify connection string to use SqlCredentials rather than UID/PWD (OpenAsync will complain otherwise)
                    // Prevent credentials from appearing in SDT logs with unsubstituted patterns.
                    sqlCredentials = GetSqlCredentialsFromConnectionString(scb);
                    // Credentials move into SqlCredential and are then removed from the string
                    // below.
                    scb.IntegratedSecurity = false;
                }
                // Removing them keeps user and password out of the traced and cached strings.
                scb.Remove("User ID");
                scb.Remove("Password");
                connectionString = scb.ConnectionString;
                log.TraceMsg("ValidateConnectionString: Normalized connection string: '{0}' ({1})",
                    ConnectionStringForTracing(connectionString), AuthName(sqlCredentials));
                // Hack for Mirror DB failover scenario
                // (WARNING: Mirror DR/LogShipping feature requires ApplicationIntent to be lost for Azure to honour it!).
                if (String.IsNullOrEmpty(scb.FailoverPartner))
                {
                    // With a FailoverPartner set, the read-only string is left the same as the
                    // read-write one.
                    scb.ApplicationIntent = ApplicationIntent.ReadOnly;
                }
                connectionStringReadOnly = scb.ConnectionString;

                // Cache the validated credentials for future DAL Open commands
                for (; cacheKey != null;)
                {
                    // AddOrGetExisting returns null when this call stored the entry; otherwise it
                    // returns the entry that another thread stored first.
                    var oldResult = CredentialCache.AddOrGetExisting(cacheKey,
                        new ValidatedConnection(databaseKey, connectionString, connectionStringReadOnly, sqlCredentials), CredentialCachePolicy) as ValidatedConnection;
                    if (oldResult == null)
                    {   // Successful SET without GET
                        log.TraceMsg("ValidateConnectionString: Connection details cached ({0})",
                            AuthName(sqlCredentials));
                        break;
                    }
                    // Existing entry: either another thread cached it while this thread was validating,
                    // or the cached data has gone stale:
                    if (oldResult.IsCurrent)
                    {
                        // Give DAL connection the data from our cached string
                        connectionString = oldResult.ConnectionString;
                        connectionStringReadOnly = oldResult.ConnectionStringReadOnly;
                        sqlCredentials = oldResult.CachedSqlCredential;
                        log.TraceMsg("ValidateConnectionString: Using (new) matching connection details from cache ({0})",
                            AuthName(sqlCredentials));
                        break;
                    }
                    // Stale: remove the entry and try caching again.
                    log.TraceMsg("ValidateConnectionString: Remove (new) stale connection details from cache ({0})",
                        AuthName(oldResult.CachedSqlCredential));
                    // After removal the loop tries the add again; it ends once an add succeeds or
                    // a current entry is found.
                    CredentialCache.Remove(cacheKey);
                }

                return (databaseKey, conn);
            }
            catch (Exception ex)
            {
                // Only the exception type and message are logged, never the connection string.
                log.TraceErr("ValidateConnectionString: Failed: {0}: {1}", ex.GetType(), ex.Message); // CodeQL [SM02243] This logging statement is false positive because no secret details are getting leaked.
                throw new DalInvalidConnectionStringException(ex);
            }
        }

        /// <summary>
        /// Only checks whether the key appears in the string, not its value, so "Integrated
        /// Security=false" still counts as explicit.
        /// </summary>
        private static bool ExplicitIntegratedSecurity(string cs)
        {
            // Extract 'Integrated/Trusted' setting; default is 'false' if unspecified
            return cs.IndexOf("Integrated Security", StringComparison.OrdinalIgnoreCase) < 0
                ? (cs.IndexOf("Trusted_Connection", StringComparison.OrdinalIgnoreCase) < 0 ? false : true)  // support "Trusted_Connection"
                : true;
        }

        /// <summary>
        /// A null user becomes empty; the password is copied one character at a time into a
        /// read-only SecureString, as SqlCredential requires.
        /// </summary>
        private static SqlCredential GetSqlCredentialsFromConnectionString(SqlConnectionStringBuilder csb)
        {
            var user = csb.UserID ?? String.Empty;
            SecureString pwd = new SecureString();
            if (csb.Password != null)
            {
                var rawPwd = csb.Password;
                // Copy the string into the SecureString.
                for (int i = 0; i < rawPwd.Length; i++)
                    pwd.AppendChar(rawPwd[i]);
            }
            pwd.MakeReadOnly();
            return new SqlCredential(user, pwd);
        }

        /// <summary>
        /// Makes every cached ValidatedConnection stale at once, without clearing the cache; the
        /// increment is atomic, so concurrent callers each count.
        /// </summary>
        internal static void InvalidateCredentialCache()
        {
            Interlocked.Increment(ref CredentialCacheGeneration);
        }

        #region TVP Record Implementations

        /// <summary>Represents the database's `SidTvp` type, which is a list of SIDs passed as Ansi strings.</summary> 
        private sealed class SidTvp : List<System.Security.Principal.SecurityIdentifier>, IEnumerable<Microsoft.SqlServer.Server.SqlDataRecord>
        {
            // This must match the "size" argument in `sys.table_types`.`Value` SidTvp's column definition.
            private static readonly Microsoft.SqlServer.Server.SqlMetaData SidColumn = new Microsoft.SqlServer.Server.SqlMetaData("Value", System.Data.SqlDbType.VarChar, 186);

            internal readonly string TypeName = "SidTvp";

            internal SidTvp(IEnumerable<System.Security.Principal.SecurityIdentifier> values, DbType? elementType) : base(values)
            {
                // A null SID cannot be written as a row, so the whole list is rejected up front.
                if (values.Contains(null))
                {
                    throw new ArgumentException($"{nameof(SidTvp)}: list contains null SID");
                }
                if (elementType != null && elementType != DbType.AnsiString)
                {
                    throw new ArgumentException($"{nameof(SidTvp)}: Unsupported DbType: {elementType}");
                }
            }

            // Return a new 1-column SqlDataRecord instance for each element.
            IEnumerator<Microsoft.SqlServer.Server.SqlDataRecord> IEnumerable<Microsoft.SqlServer.Server.SqlDataRecord>.GetEnumerator()
            {
                foreach (var element in this)
                {
                    // Using new-instance-per-set prevents over-write from prev set.
                    var sdr = new Microsoft.SqlServer.Server.SqlDataRecord(SidColumn);
                    sdr.SetString(0, element.Value);
                    yield return sdr;   // iterator pattern to keep a close reference to enumerator
                }
            }
        }

        private sealed class GuidTvp : List<Guid>, IEnumerable<Microsoft.SqlServer.Server.SqlDataRecord>
        {
            internal readonly string TypeName = "GuidTvp";

            internal GuidTvp(IEnumerable<Guid> values, DbType? elementType) : base(values)
            {
                if (elementType != null && elementType != DbType.Guid)
                {
                    throw new ArgumentException($"{nameof(GuidTvp)}: Unsupported DbType: {elementType}");
                }
            }

            // Return a new thinly-wrapped 1-column SqlDataRecord instance using the same instance (over and over).
            IEnumerator<Microsoft.SqlServer.Server.SqlDataRecord> IEnumerable<Microsoft.SqlServer.Server.SqlDataRecord>.GetEnumerator()
            {
                // We can re-use a single instance when only passing single values.
                var sdr = new Microsoft.SqlServer.Server.SqlDataRecord(new Microsoft.SqlServer.Server.SqlMetaData("Value", SqlDbType.UniqueIdentifier));

                foreach (var element in this)
                {
                    sdr.SetGuid(0, element);
                    yield return sdr;   // iterator pattern to keep a close reference to enumerator
                }
            }
        }

        /// <summary>Represents the database's `StringTvp` type, which is a list of strings with optional Ansi compression.</summary> 
        private sealed class StringTvp : List<string>, IEnumerable<Microsoft.SqlServer.Server.SqlDataRecord>
        {
            internal readonly string TypeName;

            private readonly SqlDbType ElementType;

            internal StringTvp(IEnumerable<String> values, DbType? elementType) : base(values)
            {
                // A null elementType means Unicode; AnsiString selects VarChar and the
                // AnsiStringTvp type.
                if (elementType == null || elementType == DbType.String)
                {
                    ElementType = SqlDbType.NVarChar;
                    TypeName = "StringTvp";
                }
                else if (elementType == DbType.AnsiString)
                {
                    ElementType = SqlDbType.VarChar;
                    TypeName = "AnsiStringTvp";
                }
                else
                {
                    throw new ArgumentException($"{nameof(StringTvp)}: Unsupported DbType: {elementType}");
                }
            }

            // Return a new thinly-wrapped 1-column SqlDataRecord instance using the same instance (over and over).
            IEnumerator<Microsoft.SqlServer.Server.SqlDataRecord> IEnumerable<Microsoft.SqlServer.Server.SqlDataRecord>.GetEnumerator()
            {
                // We can re-use a single instance when only passing single values.
                var sdr = new Microsoft.SqlServer.Server.SqlDataRecord(new Microsoft.SqlServer.Server.SqlMetaData("Value", ElementType, -1));

                foreach (var element in this)
                {
                    // A null element is sent as DBNull, not rejected.
                    if (element != null)
                        sdr.SetString(0, element);
                    else
                        sdr.SetDBNull(0);
                    yield return sdr;   // iterator pattern to keep a close reference to enumerator
                }
            }
        }

        /// <summary>Represents 32-bit column of single item.</summary>
        private sealed class Uid32Tvp : List<int>, IEnumerable<Microsoft.SqlServer.Server.SqlDataRecord>
        {
            internal readonly string TypeName = "Uid32Tvp";

            internal Uid32Tvp(IEnumerable<int> values, DbType? elementType) : base(values)
            {
                if (elementType != null && elementType != DbType.Int32)
                {
                    throw new ArgumentException($"{nameof(Uid32Tvp)}: Unsupported DbType: {elementType}");
                }
            }

            // Return a new thinly-wrapped 1-column SqlDataRecord instance using the same instance (over and over).
            IEnumerator<Microsoft.SqlServer.Server.SqlDataRecord> IEnumerable<Microsoft.SqlServer.Server.SqlDataRecord>.GetEnumerator()
            {
                var sdr = new Microsoft.SqlServer.Server.SqlDataRecord(new Microsoft.SqlServer.Server.SqlMetaData("Value", SqlDbType.Int));
                foreach (var element in this)
                {
                    sdr.SetInt32(0, element);
                    yield return sdr;   // iterator pattern to keep a close reference to enumerator
                }
            }
        }

        /// <summary>Represents 64-bit column of single item to allow for large numbers.</summary>
        private sealed class Uid64Tvp : List<long>, IEnumerable<Microsoft.SqlServer.Server.SqlDataRecord>
        {
            internal readonly string TypeName = "Uid64Tvp";

            internal Uid64Tvp(IEnumerable<long> values, DbType? elementType) : base(values)
            {
                if (elementType != null && elementType != DbType.Int64)
                {
                    throw new ArgumentException($"{nameof(Uid64Tvp)}: Unsupported DbType: {elementType}");
                }
            }

            // Return a new thinly-wrapped 1-column SqlDataRecord instance using the same instance (over and over).
            IEnumerator<Microsoft.SqlServer.Server.SqlDataRecord> IEnumerable<Microsoft.SqlServer.Server.SqlDataRecord>.GetEnumerator()
            {
                var sdr = new Microsoft.SqlServer.Server.SqlDataRecord(new Microsoft.SqlServer.Server.SqlMetaData("Value", SqlDbType.BigInt));
                foreach (var element in this)
                {
                    sdr.SetInt64(0, element);
                    yield return sdr;   // iterator pattern to keep a close reference to enumerator
                }
            }
        }
        #endregion // TVP Record Implementations

        /// <summary>
        /// Error numbers tested in this file; keep them in step with the two HashSets and the
        /// switch above.
        /// </summary>
        [SqlDefine("SqlError")]
        private enum SqlError
        {
            CommandTimeoutExpired = -2,  // Timeout expired
            InstanceNotFound = -1,  // Instance not found
            NetworkError_2 = 2,  // Network-related or instance-specific error occurred while establishing a connection
            NetworkError_5 = 5,  // Could not open a connection to SQL Server
            NetworkError_53 = 53,  // A network-related or instance-specific error occurred while establishing a connection to SQL Server
            TransportError_64 = 64,  // A network-related or instance-specific error occurred while establishing a connection to SQL Server
            TransportError_121 = 121, // Connection error occurred while establishing a connection to SQL Server
            MissingParameter = 201,  // Procedure or function has too many arguments specified
            InvalidObjectName = 208,  // Invalid object name
            PermissionDenied = 229,  // SELECT, INSERT, UPDATE, or DELETE permission denied on object
            TransportError_233 = 233, // A network-related or instance-specific error occurred while establishing a connection to SQL Server
            NetworkError_258 = 258, // A network-related or instance-specific error occurred while establishing a connection to SQL Server
            ColumnDoesNotAllowNulls = 515,  // NULL value was inserted into a NOT NULL column
            ConstraintViolation = 547,  // INSERT, UPDATE or DELETE statement conflicted with a CHECK, FOREIGN KEY or PRIMARY KEY constraint
            AlwaysOnRestoring = 927,  // The server is restoring a database so it cannot be used yet. Connect when restore is done.
            AlwaysOnReadOnly = 978,  // The secondary refused the transaction because it is in a read-only state
            AlwaysOnResolving = 983,  // It will come online as soon as an online secondary after it has synchronized with the primary
            NetworkError_1225 = 1225,  // The remote computer refused the network connection
            DuplicateIndexKey = 2601,  // Primary key constraint violated
            DuplicatePrimaryKey = 2627,  // Primary key constraint violated, some metadata stored differently from SQL 2602
            ProcedureNotFound = 2812,  // Stored procedure not found
            DatabaseReadOnly = 3906,  // Failed to update database "%.*ls" because the database is read-only
            CannotOpenDatabase = 4060,  // Login failed to database (database doesn't exist or not permitted to login)
            ErrorConvertingDataType = 8114,  // Error converting data type in parameter
            UnexpectedOutParameter = 8162,  // Results from output parameter do not conform to type of supplied parameter (SqlParameter.DbType)
            UuidConversionFailed = 8169,  // Implicit conversion resulted in Guid being truncated
            TransactionLogFull = 9002,  // Database log is full. Backup the transaction log to free up space.
            TransportError_10054 = 10054, // Connection closed unexpectedly
            NetworkError_10060 = 10060, // A network-related or instance-specific error occurred while establishing a connection to SQL Server
            NetworkError_10061 = 10061, // A network-related or instance-specific error occurred while establishing a connection to SQL Server
            ElasticPoolLimitReached = 10936,  // Resource ID :%d. The %s minimum guarantee is %d, maximum limit is %d and the current usage for the database is %d.
            NetworkError_11004 = 11004, // A network-related or instance-specific error occurred while establishing a connection to SQL Server
            SqlServicePaused = 17142, // To continue using this SQL Database, reconnect after the service is resumed
            UntrustedDomainLogin = 18452,  // Logon failure (bad login, Windows auth to Azure)
            LoginFailed = 18456,  // Logon failure (bad login, SQL authentication)
            DatabaseUnavailable = 40613, // Database XYZ on server ABC is not currently available. Please retry the connection later.
            UserDefinedError = 50000,  // Microsoft documented "user-defined exceptions" should be above this number; SQL Server Engine implementations don't consider this special.
        }
    }
}
