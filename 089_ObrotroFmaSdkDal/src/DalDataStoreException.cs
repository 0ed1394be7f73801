using System;
using System.Data.SqlClient;
using Obrotro.Fma.Sdk.Dal;
using Obrotro.Fma.Sdk.Utilities;

namespace Obrotro.Fma.Sdk.Dal
{
    /// <summary>
    /// All otherwise unclassified execeptions from the SqlData Store interactions are reported as this exception
    /// </summary>
    public class DalDataStoreException : DalException
    {
        /// <summary>
        /// The SQL connection string, in the form used for tracing
        /// </summary>
        public string ConnectionString { get; }
        /// <summary>
        /// The text of the contained SQLException including any wrapped messages from stored procedures thrown as SQL Exceptions
        /// </summary>
        public string SqlErrorText
        {
            get
            {
                var sqlEx = InnerException as SqlException;
                // Returns empty rather than null, so the text can be concatenated without a null
                // check.
                if (sqlEx == null)
                {
                    return string.Empty;
                }
                if (!string.IsNullOrEmpty(sqlEx.Procedure))
                {
                    // Prefixing the procedure name shows which stored procedure raised the error,
                    // in the form "procedure: message".
                    return sqlEx.Procedure + ": " + sqlEx.Message;
                }
                return sqlEx.Message;
            }
        }
        /// <summary>
        /// The SQL native error number (e.g. for locks or access denied)
        /// </summary>
        public int SqlErrorNumber
        {
            get
            {
                var sqlEx = InnerException as SqlException;
                // Zero means the inner exception is not a SqlException, so callers cannot tell it
                // apart from a SQL error numbered zero. SqlException.Number reports the first
                // error in its collection.
                return sqlEx?.Number ?? 0;
            }
        }
        /// <summary>
        /// The data source of the transaction, for tracing purposes when a DB connection fails
        /// </summary>
        public string DataSource { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        public DalDataStoreException(string message) : base(message) { }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        public DalDataStoreException(string message, Exception ex) : base(message, ex) { }

        internal DalDataStoreException(string message, Exception ex, CdsTx tx) : base(message, ex)
        {
            // tx must not be null. Only this constructor sets ConnectionString and DataSource. The
            // public constructors leave both null.
            ConnectionString = SqlUtils.ConnectionStringForTracing(tx.ConnectionString);
            DataSource = tx.DataSource;
        }
    }
}
