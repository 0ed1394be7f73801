/*
 * Deletes logged operations straight from the logging database by calling a stored procedure. The
 * call runs inside a transaction and is retried on failure. Each attempt gets a fresh connection,
 * transaction and command, and only commits if the procedure returns normally. Every step is
 * traced, and passwords are masked before the connection string is written to the trace.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities;
using System.Threading;
using StaticLogHelper = Obrotro.Fma.Sdk.Utilities.Logging.StaticLogHelper<Obrotro.Fma.Sdk.Utilities.StaticFmaLogBuilder>;

namespace Obrotro.ConfigurationLogging.Sdk
{
    internal static class LocalDatabaseOperations
    {
        /// <summary>
        /// SqlException.Number value treated as fatal: retrying cannot change a rejected login.
        /// </summary>
        public const int FailedLogin = 18456;
        /// <summary>
        /// With 5 tries and a 1-second pause after each failure, a persistent non-login error costs
        /// about five seconds before it is rethrown.
        /// </summary>
        private const int TryCount = 5;
        private const int RetryDelaySeconds = 1;

        /// <summary>
        /// Performs the delete logging
        /// </summary>
        /// <param name="databaseConnection">Database connection string to use</param>
        /// <param name="sqlCredentials">Authentication credentials to use for database connection</param>
        /// <param name="startRange">Optional - Start time UTC of the deletion range</param>
        /// <param name="endRange">Optional - End time UTC of the deletion range</param>
        /// <param name="deleteIncomplete">True to delete all operations that are incomplete in addition to the specified range</param>
        /// <param name="deletionLogUid">Optional - The uid to generate for the deletion log entry</param>
        public static void DeleteOperations(string databaseConnection, SqlCredential sqlCredentials, DateTime? startRange, DateTime? endRange, bool deleteIncomplete, Guid? deletionLogUid)
        {
            StaticLogHelper.TraceMsg("Performing delete operation...");
            // Logged only in masked form so the password never reaches the trace.
            StaticLogHelper.TraceMsg("Connection: {0}", RedactConnectionString(databaseConnection));
            StaticLogHelper.TraceMsg("Start Range: {0}", startRange.HasValue ? startRange.ToString() : "NOT SET");
            StaticLogHelper.TraceMsg("End Range: {0}", endRange.HasValue ? endRange.ToString() : "NOT SET");
            StaticLogHelper.TraceMsg("Delete Incomplete: {0}", deleteIncomplete);
            int attemptCount = 1;
            // The lambda may run up to TryCount times, each time on a new command, so parameters
            // are added afresh each time.
            ExecuteAndRetryCommandInTransaction(databaseConnection, sqlCredentials, cmd =>
            {
                StaticLogHelper.TraceMsg("Calling Stored Procedure (Attempt: {0})", attemptCount);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "ConfigLoggingSchema.DeleteOperations";                
                // Null ranges are sent as DBNull so the procedure receives SQL NULL for an unset
                // bound.
                cmd.Parameters.Add(new SqlParameter("@StartTimeRange", startRange ?? (object)DBNull.Value));
                cmd.Parameters.Add(new SqlParameter("@EndTimeRange", endRange ?? (object)DBNull.Value));
                cmd.Parameters.Add(new SqlParameter("@IncludeIncomplete",deleteIncomplete));
                cmd.Parameters.Add(new SqlParameter("@DeletionLogUid", deletionLogUid ?? (object)DBNull.Value));

                // The affected-row count is only traced, not checked or returned.
                int result = cmd.ExecuteNonQuery();
                StaticLogHelper.TraceMsg("ExecuteNonQuery result: {0}", result);
            });
        }

        /// <summary>
        /// Parses the string, replaces a non-empty password with asterisks and rebuilds it, so key
        /// order and spelling may differ from the input.
        /// </summary>
        private static string RedactConnectionString(string databaseConnection)
        {
            try
            {
                var builder = new SqlConnectionStringBuilder(databaseConnection);
                if (!string.IsNullOrEmpty(builder.Password))
                {
                    builder.Password = "*****";
                }
                return builder.ConnectionString;
            }
            catch (Exception)
            {
                // A string the builder cannot parse is never echoed, since it might still contain
                // a password.
                return "(unreadable)";
            }
        }

        /// <summary>
        /// Runs operation on a command bound to a new transaction, commits and returns on the first
        /// success. Otherwise it retries until TryCount is used up and then rethrows the last
        /// error.
        /// </summary>
        private static void ExecuteAndRetryCommandInTransaction(String databaseConnection, SqlCredential sqlCredentials, Action<SqlCommand> operation)
        {
            Exception lastException = null;
            for (int tryCount = 0; tryCount < TryCount; tryCount++)
            {
                try
                {
                    StaticLogHelper.TraceMsg("Database operation attempt: {0}", tryCount + 1);
                    // Disposing the connection and the uncommitted transaction on an exception
                    // rolls the attempt back, so a retry starts from unchanged data.
                    using (var cnn = new SqlConnection(databaseConnection, sqlCredentials))
                    {
                        StaticLogHelper.TraceMsg("Opening database connection");
                        cnn.Open();
                        using (SqlTransaction tran = cnn.BeginTransaction())
                        {
                            using (var cmd = cnn.CreateCommand())
                            {
                                cmd.Transaction = tran;
                                StaticLogHelper.TraceMsg("Executing database operation...");
                                operation(cmd);
                                StaticLogHelper.TraceMsg("Committing transaction...");
                                tran.Commit();
                                // Returning here skips the pause and the final rethrow.
                                return;
                            }
                        }
                    }
                }
                catch (SqlException sqlEx)
                {
                    StaticLogHelper.TraceMsg("Database operation error occurred");
                    StaticLogHelper.TraceMsg("SqlException number: {0}", sqlEx.Number);
                    StaticLogHelper.TraceMsg("SqlException state: {0}", sqlEx.State);
                    StaticLogHelper.TraceMsg("{0}", sqlEx.ToString());
                    //treat fatal error - can not log in using SQL credentials this exception time and again
                    if (sqlEx.Number == FailedLogin)
                    {
                        // A login failure is rethrown at once with its stack intact, so no retries
                        // and no pauses follow.
                        throw;
                    }

                    // Any other SQL error is kept and the loop tries again.
                    lastException = sqlEx;
                }
                catch (Exception ex)
                {
                    StaticLogHelper.TraceMsg("Database operation error occurred");
                    StaticLogHelper.TraceMsg("{0}", ex.ToString());
                    // Non-SQL errors, including ones thrown by operation itself, are retried the
                    // same way.
                    lastException = ex;
                }

                // Runs after every failed attempt, the last one included.
                Thread.Sleep(TimeSpan.FromSeconds(RetryDelaySeconds));
            }
            if(lastException != null)
            {
                // Every failed pass sets lastException, so after TryCount failures the last error
                // always reaches the caller.
                throw lastException;
            }
        }
    }
}
