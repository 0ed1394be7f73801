using System;
using System.Data;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Data.Common;
using System.Collections.Generic;
using System.Collections;
using Obrotro.Xaxd.DistributedTracing;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Obrotro.Fma.Sdk.Dal
{
    ///
    /// Represents an open database connection to a Obrotro DAL-provided database with capabilities
    /// to create and issue ADO.NET commands (including commands to invoke stored procedures),
    /// manage transactions, and cope with transient database errors by retrying database operations
    /// as needed.
    ///
    /// Although a CdsTx is thread-safe thanks to its use of an underlying database connection
    /// with Multiple Active Result Sets (MARS), a CdsTx should almost always be used only
    /// on the thread on which it was created. Such usage performs better than concurrent
    /// usage of the underlying database connection by multiple threads through multiple CdsTx
    /// instances. A CdsTx instance should be disposed once it is no longer needed.
    ///
    public sealed class CdsTx : IDisposable
    {
        private static readonly ObrotroActivitySource CdsTxActivitySource = new ObrotroActivitySource(typeof(CdsTx));
        private readonly ICdsTxProvider _txProvider;    // database access provider
        private readonly string _txName;                // for diagnostic purposes only
        private readonly CdsTxOptions _txOptions;       // chosen transaction options

        // DAL context for the calling thread (ambient context technique is used to avoid passing this around as an argument)
        private readonly DalContext _dalContext;
        private readonly string _spNamePrefix;          // SP name prefix provided by the database provider
        private readonly string _paramFormat;           // SQL parameter name format string provided by the database provider
        private readonly IFmaLog _log;                  // authorized logging
        private readonly IFmaLog _splunkLog;            // destination for DAL logging to FMA/Splunk

        private DbConnection _dbConn;                   // database connection
        private DbTransaction _dbTx;                    // transaction
        private Activity _cdsTxActivity;                // activity to record runtime of the transaction with its inner SQL statements
        private bool _inDbAccess = false;               // whether we are under BeginDBAccess/EndDBAccess guard

        /// Retrieves the connection string to the underlying database.
        public string ConnectionString { get { return _txProvider.ConnectionString; } }

        /// Data source of the underlying open database connection; or null if there is none.
        public string DataSource
        {
            get { return _dbConn != null ? _dbConn.DataSource : null; }
        }

        #region Construction

        /// Constructs and initializes a new transaction for the current thread.
        internal CdsTx(string txName, CdsTxOptions txOptions, ICdsTxProvider txProvider,
                       DalContext dalContext, IFmaLog log, IFmaLog splunkLog)
        {
            _txName = txName;
            _txOptions = txOptions;
            _txProvider = txProvider;
            _dalContext = dalContext;
            _log = log;
            _splunkLog = splunkLog;
            _spNamePrefix = txProvider.StoredProcedureNamePrefix;
            _paramFormat = txProvider.ParameterFormat;
            _cdsTxActivity = CdsTxActivitySource.StartActivity(_txName, ActivityKind.Client);
            if (_cdsTxActivity != null && _cdsTxActivity.IsAllDataRequested)
            {
                _cdsTxActivity
                    .SetTag("db.system", "mssql")
                    .SetTag("db.connection_string", SqlUtils.ConnectionStringForTracing(txProvider.ConnectionString));
            }
        }

        #endregion Construction

        #region Query interface

        /// Reports whether the specified option has been set for the current transaction.
        /// It may be used to determine the attributes of the current transaction.
        public bool IsSet(CdsTxOptions txOption)
        {
            return ((_txOptions & txOption) == txOption);
        }

        /// Creates a database stored procedure call. Caller may set parameters
        /// and execute the stored procedure after it has returned; the SP call
        /// is associated with the receiving transaction.
        public DbCommand GetStoredProcedure(string spName)
        {
            GetDBConnection();
            DbCommand cmd = _dbConn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = _spNamePrefix + spName;
            cmd.Transaction = _dbTx; // the transaction will be null in the no-transaction case
            return cmd;
        }

        /// 
        /// Creates a database command to run the specified text query as Transact-SQL statement.
        /// Caller may set parameters and execute the command after it has returned; the database
        /// command is associated with the receiving transaction.
        /// 
        /// 
        /// Whenever possible, prefer use of the more explicit 
        /// implementation to create a database command from a stored procedure call does not
        /// provide many additional benefits, though, and should be avoided unless using it can
        /// provide strong sense of intent.
        /// 
        public DbCommand GetSqlCommand(string query, int? commandTimeout = null)
        {
            // A null timeout compares false here, so only an explicit value of zero or less is
            // rejected; null keeps the provider's default command timeout.
            if (commandTimeout < 1)
                throw new ArgumentOutOfRangeException(nameof(commandTimeout), $"GetSqlCommand: Invalid command timeout: {commandTimeout}");

            GetDBConnection();

            DbCommand cmd = _dbConn.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = query;
            cmd.Transaction = _dbTx; // the transaction will be null in the no-transaction case

            if (commandTimeout != null) //Attempt seting the command timeout
            {
                cmd.CommandTimeout = commandTimeout.Value;
            }

            return cmd;
        }

        /// 
        /// Opens a connection to the database and, as requested by SP call options, begins
        /// a transaction.
        /// 
        /// Works well even when the connection is already open.
        /// 
        private void GetDBConnection()
        {
            // The connection, and with it the transaction, is created at most once per instance;
            // later calls reuse it, so every command from this instance shares one transaction.
            if (_dbConn != null)
            {
                return;
            }
            // The DAL context is entered before the connection is created, so a failure in
            // CreateConnection still leaves _inDbAccess set and Dispose will end the access.
            BeginDBAccess();
            _dbConn = _txProvider.CreateConnection(_txOptions);
            // With NoTransaction, _dbTx stays null; commands then run with a null Transaction, and
            // Commit and Rollback return without doing anything.
            if (!IsSet(CdsTxOptions.NoTransaction))
            {
                _dbTx = _dbConn.BeginTransaction();
            }
        }

        #endregion  // Query interface

        #region Command execution

        /// Executes the specified database command (typically, a stored procedure),
        /// which does not return a value.
        public void ExecuteRetVoid(DbCommand sp)
        {
            // The _dbTx == null argument tells PerfMon whether the call runs outside a
            // transaction.
            PerfMon.TimeAction(_txName, () => sp.ExecuteNonQuery(), _dbTx == null, _log, _splunkLog);
        }

        /// 
        /// Executes the specified database command (typically, a stored procedure),
        /// which returns an integer value returned by the invoked stored procedure
        /// as its return value.
        /// 
        public int ExecuteRetInt(DbCommand sp)
        {
            // The return value parameter must be added before execution so the provider fills it
            // in; it is read only after ExecuteNonQuery has completed.
            var p = AddReturnValueParam(sp);
            PerfMon.TimeAction(_txName, () => sp.ExecuteNonQuery(), _dbTx == null, _log, _splunkLog);
            // The unboxing cast assumes the procedure set an integer return value; a DBNull value
            // would throw InvalidCastException.
            return (int)p.Value;
        }

        /// Executes the specified database command (typically, a stored procedure), 
        /// which takes a boolean return value by convention, 1 = true, 0 = false.
        public bool ExecuteRetBool(DbCommand sp)
        {
            // Any nonzero return value counts as true, not only 1.
            return ExecuteRetInt(sp) != 0;
        }

        /// 
        /// Executes the specified database command (typically, a stored procedure), 
        /// returning a data reader.
        /// 
        public DbDataReader ExecuteQuery(DbCommand sp, CommandBehavior cb, bool isSdkGet = false, bool throwIfMultipleResults = false)
        {
            var reader = PerfMon.TimeAction(_txProvider, sp, _txName, isSdkGet, () => sp.ExecuteReader(cb), _dbTx == null, _log, _splunkLog);
            if (!throwIfMultipleResults)
                return reader;
            // The first result set is read in full; DataTable.Load leaves the reader open only
            // when another result set follows it.
            var table = new DataTable();
            using (reader)
            {
                table.Load(reader);
                if (!reader.IsClosed)
                    throw new DalDataStoreException("ExecuteQuery: the query returned more than one result set");
            }
            return table.CreateDataReader();
        }

        /// 
        /// Executes the specified database command (typically, a stored procedure),
        /// returning a data reader along with a return value parameter.
        /// 
        public DbDataReader ExecuteQuery(DbCommand sp, CommandBehavior cb, out DbParameter retValue)
        {
            // The return value is only populated once the reader is closed, so callers should read
            // retValue after they finish with the reader.
            retValue = AddReturnValueParam(sp);
            return PerfMon.TimeAction(_txProvider, sp, _txName, false, () => sp.ExecuteReader(cb), _dbTx == null, _log, _splunkLog);
        }

        // The async forms run the command on the calling thread, as the connection of this
        // transaction is opened synchronously too, and keep the timing and error mapping above.
        public Task<DbDataReader> ExecuteQueryAsync(DbCommand sp, CommandBehavior cb, bool isSdkGet = false, bool throwIfMultipleResults = false)
        {
            return Task.FromResult(ExecuteQuery(sp, cb, isSdkGet, throwIfMultipleResults));
        }

        public Task<int> ExecuteRetIntAsync(DbCommand sp)
        {
            return Task.FromResult(ExecuteRetInt(sp));
        }

        public Task ExecuteRetVoidAsync(DbCommand sp)
        {
            ExecuteRetVoid(sp);
            return Task.CompletedTask;
        }

        /// Executes the specified database command and returns an integer value.
        public int ExecuteScalarInt(DbCommand cmd, bool isSdkGet = false)
        {
            // The cast throws if the first column is not an int, and throws NullReferenceException
            // when the result set is empty, because ExecuteScalar then returns null.
            return PerfMon.TimeAction(_txProvider, cmd, _txName, isSdkGet, () => (int)cmd.ExecuteScalar(), _dbTx == null, _log, _splunkLog);
        }
        #endregion // Command execution

        #region Transactions

        /// 
        /// Commits the transaction, if there is a transaction associated with the current
        /// thread and unless the no-commit policy has been configured.
        /// This call is ignored, if there is no transaction.
        /// After the call, the transaction is discarded.
        /// 
        public void Commit()
        {
            if (_dbTx == null)
            {
                return;
            }
            // Commit SQL Server transaction, unless the no-commit policy is in effect.
            if (!DalRuntime.NoCommit)
            {
                // The transaction is disposed and cleared only after a successful commit; if
                // Commit throws, _dbTx remains so that Rollback or Dispose can still release it.
                PerfMon.TimeAction(_txName, _dbTx.Commit, _log, _splunkLog);
                Discard(_dbTx);
                _dbTx = null;
            }
            else
            {
                // Under NoCommit, work is always rolled back, so callers can't tell from Commit
                // alone whether changes were persisted.
                _log!.TraceMsg("Warning: Rollback transaction {0} (policy is NoCommit)", _txName);
                Rollback();
            }
        }

        /// 
        /// Rolls back the current transaction, if there is one for the current thread.
        /// This call is ignored, if there is no transaction.
        /// After the call, the active transaction (if any) is discarded.
        /// 
        public void Rollback()
        {
            if (_dbTx == null)
            {
                return;
            }
            try
            {
                // Rollback failures are logged rather than rethrown, so a rollback during error
                // handling can't mask the original exception.
                PerfMon.TimeAction(_txName, _dbTx.Rollback, _log, _splunkLog);
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                _log!.TraceErr("ERROR: Transaction {0} rollback failed: {1}", _txName, ex);
            }
            finally
            {
                // The finally block clears the transaction even when the rollback fails, so a
                // second Rollback or Commit becomes a no-op.
                Discard(_dbTx);
                _dbTx = null;
            }
        }

        #endregion  // Transactions

        #region IDisposable

        private void BeginDBAccess()
        {
            // This instance assumes responsibility for the thread-local DAL context
            _dalContext.BeginDBAccess();
            _inDbAccess = true;
        }

        private void EndDBAccess()
        {
            // The guard makes EndDBAccess idempotent and skips it when no connection was ever
            // opened, keeping the DalContext begin/end calls balanced.
            if (_inDbAccess)
            {
                _dalContext.EndDBAccess();
                _inDbAccess = false;
            }
        }

        #region Disposing

        /// 
        /// Disposes the current connection to the database, if there is one,
        /// along with the current transaction, as needed.
        /// 
        /// Disposing resources acquired for this instance is considered good
        /// practice, because CdsTx instances can get large under relaxed GC pressure
        /// conditions. Ultimately, the call also ends any active database
        /// operation in the DalContext environment.
        /// 
        public void Dispose()
        {
            // The transaction is disposed before the connection it belongs to, and the activity is
            // ended after both, so its duration covers the whole database work.
            Discard(_dbTx);
            _dbTx = null;
            Discard(_dbConn);
            _dbConn = null;
            Discard(_cdsTxActivity);
            _cdsTxActivity= null;
            // The DAL context is released last, after all database resources have been let go.
            EndDBAccess();
        }

        /// Disposes the specified disposable object, if any; ignores ThreadAbortException;
        /// any other exceptions are ignored and logged.
        private void Discard(IDisposable o)
        {
            try
            {
                // Null is accepted, so Dispose can run safely on a partially initialized instance
                // or be called twice.
                if (o != null)
                {
                    o.Dispose();
                }
            }
            catch (ThreadAbortException)
            {
                // This exception cannot be caught except within a catch block associated
                // with a finally block, in which case the exception is re-thrown.
                // When that happens, the CLR will make the thread leave the finally clause
                // and come back to trigger the exception action.
            }
            catch (Exception ex)
            {
                _log!.TraceErr("ERROR: {0}: Disposing '{1}' failed: {2}", _txName, o, ex);
            }
        }

        #endregion  // Disposing

        #endregion  // IDisposable

        #region Stored procedure parameters

        /// Adds the specified byte parameter to the given database command.
        public DbParameter AddInParam(DbCommand cmd, string paramName, byte val)
        {
            return AddInParam(cmd, paramName, DbType.Byte, val);
        }

        /// Adds the specified byte parameter to the given database command.
        public DbParameter AddInParam(DbCommand cmd, string paramName, byte? val)
        {
            return AddInParam(cmd, paramName, DbType.Byte, val != null ? (object)val.Value : DBNull.Value);
        }
        /// Adds the specified short parameter to the given database command.
        public DbParameter AddInParam(DbCommand cmd, string paramName, short val)
        {
            return AddInParam(cmd, paramName, DbType.Int16, val);
        }

        /// Adds the specified short parameter to the given database command.
        public DbParameter AddInParam(DbCommand cmd, string paramName, short? val)
        {
            return AddInParam(cmd, paramName, DbType.Int16, val != null ? (object)val.Value : DBNull.Value);
        }

        /// Adds the specified int parameter to the given database command.
        public DbParameter AddInParam(DbCommand cmd, string paramName, int val)
        {
            return AddInParam(cmd, paramName, DbType.Int32, val);
        }

        /// Adds the specified int parameter to the given database command.
        public DbParameter AddInParam(DbCommand cmd, string paramName, int? val)
        {
            return AddInParam(cmd, paramName, DbType.Int32, val != null ? (object)val.Value : DBNull.Value);
        }

        /// Adds the specified long parameter to the given database command.
        public DbParameter AddInParam(DbCommand cmd, string paramName, long val)
        {
            return AddInParam(cmd, paramName, DbType.Int64, val);
        }

        /// Adds the specified long parameter to the given database command.
        public DbParameter AddInParam(DbCommand cmd, string paramName, long? val)
        {
            return AddInParam(cmd, paramName, DbType.Int64, val != null ? (object)val.Value : DBNull.Value);
        }

        /// Adds the specified bool parameter to the given database command.
        public DbParameter AddInParam(DbCommand cmd, string paramName, bool val)
        {
            return AddInParam(cmd, paramName, DbType.Boolean, val);
        }

        /// Adds the specified bool parameter to the given database command.
        public DbParameter AddInParam(DbCommand cmd, string paramName, bool? val)
        {
            return AddInParam(cmd, paramName, DbType.Boolean, val != null ? (object)val.Value : DBNull.Value);
        }

        /// Adds the specified Guid (UniqueIdentifier equivalent) parameter to the given database command.
        public DbParameter AddInParam(DbCommand cmd, string paramName, Guid val)
        {
            return AddInParam(cmd, paramName, DbType.Guid, val);
        }

        /// Adds the specified Guid? (UniqueIdentifier equivalent) parameter to the given database command.
        public DbParameter AddInParam(DbCommand cmd, string paramName, Guid? val)
        {
            return AddInParam(cmd, paramName, DbType.Guid, val != null ? (object)val.Value : DBNull.Value);
        }

        /// Adds the specified string parameter to the given database command.
        public DbParameter AddInParam(DbCommand cmd, string paramName, string val)
        {
            return AddInParam(cmd, paramName, DbType.String, val);
        }

        /// Adds the specified DateTime? parameter to the given database command.
        public DbParameter AddInParam(DbCommand cmd, string paramName, DateTime? val)
        {
            // The value is sent as DbType.DateTime rather than DateTime2, so its range and
            // precision follow the DateTime type of the provider.
            object o = (val == null) ? DBNull.Value : (object)((DateTime)val);
            return AddInParam(cmd, paramName, DbType.DateTime, o);
        }

        /// Adds the specified double parameter to the given database command.
        public DbParameter AddInParam(DbCommand cmd, string name, double val)
        {
            return AddInParam(cmd, name, DbType.Double, val);
        }

        /// Adds the specified double? parameter to the given database command.
        public DbParameter AddInParam(DbCommand cmd, string name, double? val)
        {
            return AddInParam(cmd, name, DbType.Double, val != null ? (object)val.Value : DBNull.Value);
        }

        /// Adds the specified byte array parameter to the given database command.
        public DbParameter AddInParam(DbCommand cmd, string paramName, byte[] val)
        {
            // A null array becomes a typed DBNull binary parameter; otherwise Size is set to the
            // array length, e.g. a 16-byte array gives Size 16.
            if (val == null)
            {
                return AddNullInParam(cmd, paramName, DbType.Binary);
            }
            else
            {
                return AddInParam(cmd, paramName, DbType.Binary, val.Length, val);
            }
        }

        /// Adds the specified parameter to the given database command.
        public DbParameter AddInParam(DbCommand cmd, string paramName, DbType dbType, object val)
        {
            DbParameter p = cmd.CreateParameter();
            // Names are passed bare and formatted with the provider's parameter format, so callers
            // must not add a prefix themselves.
            p.ParameterName = Util.Format(_paramFormat, paramName);
            p.Direction = ParameterDirection.Input;
            p.DbType = dbType;
            // A null value is mapped to DBNull, because a parameter with a null Value is treated
            // by ADO.NET as not supplied.
            p.Value = (val == null) ? DBNull.Value : val;
            cmd.Parameters.Add(p);
            return p;
        }

        /// <summary>
        /// Builds &lt;Items&gt;&lt;I&gt;v1&lt;/I&gt;&lt;I&gt;v2&lt;/I&gt;&lt;/Items&gt;; a null or
        /// empty sequence yields an empty &lt;Items&gt;&lt;/Items&gt; element. Items are formatted
        /// with the invariant culture and are XML-escaped.
        /// </summary>
        public DbParameter AddXmlInParam(DbCommand cmd, string paramName, IEnumerable items)
        {
            var x = new StringBuilder();
            x.Append("<Items>");
            if (items != null)
            {
                foreach (object item in items)
                {
                    string val = System.Security.SecurityElement.Escape(Convert.ToString(item, CultureInfo.InvariantCulture));
                    x.Append("<I>");
                    x.Append(val);
                    x.Append("</I>");
                }
            }
            x.Append("</Items>");
            return AddInParam(cmd, paramName, DbType.Xml, x.ToString());
        }

        /// Adds a typed table stored procedure parameter to the given database command.
        /// Such tables must be defined with the Microsoft SQL Server User Defined Table Type
        /// mechanics (i.e.: using the _TABLE_TYPE construct). Each row of the typed table
        /// will consist of a single column (with column name from ColumnNames constant).
        public DbParameter AddTableInParam<T>(DbCommand cmd, string paramName, DbType? elementType,
            IEnumerable<T> values)
        {
            // The provider may return null, in which case nothing is added to the command and null
            // is returned to the caller.
            DbParameter p = _txProvider.MakeTableInParam<T>(values, elementType);
            if (p != null)
            {
                p.ParameterName = Util.Format(_paramFormat, paramName);
                p.Direction = ParameterDirection.Input;
                cmd.Parameters.Add(p);
            }
            return p;
        }

        /// <summary>
        /// DataTable overload: the table type name is passed explicitly instead of being inferred
        /// from the element type.
        /// </summary>
        public DbParameter AddTableInParam(DbCommand cmd, string paramName, string tvpType, DataTable values)
        {
            DbParameter p = _txProvider.MakeTableInParam(values, tvpType);
            if (p != null)
            {
                p.ParameterName = Util.Format(_paramFormat, paramName);
                p.Direction = ParameterDirection.Input;
                cmd.Parameters.Add(p);
            }
            return p;
        }

        /// Adds the specified null parameter of the specified (server) type to the given database command.
        public DbParameter AddNullInParam(DbCommand cmd, string paramName, DbType dbType)
        {
            return AddInParam(cmd, paramName, dbType, DBNull.Value);
        }

        /// Adds an output parameter of the specified type to the given database command.
        public DbParameter AddOutParam(DbCommand cmd, string paramName, DbType dbType)
        {
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = Util.Format(_paramFormat, paramName);
            p.Direction = ParameterDirection.Output;
            p.DbType = dbType;
            cmd.Parameters.Add(p);
            return p;
        }

        /// Adds an output parameter of the specified type and size to the given database command.
        public DbParameter AddOutParam(DbCommand cmd, string paramName, DbType dbType, int size)
        {
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = Util.Format(_paramFormat, paramName);
            p.Direction = ParameterDirection.Output;
            p.DbType = dbType;
            p.Size = size;
            cmd.Parameters.Add(p);
            return p;
        }

        /// Adds the specified parameter to the given database command.
        public DbParameter AddInParam(DbCommand cmd, string paramName, DbType dbType, int size, object val)
        {
            // Unlike the four-argument overload, Direction is left at its default and a null val
            // is not converted to DBNull.
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = Util.Format(_paramFormat, paramName);
            p.DbType = dbType;
            p.Size = size;
            p.Value = val;
            cmd.Parameters.Add(p);
            return p;
        }

        /// Adds the specified parameter to the given database command.
        public DbParameter AddInParam(DbCommand cmd, IDataParameter p)
        {
            // An XML parameter whose value is not already a string is assumed to be an enumerable
            // and is serialized with AddXmlInParam; a non-enumerable value fails the cast.
            if ((p.DbType == DbType.Xml) && (!(p.Value is string)))
            {
                return AddXmlInParam(cmd, p.ParameterName, (IEnumerable)(p.Value));
            }
            else if ((p.DbType == DbType.Binary) && (p.Value is byte[]))
            {
                return AddInParam(cmd, p.ParameterName, (byte[])(p.Value));
            }
            else
            {
                return AddInParam(cmd, p.ParameterName, p.DbType, p.Value);
            }
        }

        /// Adds the specified parameter to the given database command.
        public void AddInParams(DbCommand cmd, IEnumerable<IDataParameter> parameters)
        {
            foreach (IDataParameter p in parameters)
            {
                AddInParam(cmd, p);
            }
        }

        /// Adds a return value parameter to the given database command.
        /// Internal - only used by the methods that return the stored procedure's return value.
        private DbParameter AddReturnValueParam(DbCommand cmd)
        {
            DbParameter p = cmd.CreateParameter();
            // The RETURN_VALUE name goes through the same format as every other parameter, keeping
            // it consistent with the provider's naming.
            p.ParameterName = Util.Format(_paramFormat, "RETURN_VALUE");
            p.Direction = ParameterDirection.ReturnValue;
            p.DbType = DbType.Int32;
            cmd.Parameters.Add(p);
            return p;
        }
        #endregion  // Stored procedure parameters

    }
}
