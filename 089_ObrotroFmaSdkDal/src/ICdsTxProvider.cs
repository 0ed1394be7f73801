using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Obrotro.Fma.Sdk.Dal
{
    /// <summary>
    /// This is the main FMA Database Access Layer (DAL) transaction provider interface. It defines an abstract
    /// connection to a given database that supports general SQL (MSSQL in this implementation) functionality,
    /// for the purposes of standard CRUD operations.
    /// </summary>
    public interface ICdsTxProvider : IDisposable
    {
        /// <summary>
        /// Prefix of the names of the stored procedures that the DAL calls.
        /// </summary>
        string StoredProcedureNamePrefix { get; }

        /// <summary>
        /// Name of the schema in which the stored procedures that the DAL calls are defined.
        /// </summary>
        string SchemaName { get; }

        /// <summary>
        /// Gets the format for stored procedure parameter keys.
        /// </summary>
        string ParameterFormat { get; }

        /// <summary>
        /// Returns the database this transaction provider is operating on
        /// </summary>
        /// 
        DalDatabase Database { get; }

        /// <summary>
        /// Returns the DBServer connectivity status currently perceived by the DAL.
        /// </summary>
        DalConnectivity Connectivity { get; }

        /// <summary>
        /// Returns the length of time since the DAL entered any PendingFailure state.
        /// </summary>
        /// <returns>If currently in a failed state, returns the length of time in that state - otherwise returns null</returns>
        /// 
        TimeSpan? TimeInPendingFailure { get; }

        /// <summary>
        /// Event callback that occurs upon a change to internal connectivity status.
        /// </summary>
        event EventHandler<DalConnectivityEventArgs> OnConnectivityChange;

        /// <summary>
        /// Exposes an interface to the global All Clear signal. Default to null. Not intended for use by DAL Users.
        /// </summary>
        IConnectivityAllClear ExternalAllClear { get; set; }

        /// <summary>
        /// Executes the supplied action within a transaction whose operations may be retried in the event of a failure
        /// </summary>
        /// <param name="txName">The name of the transaction to appear on tracing</param>
        /// <param name="txAction">The action containing database operations to execute within a transaction</param>
        void Execute(string txName, CdsTxAction txAction);

        /// <summary>
        /// Executes the supplied tx action within a transaction that uses the specified tx options.
        /// </summary>
        /// <param name="txName">Name to be used when tracing database operations</param>
        /// <param name="txOptions">Transaction options used by all database operations performed by the specified TxAction</param>
        /// <param name="txAction">Action containing database operations to execute within a transaction</param>
        /// <param name="cancellationToken">Requests cancelation of an ongoing operation. Only use when running operations in the context of ASP.NET Request. Never to be used in a background thread.</param>
        void Execute(string txName, CdsTxOptions txOptions, CdsTxAction txAction, CancellationToken cancellationToken = default);

        /// <summary>Runs an async transaction body with the same retry rules as Execute.</summary>
        Task ExecuteAsync(string txName, CdsTxActionAsync txAction, CancellationToken cancellationToken = default);

        Task ExecuteAsync(string txName, CdsTxOptions txOptions, CdsTxActionAsync txAction, CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes a TVP and converts it to Sql Parameter
        /// </summary>
        /// <param name="values">IEnumerable of Strings to be converted to SqlParameter</param>
        /// <param name="elementType">DbType that specifies the Sql type to be used for the elements of 'Values'</param>
        /// <returns>a SqlParameter TVP </returns>
        DbParameter MakeTableInParam<T>(IEnumerable<T> values, DbType? elementType);

        /// <summary>
        /// Takes a native DataTable and returns a SqlParameter that serializes it as a TVP of a given SQL type.
        /// </summary>
        /// <param name="values">Table of values to serialize in TVP format</param>
        /// <param name="tvpType">Name of the SQL User-Defined TableType that defines the TVP schema and structure.</param>
        /// <returns>Sql Parameter reprenting a TVP of given type</returns>
        DbParameter MakeTableInParam(DataTable values, string tvpType);

		/// <summary>
		/// Based on the supplied exception attempts to assign an error class in order to make it
		/// easier to handle and or diagnose errors
		/// </summary>
		/// <param name="ex">The exception to map to a database error category</param>
		/// <returns>The corresponding database error category</returns>
		DBErrorType GetExceptionCategory(Exception ex);
        /// <summary>
        /// The returned connection is built from the options passed in, so each call can differ
        /// from ConnectionString alone. Since DbConnection is IDisposable, whoever calls this owns
        /// the result and must dispose it.
        /// </summary>
        DbConnection CreateConnection(CdsTxOptions txOptions);

        /// <summary>
        /// The database connection string used by this transaction provider
        /// </summary>
        string ConnectionString { get; }

        /// <summary>
        /// Determine whether or not the given SQL exception is generated when command execution timeout occurs.
        /// This attempts to detect command timeout incident which can be generated either by SqlClient or SQL server.
        /// </summary>
        /// <param name="ex">The exception to map to a database error category</param>
        /// <param name="dbCmd">Database command that experienced exception</param>
        /// <param name="executionTimeMs">command execution time</param>
        bool IsCommandExecutionTimeout(Exception ex, DbCommand dbCmd, long executionTimeMs);
    }

    /// <summary>
    /// Provides classes the capability to express database access patterns dependant upon service-local logical predicates.
    /// </summary>
    public interface IConnectivityAllClear
    {
        /// <summary>
        /// Event that occurs when the service-level 'all clear' logical predicate is TRUE.
        /// </summary>
        event EventHandler<EventArgs> OnConnectivityAllClear;
    }
}
