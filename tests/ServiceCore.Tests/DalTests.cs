/*
 * Tests the data access layer without a database server. The error rules are fed SqlExceptions
 * built through reflection, and the transaction provider is created over a loopback connection
 * string. The Connection and Provider helpers build a DalConnection and an ICdsTxProvider for each
 * test, inside a DalContext that the test disposes. The tests cover how SQL error numbers map to
 * categories and retry decisions, how the connection string is normalized, how a query with extra
 * result sets fails, how connectivity moves to failed and defers reaper work, and how DalContext
 * suspends access.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Threading;
using Obrotro.Fma.Sdk.Dal;
using Xunit;

namespace ServiceCore.Tests
{
    /// <summary>No SQL Server here: the rules are driven with SqlExceptions built the way the client builds them.</summary>
    public class DalTests
    {
        /// <summary>
        /// Defaults to an on-premises connection with no user or password. Name becomes part of the
        /// Application Name that the provider appends to the string.
        /// </summary>
        private static DalConnection Connection(string connectionString = "Data Source=127.0.0.1;Initial Catalog=SiteDb", bool isOnPrem = true) =>
            new DalConnection(SqlClientFactory.Instance, connectionString, isOnPrem, null, null, true, 1, 1, 2) { Name = "Tests" };

        private static ICdsTxProvider Provider(DalContext context) =>
            CdsTxProviderFactory.Create(context, Connection(), "TestSchema.Prefix_");

        /// <summary>
        /// Returns a SqlException holding one error with the given number and state.
        /// </summary>
        private static SqlException SqlError(int number, byte state = 1)
        {
            // Uses the SqlError constructor with the most parameters and matches them by name:
            // infoNumber and errorState get the arguments, strings get "test", other value types
            // their defaults, and references null.
            var error = (SqlError)typeof(SqlError).GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length).First()
                .Invoke(typeof(SqlError).GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance)
                    .OrderByDescending(c => c.GetParameters().Length).First().GetParameters()
                    .Select(p => p.Name == "infoNumber" ? number : p.Name == "errorState" ? (object)state
                        : p.ParameterType == typeof(string) ? "test" : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null)
                    .ToArray());
            // SqlErrorCollection has no public constructor, so it is created with nonpublic access
            // and filled through its nonpublic Add.
            var errors = (SqlErrorCollection)Activator.CreateInstance(typeof(SqlErrorCollection), true);
            typeof(SqlErrorCollection).GetMethod("Add", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(errors, new object[] { error });
            // The nonpublic static factory is used because SqlException has no public constructor.
            return (SqlException)typeof(SqlException).GetMethod("CreateException", BindingFlags.NonPublic | BindingFlags.Static,
                new[] { typeof(SqlErrorCollection), typeof(string) }).Invoke(null, new object[] { errors, "13.0" });
        }

        /// <summary>
        /// Most numbers map to one category whatever the state. 50000, the number SQL Server gives
        /// errors raised without a message number, depends on the state: 5 is a duplicate record
        /// and 1 a general error.
        /// </summary>
        [Theory]
        [InlineData(53, 1, DBErrorType.ConnectionFailed)]
        [InlineData(10936, 1, DBErrorType.ResourceLimitReached)]
        [InlineData(18456, 1, DBErrorType.AuthenticationFailed)]
        [InlineData(4060, 1, DBErrorType.DatabaseNotFound)]
        [InlineData(2812, 1, DBErrorType.ProcedureNotFound)]
        [InlineData(229, 1, DBErrorType.PermissionDenied)]
        [InlineData(547, 1, DBErrorType.ConstraintViolation)]
        [InlineData(2627, 1, DBErrorType.DuplicateRecord)]
        [InlineData(50000, 5, DBErrorType.DuplicateRecord)]
        [InlineData(50000, 1, DBErrorType.GeneralDatabaseError)]
        public void Sql_error_number_decides_the_error_category(int number, byte state, DBErrorType expected)
        {
            using var context = new DalContext(null);
            using var provider = Provider(context);

            Assert.Equal(expected, provider.GetExceptionCategory(SqlError(number, state)));
            // A DAL exception is looked through once to the SQL error inside it.
            Assert.Equal(expected, provider.GetExceptionCategory(new DalDataStoreException("wrapped", SqlError(number, state))));
        }

        [Theory]
        [InlineData(208, 1, false)]      // invalid object name: the same call fails again
        [InlineData(18456, 1, false)]    // login failed
        [InlineData(50000, 2, false)]    // no open transaction
        [InlineData(50000, 3, true)]     // the procedure asks for a retry
        [InlineData(50000, 5, false)]    // duplicate record
        [InlineData(1205, 1, true)]      // deadlock victim: any other error is retried
        public void Sql_error_number_decides_whether_a_transaction_is_retried(int number, byte state, bool retried)
        {
            using var context = new DalContext(null);
            using var provider = Provider(context);
            // CanRetryAfterException is not public, so it is looked up by name; renaming it leaves
            // this lookup null and the test fails at run time.
            var canRetry = provider.GetType().GetMethod("CanRetryAfterException", BindingFlags.NonPublic | BindingFlags.Instance);

            // The first argument is null, so the decision comes from the exception alone.
            Assert.Equal(retried, (bool)canRetry.Invoke(provider, new object[] { null, SqlError(number, state) }));
            // A non-SQL exception such as a timeout is not retried.
            Assert.False((bool)canRetry.Invoke(provider, new object[] { null, new TimeoutException() }));
        }

        [Fact]
        public void Provider_normalizes_the_connection_string_and_rejects_bad_ones()
        {
            using var context = new DalContext(null);
            using var provider = Provider(context);

            // The provider appends an Application Name built from the connection's Name after the
            // existing keywords.
            Assert.Equal("Data Source=127.0.0.1;Initial Catalog=SiteDb;Application Name=Obrotro:Tests", provider.ConnectionString);
            // On-premises logins come from the credentials, never from the string.
            Assert.Throws<DalInvalidConnectionStringException>(() =>
                CdsTxProviderFactory.Create(context, Connection("Data Source=127.0.0.1;User ID=sa;Password=x"), "P_"));
        }

        [Fact]
        public void Microsoft_SqlClient_connection_opens_with_the_sql_login()
        {
            using var context = new DalContext(null);
            // The password is a read-only SecureString, the form DalConnection takes for the SQL
            // login.
            var password = new System.Security.SecureString();
            password.AppendChar('x');
            password.MakeReadOnly();
            // Port 1 on the loopback address is not expected to accept connections, and Connect
            // Timeout=2 keeps the failed open short.
            using var provider = CdsTxProviderFactory.Create(context, new DalConnection(Microsoft.Data.SqlClient.SqlClientFactory.Instance,
                "Data Source=127.0.0.1,1;Initial Catalog=SiteDb;Connect Timeout=2", true, "sa", password, true, 1, 1, 2), "P_");

            // The login reaches the Microsoft connection: opening fails on the closed port, not on the credential.
            Assert.IsType<Microsoft.Data.SqlClient.SqlException>(Record.Exception(() => provider.CreateConnection(CdsTxOptions.None)));
        }

        // A command whose reader holds the given result sets, as a procedure with several selects gives.
        private sealed class ResultSetsCommand(DataSet results) : DbCommand
        {
            /// <summary>
            /// A DataSet reader returns the tables in order as successive result sets, so each
            /// table added to results becomes another result set.
            /// </summary>
            protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => results.CreateDataReader();
            public override string CommandText { get; set; }
            public override int CommandTimeout { get; set; }
            public override CommandType CommandType { get; set; }
            public override UpdateRowSource UpdatedRowSource { get; set; }
            protected override DbConnection DbConnection { get; set; }
            protected override DbParameterCollection DbParameterCollection => null;
            protected override DbTransaction DbTransaction { get; set; }
            public override bool DesignTimeVisible { get; set; }
            public override void Cancel() { }
            public override int ExecuteNonQuery() => 0;
            public override object ExecuteScalar() => null;
            public override void Prepare() { }
            protected override DbParameter CreateDbParameter() => null;
        }

        [Fact]
        public void ExecuteQuery_fails_on_a_second_result_set_when_asked()
        {
            using var context = new DalContext(null);
            using var provider = Provider(context);
            // The nonpublic CdsTx constructor is called through reflection with a name, options,
            // the provider and the context; the two nulls fill the remaining parameters.
            using var tx = (CdsTx)Activator.CreateInstance(typeof(CdsTx), BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { "Query", CdsTxOptions.None, provider, context, null, null }, null);
            var results = new DataSet();
            results.Tables.Add().Columns.Add("Version");
            results.Tables[0].Rows.Add("7.1");

            // With one table, the reader gives its single row and then ends, so the flag causes no
            // failure.
            using (var reader = tx.ExecuteQuery(new ResultSetsCommand(results), CommandBehavior.Default, throwIfMultipleResults: true))
                Assert.True(reader.Read() && (string)reader["Version"] == "7.1" && !reader.Read());
            // A second, empty table makes a second result set, which the flag turns into
            // DalDataStoreException.
            results.Tables.Add().Columns.Add("Extra");
            Assert.Throws<DalDataStoreException>(() => tx.ExecuteQuery(new ResultSetsCommand(results), CommandBehavior.Default, throwIfMultipleResults: true));
        }

        /// <summary>
        /// Lets the test raise the all-clear signal when it chooses.
        /// </summary>
        private sealed class AllClear : IConnectivityAllClear
        {
            public event EventHandler<EventArgs> OnConnectivityAllClear;

            public void Raise() => OnConnectivityAllClear?.Invoke(this, EventArgs.Empty);
        }

        [Fact]
        public void Failed_transaction_moves_connectivity_to_failed_and_defers_reaper_work()
        {
            using var context = new DalContext(null);
            using var provider = Provider(context);
            var changes = new List<DalConnectivity>();
            provider.OnConnectivityChange += (_, e) => changes.Add(e.Connectivity);
            var allClear = new AllClear();
            // The provider is given this all-clear source before any work runs.
            provider.ExternalAllClear = allClear;

            // Reaper work waits while connectivity is not known to be OK, and for a while after it returns.
            Assert.Throws<DalReaperActionDeferredException>(() => provider.Execute("Reap", CdsTxOptions.OkForReaperDeferral, _ => { }));
            // After the all-clear the reaper action is still deferred, now with a message saying
            // how long it must wait.
            allClear.Raise();
            var deferred = Assert.Throws<DalReaperActionDeferredException>(() => provider.Execute("Reap", CdsTxOptions.OkForReaperDeferral, _ => { }));
            Assert.StartsWith("Deferred until after", deferred.Message);

            // ForceDatabaseFailure is process-wide, so finally clears it to keep other tests
            // working.
            DalRuntime.ForceDatabaseFailure = true;
            try
            {
                // With the failure forced, an ordinary call throws DalConnectionFailedException.
                Assert.Throws<DalConnectionFailedException>(() => provider.Execute("Work", _ => { }));
            }
            finally
            {
                DalRuntime.ForceDatabaseFailure = false;
            }

            // A failure seen from OK passes through PendingFailure first.
            Assert.Equal(new[] { DalConnectivity.OK, DalConnectivity.PendingFailure, DalConnectivity.Failed }, changes);
            Assert.Equal(DalConnectivity.Failed, provider.Connectivity);
        }

        [Fact]
        public void DalContext_suspends_and_resumes_database_access()
        {
            using var context = new DalContext(null);

            // Suspending twice is allowed: the second call leaves the state Suspended with result
            // OK.
            context.SuspendDBAccess(TimeSpan.FromSeconds(5));
            Assert.Equal((DalSuspendState.Suspended, DalSuspendResult.OK), context.SuspendState);
            context.SuspendDBAccess(TimeSpan.FromSeconds(5));
            Assert.Equal((DalSuspendState.Suspended, DalSuspendResult.OK), context.SuspendState);

            context.ResumeDBAccess();
            Assert.Equal((DalSuspendState.Running, DalSuspendResult.OK), context.SuspendState);
        }

        [Fact]
        public void DalContext_suspend_times_out_while_an_access_is_active()
        {
            using var context = new DalContext(null);
            using var held = new ManualResetEventSlim();
            using var release = new ManualResetEventSlim();
            // The holder thread keeps an external access open until release is set, so the suspend
            // has an active access to wait for.
            var holder = new Thread(() =>
            {
                using (context.ExternalDBAccess())
                {
                    held.Set();
                    release.Wait();
                }
            });
            holder.Start();
            // Waiting on held ensures the access is open before the suspend is tried.
            held.Wait();

            // While the access stays open past 50 ms, the suspend throws and leaves the state
            // Running with result TimedOut.
            Assert.Throws<DalSuspendDBTimeoutException>(() => context.SuspendDBAccess(TimeSpan.FromMilliseconds(50)));
            Assert.Equal((DalSuspendState.Running, DalSuspendResult.TimedOut), context.SuspendState);

            release.Set();
            holder.Join();
            // Once the holder has left its access, the same call succeeds.
            context.SuspendDBAccess(TimeSpan.FromSeconds(5));
            Assert.Equal(DalSuspendState.Suspended, context.SuspendState.state);
        }

        [Fact]
        public void Schema_probe_reports_dal_failures_as_service_status()
        {
            // ExceptionToServiceStatus is private and static, so it is invoked through reflection
            // with a null target.
            var toStatus = typeof(Obrotro.Fma.Sdk.Dal.Probe.SchemaProbeDal).GetMethod("ExceptionToServiceStatus", BindingFlags.NonPublic | BindingFlags.Static);
            var data = new Dictionary<string, string>();
            using var context = new DalContext(null);
            using var provider = Provider(context);
            DalRuntime.ForceDatabaseFailure = true;
            // Record.Exception keeps the thrown exception for the mapping below, and the forced
            // failure is switched off right after.
            var failure = Record.Exception(() => provider.Execute("Probe", _ => { }));
            DalRuntime.ForceDatabaseFailure = false;

            // A connection failure maps to E_DB_CONN_FAILED, and the normalized connection string
            // is written into the data dictionary.
            Assert.Equal(Obrotro.Fma.Sdk.Utilities.Service.ServiceStatus.E_DB_CONN_FAILED, toStatus.Invoke(null, new object[] { data, failure }));
            Assert.Equal("Data Source=127.0.0.1;Initial Catalog=SiteDb;Application Name=Obrotro:Tests", data["ConnectionString"]);
            // An exception the mapping does not recognize gives E_FAIL.
            Assert.Equal(Obrotro.Fma.Sdk.Utilities.Service.ServiceStatus.E_FAIL,
                toStatus.Invoke(null, new object[] { data, new InvalidOperationException() }));
        }
    }
}
