using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.Fma.Sdk.Utilities.Logging;


namespace Obrotro.Fma.Sdk.Dal.Probe
{
    [GeneratedCode("FmaDalGeneratorSupport", "7.42.0.0")]
    public abstract class GeneratedSchemaProbeDal : BaseSchemaProbeDal
    {
        #region #### Result readers (implemented by derived class) ####

        protected abstract System.Version GetSchemaVersion_Reader(DbDataReader _query);
        protected abstract Task<System.Version> GetSchemaVersion_ReaderAsync(DbDataReader _query, CancellationToken cancellationToken = default);
        protected abstract System.Guid[] GetSchemaFeatureGuids_Reader(DbDataReader _query);
        protected abstract Task<System.Guid[]> GetSchemaFeatureGuids_ReaderAsync(DbDataReader _query, CancellationToken cancellationToken = default);
        protected abstract IList<UpdatePackageDetails> GetKnownSchemaUpdates_Reader(DbDataReader _query);
        protected abstract Task<IList<UpdatePackageDetails>> GetKnownSchemaUpdates_ReaderAsync(DbDataReader _query, CancellationToken cancellationToken = default);
        protected abstract bool GetReadCommittedSnapshot_Reader(DbDataReader _query);
        protected abstract Task<bool> GetReadCommittedSnapshot_ReaderAsync(DbDataReader _query, CancellationToken cancellationToken = default);

        #endregion  // #### Result readers (implemented by derived class) ####

        private protected GeneratedSchemaProbeDal(DalContext dalContext, DalConnection dalConnection, string spNamePrefix, IFmaLog log)
            : base(dalContext,dalConnection,spNamePrefix,log)
        {
        }


        #region #### SchemaProbeDal interface (synchronous) ####

        //------------------------------------------------------------------------------------------
        // GetSchemaVersion (Synchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns the current workgroup schema version.
        /// </summary>
        internal System.Version GetSchemaVersion()
        {
            System.Version _rv = default(System.Version);
            TraceEntryExit("DAL >>> GetSchemaVersion()");
            try
            {
                TxProvider.Execute("TX$GetSchemaVersion", CdsTxOptions.ReadOnly, _tx => { _rv = GetSchemaVersion_TX(_tx); });
            }
            catch (Exception ex)
            {
                TraceErr("DAL *** GetSchemaVersion(): FAILED: {0}", ex);
                _ProcessUnhandledException("GetSchemaVersion", ex);
                throw;
            }
            finally
            {
                TraceEntryExit("DAL <<< GetSchemaVersion(): returns {0}", _rv);
            }
            return _rv;
        }

        //------------------------------------------------------------------------------------------
        // GetSchemaFeatureGuids (Synchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns the list of GUIDs for the currently applied workgroup schema features.
        /// </summary>
        internal System.Guid[] GetSchemaFeatureGuids()
        {
            System.Guid[] _rv = default(System.Guid[]);
            TraceEntryExit("DAL >>> GetSchemaFeatureGuids()");
            try
            {
                TxProvider.Execute("TX$GetSchemaFeatureGuids", CdsTxOptions.ReadOnly, _tx => { _rv = GetSchemaFeatureGuids_TX(_tx); });
            }
            catch (Exception ex)
            {
                TraceErr("DAL *** GetSchemaFeatureGuids(): FAILED: {0}", ex);
                _ProcessUnhandledException("GetSchemaFeatureGuids", ex);
                throw;
            }
            finally
            {
                TraceEntryExit("DAL <<< GetSchemaFeatureGuids(): returns {0}", (_rv != null ) ? ("[" + _rv.Length + " items]") : "<null>");
            }
            return _rv;
        }

        //------------------------------------------------------------------------------------------
        // GetSchemaProbeVersion (Synchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns the current version of the schema probe routines.
        /// </summary>
        internal int GetSchemaProbeVersion()
        {
            int     _rv = default(int);
            TraceEntryExit("DAL >>> GetSchemaProbeVersion()");
            try
            {
                TxProvider.Execute("TX$GetSchemaProbeVersion", CdsTxOptions.ReadOnly, _tx => { _rv = GetSchemaProbeVersion_TX(_tx); });
            }
            catch (Exception ex)
            {
                TraceErr("DAL *** GetSchemaProbeVersion(): FAILED: {0}", ex);
                _ProcessUnhandledException("GetSchemaProbeVersion", ex);
                throw;
            }
            finally
            {
                TraceEntryExit("DAL <<< GetSchemaProbeVersion(): returns {0}", _rv);
            }
            return _rv;
        }

        //------------------------------------------------------------------------------------------
        // GetKnownSchemaUpdates (Synchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns all known schema update packages (along with their detailed compatibility
        /// ranges) as stored in the workgroup database.  This method should be used during
        /// upgrades to search for a consistent chain of updates to bring the workgroup up to
        /// the current version of the installer.
        /// </summary>
        internal IList<UpdatePackageDetails> GetKnownSchemaUpdates()
        {
            IList<UpdatePackageDetails> _rv = default(IList<UpdatePackageDetails>);
            TraceEntryExit("DAL >>> GetKnownSchemaUpdates()");
            try
            {
                TxProvider.Execute("TX$GetKnownSchemaUpdates", CdsTxOptions.ReadOnly, _tx => { _rv = GetKnownSchemaUpdates_TX(_tx); });
            }
            catch (Exception ex)
            {
                TraceErr("DAL *** GetKnownSchemaUpdates(): FAILED: {0}", ex);
                _ProcessUnhandledException("GetKnownSchemaUpdates", ex);
                throw;
            }
            finally
            {
                TraceEntryExit("DAL <<< GetKnownSchemaUpdates(): returns {0}", _rv?.ToString() ?? "<null>");
            }
            return _rv;
        }

        //------------------------------------------------------------------------------------------
        // GetSchemaState (Synchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Determines the state of the workgroup schema.
        /// </summary>
        /// <param name="isVirgin">Set to TRUE if the DNA database does not yet exist.</param>
        /// <param name="isPartiallyUpdated">Set to TRUE if there is a partially applied package (which is off-line).</param>
        internal void GetSchemaState(out bool isVirgin, out bool isPartiallyUpdated)
        {
            TraceEntryExit("DAL >>> GetSchemaState()");
            bool _isVirgin           = default(bool);
            bool _isPartiallyUpdated = default(bool);
            try
            {
                TxProvider.Execute("TX$GetSchemaState", CdsTxOptions.ReadOnly, _tx => { GetSchemaState_TX(_tx, out _isVirgin, out _isPartiallyUpdated); });
            }
            catch (Exception ex)
            {
                TraceErr("DAL *** GetSchemaState(): FAILED: {0}", ex);
                _ProcessUnhandledException("GetSchemaState", ex);
                throw;
            }
            finally
            {
                isVirgin           = _isVirgin;
                isPartiallyUpdated = _isPartiallyUpdated;

                TraceEntryExit("DAL <<< GetSchemaState(IsVirgin={0}, PartialUpgrade={1})", isVirgin, isPartiallyUpdated);
            }
        }

        //------------------------------------------------------------------------------------------
        // SaveUpdatePackage (Synchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Saves the indicated update package to the database schema.
        /// </summary>
        internal void SaveUpdatePackage(string fromVersion, string toVersion, string updateVersion, bool exclusive, byte[] scriptData, string checksum, string sha1Checksum, byte[] referenceSchema)
        {
            TraceEntryExit("DAL >>> SaveUpdatePackage(From={0}, To={1}, Version={2}, {3})", fromVersion, toVersion, updateVersion, exclusive);
            try
            {
                if (fromVersion == null)
                    throw new ArgumentNullException(nameof(fromVersion));
                if (toVersion == null)
                    throw new ArgumentNullException(nameof(toVersion));
                if (updateVersion == null)
                    throw new ArgumentNullException(nameof(updateVersion));
                if (scriptData == null)
                    throw new ArgumentNullException(nameof(scriptData));
                if (checksum == null)
                    throw new ArgumentNullException(nameof(checksum));

                TxProvider.Execute("TX$SaveUpdatePackage", _tx => { SaveUpdatePackage_TX(_tx, fromVersion, toVersion, updateVersion, exclusive, scriptData, checksum, sha1Checksum, referenceSchema); });
            }
            catch (Exception ex)
            {
                TraceErr("DAL *** SaveUpdatePackage(From={0}, To={1}, Version={2}, {3}): FAILED: {4}", fromVersion, toVersion, updateVersion, exclusive, ex);
                _ProcessUnhandledException("SaveUpdatePackage", ex);
                throw;
            }
            finally
            {
                TraceEntryExit("DAL <<< SaveUpdatePackage()");
            }
        }

        //------------------------------------------------------------------------------------------
        // GetUpdatePackage (Synchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Retrieves the specified script content and script exclusiveness, where the script is
        /// identified by a unique combination of starting and ending schema versions.
        /// </summary>
        internal void GetUpdatePackage(string fromVersion, string toVersion, out bool exclusive, out byte[] scriptData)
        {
            TraceEntryExit("DAL >>> GetUpdatePackage(From={0}, To={1})", fromVersion, toVersion);
            bool   _exclusive  = default(bool);
            byte[] _scriptData = default(byte[]);
            try
            {
                TxProvider.Execute("TX$GetUpdatePackage", CdsTxOptions.ReadOnly, _tx => { GetUpdatePackage_TX(_tx, fromVersion, toVersion, out _exclusive, out _scriptData); });
            }
            catch (Exception ex)
            {
                TraceErr("DAL *** GetUpdatePackage(From={0}, To={1}): FAILED: {2}", fromVersion, toVersion, ex);
                _ProcessUnhandledException("GetUpdatePackage", ex);
                throw;
            }
            finally
            {
                exclusive  = _exclusive;
                scriptData = _scriptData;

                TraceEntryExit("DAL <<< GetUpdatePackage()");
            }
        }

        //------------------------------------------------------------------------------------------
        // GetReferenceSchema (Synchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Retrieves the reference XML schema stored on a given upgrade package.
        /// </summary>
        internal void GetReferenceSchema(string version, out byte[] referenceSchema)
        {
            TraceEntryExit("DAL >>> GetReferenceSchema({0})", version);
            byte[] _referenceSchema = default(byte[]);
            try
            {
                TxProvider.Execute("TX$GetReferenceSchema", CdsTxOptions.ReadOnly, _tx => { GetReferenceSchema_TX(_tx, version, out _referenceSchema); });
            }
            catch (Exception ex)
            {
                TraceErr("DAL *** GetReferenceSchema({0}): FAILED: {1}", version, ex);
                _ProcessUnhandledException("GetReferenceSchema", ex);
                throw;
            }
            finally
            {
                referenceSchema = _referenceSchema;

                TraceEntryExit("DAL <<< GetReferenceSchema()");
            }
        }

        //------------------------------------------------------------------------------------------
        // GetSqlServerProductVersion (Synchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Retrieves the product version and full version for the SQL server database.
        /// </summary>
        public void GetSqlServerProductVersion(out string productVersion, out string fullVersion)
        {
            TraceEntryExit("DAL >>> GetSqlServerProductVersion()");
            string _productVersion = default(string);
            string _fullVersion    = default(string);
            try
            {
                TxProvider.Execute("TX$GetSqlServerProductVersion", CdsTxOptions.ReadOnly, _tx => { GetSqlServerProductVersion_TX(_tx, out _productVersion, out _fullVersion); });
            }
            catch (Exception ex)
            {
                TraceErr("DAL *** GetSqlServerProductVersion(): FAILED: {0}", ex);
                _ProcessUnhandledException("GetSqlServerProductVersion", ex);
                throw;
            }
            finally
            {
                productVersion = _productVersion;
                fullVersion    = _fullVersion;

                TraceEntryExit("DAL <<< GetSqlServerProductVersion()");
            }
        }

        //------------------------------------------------------------------------------------------
        // GetReadCommittedSnapshot (Synchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns if the database is configured to use read committed snapshot isolation.
        /// If Yes, returns True; otherwise returns False.
        /// </summary>
        public bool GetReadCommittedSnapshot()
        {
            bool    _rv = default(bool);
            TraceEntryExit("DAL >>> GetReadCommittedSnapshot()");
            try
            {
                TxProvider.Execute("TX$GetReadCommittedSnapshot", CdsTxOptions.ReadOnly, _tx => { _rv = GetReadCommittedSnapshot_TX(_tx); });
            }
            catch (Exception ex)
            {
                TraceErr("DAL *** GetReadCommittedSnapshot(): FAILED: {0}", ex);
                _ProcessUnhandledException("GetReadCommittedSnapshot", ex);
                throw;
            }
            finally
            {
                TraceEntryExit("DAL <<< GetReadCommittedSnapshot(): returns {0}", _rv);
            }
            return _rv;
        }

        #endregion  // #### SchemaProbeDal interface (synchronous) ####

        #region #### SchemaProbeDal interface (for use by CDS) ####

        //------------------------------------------------------------------------------------------
        // GetSchemaVersion_TX (SynchronousAlt)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns the current workgroup schema version.
        /// </summary>
        protected System.Version GetSchemaVersion_TX(CdsTx _tx)
        {
            using var _sp = _tx.GetStoredProcedure("GetSchemaVersion");
            using var _query = _tx.ExecuteQuery(_sp, CommandBehavior.SingleResult, throwIfMultipleResults: false);
            return GetSchemaVersion_Reader(_query);
        }

        //------------------------------------------------------------------------------------------
        // GetSchemaVersionAsync (Asynchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns the current workgroup schema version asynchronously using the default transaction
        /// and connection.  If there is no default transaction, a new automatically enlisted transaction
        /// will be created and the connection will be obtained from the the DalContext for this
        /// instance.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.  The task result on success contains the requested output parameters.</returns>
        internal async Task<System.Version> GetSchemaVersionAsync(CancellationToken cancellationToken = default)
        {
            System.Version _rv = default(System.Version);
            TraceEntryExit("DAL >>> GetSchemaVersion()");
            try
            {
                await TxProvider.ExecuteAsync("TX$GetSchemaVersion", CdsTxOptions.ReadOnly, async _tx => { _rv = await GetSchemaVersion_TXAsync(_tx, cancellationToken).ConfigureAwait(false); }, cancellationToken).ConfigureAwait(false);
                return _rv;
            }
            catch (Exception ex)
            {
                TraceErr("DAL *** GetSchemaVersion(): FAILED: {0}", ex);
                _ProcessUnhandledException("GetSchemaVersion", ex);
                throw;
            }
            finally
            {
                TraceEntryExit("DAL <<< GetSchemaVersion(): returns {0}", _rv);
            }
        }

        //------------------------------------------------------------------------------------------
        // GetSchemaVersion_TXAsync (Asynchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns the current workgroup schema version asynchronously.
        /// </summary>
        /// <param name="_tx">The current transaction in which to execute the request.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.  The task result on success contains the requested output parameters.</returns>
        protected async Task<System.Version> GetSchemaVersion_TXAsync(CdsTx _tx, CancellationToken cancellationToken = default)
        {
            var _sp = _tx.GetStoredProcedure("GetSchemaVersion");
            try
            {
                var _query = await _tx.ExecuteQueryAsync(_sp, CommandBehavior.SingleResult, throwIfMultipleResults: false).ConfigureAwait(false);
                try
                {
                    return await GetSchemaVersion_ReaderAsync(_query, cancellationToken).ConfigureAwait(false);
                }
                finally
                {
                    _query?.Dispose();
                }
            }
            finally
            {
                _sp.Dispose();
            }        
        }

        //------------------------------------------------------------------------------------------
        // GetSchemaFeatureGuids_TX (SynchronousAlt)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns the list of GUIDs for the currently applied workgroup schema features.
        /// </summary>
        protected System.Guid[] GetSchemaFeatureGuids_TX(CdsTx _tx)
        {
            using var _sp = _tx.GetStoredProcedure("GetSchemaFeatureGuids");
            using var _query = _tx.ExecuteQuery(_sp, CommandBehavior.SingleResult, throwIfMultipleResults: false);
            return GetSchemaFeatureGuids_Reader(_query);
        }

        //------------------------------------------------------------------------------------------
        // GetSchemaFeatureGuidsAsync (Asynchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns the list of GUIDs for the currently applied workgroup schema features asynchronously
        /// using the default transaction and connection.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.  The task result on success contains the requested output parameters.</returns>
        internal async Task<System.Guid[]> GetSchemaFeatureGuidsAsync(CancellationToken cancellationToken = default)
        {
            System.Guid[] _rv = default(System.Guid[]);
            TraceEntryExit("DAL >>> GetSchemaFeatureGuids()");
            try
            {
                await TxProvider.ExecuteAsync("TX$GetSchemaFeatureGuids", CdsTxOptions.ReadOnly, async _tx => { _rv = await GetSchemaFeatureGuids_TXAsync(_tx, cancellationToken).ConfigureAwait(false); }, cancellationToken).ConfigureAwait(false);
                return _rv;
            }
            catch (Exception ex)
            {
                TraceErr("DAL *** GetSchemaFeatureGuids(): FAILED: {0}", ex);
                _ProcessUnhandledException("GetSchemaFeatureGuids", ex);
                throw;
            }
            finally
            {
                TraceEntryExit("DAL <<< GetSchemaFeatureGuids(): returns {0}", (_rv != null ) ? ("[" + _rv.Length + " items]") : "<null>");
            }
        }

        //------------------------------------------------------------------------------------------
        // GetSchemaFeatureGuids_TXAsync (Asynchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns the list of GUIDs for the currently applied workgroup schema features.
        /// </summary>
        /// <param name="_tx">The current transaction in which to execute the request.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.  The task result on success contains the requested output parameters.</returns>
        protected async Task<System.Guid[]> GetSchemaFeatureGuids_TXAsync(CdsTx _tx, CancellationToken cancellationToken = default)
        {
            var _sp = _tx.GetStoredProcedure("GetSchemaFeatureGuids");
            try
            {
                var _query = await _tx.ExecuteQueryAsync(_sp, CommandBehavior.SingleResult, throwIfMultipleResults: false).ConfigureAwait(false);
                try
                {
                    return await GetSchemaFeatureGuids_ReaderAsync(_query, cancellationToken).ConfigureAwait(false);
                }
                finally
                {
                    _query?.Dispose();
                }
            }
            finally
            {
                _sp.Dispose();
            }        
        }

        //------------------------------------------------------------------------------------------
        // GetSchemaProbeVersion_TX (SynchronousAlt)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns the current version of the schema probe routines.
        /// </summary>
        protected int GetSchemaProbeVersion_TX(CdsTx _tx)
        {
            using var _sp = _tx.GetStoredProcedure("GetSchemaProbeVersion");
            return _tx.ExecuteRetInt(_sp);
        }

        //------------------------------------------------------------------------------------------
        // GetSchemaProbeVersionAsync (Asynchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns the current version of the schema probe routines asynchronously using the default transaction
        /// and connection.  If there is no default transaction, a new automatically enlisted transaction
        /// will be created and the connection will be obtained from the the DalContext for this
        /// instance.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.  The task result on success contains the requested output parameters.</returns>
        internal async Task<int> GetSchemaProbeVersionAsync(CancellationToken cancellationToken = default)
        {
            int     _rv = default(int);
            TraceEntryExit("DAL >>> GetSchemaProbeVersion()");
            try
            {
                await TxProvider.ExecuteAsync("TX$GetSchemaProbeVersion", CdsTxOptions.ReadOnly, async _tx => { _rv = await GetSchemaProbeVersion_TXAsync(_tx, cancellationToken).ConfigureAwait(false); }, cancellationToken).ConfigureAwait(false);
                return _rv;
            }
            catch (Exception ex)
            {
                TraceErr("DAL *** GetSchemaProbeVersion(): FAILED: {0}", ex);
                _ProcessUnhandledException("GetSchemaProbeVersion", ex);
                throw;
            }
            finally
            {
                TraceEntryExit("DAL <<< GetSchemaProbeVersion(): returns {0}", _rv);
            }
        }

        //------------------------------------------------------------------------------------------
        // GetSchemaProbeVersion_TXAsync (Asynchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns the current version of the schema probe routines asynchronously.
        /// </summary>
        /// <param name="_tx">The current transaction in which to execute the request.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.  The task result on success contains the requested output parameters.</returns>
        protected async Task<int> GetSchemaProbeVersion_TXAsync(CdsTx _tx, CancellationToken cancellationToken = default)
        {
            var _sp = _tx.GetStoredProcedure("GetSchemaProbeVersion");
            try
            {
                return await _tx.ExecuteRetIntAsync(_sp).ConfigureAwait(false);
            }
            finally
            {
                _sp.Dispose();
            }        
        }

        //------------------------------------------------------------------------------------------
        // GetKnownSchemaUpdates_TX (SynchronousAlt)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns all known schema update packages (along with their detailed compatibility
        /// ranges) as stored in the workgroup database.  This method should be used during
        /// upgrades to search for a consistent chain of updates to bring the workgroup up to
        /// the current version of the installer.
        /// </summary>
        protected IList<UpdatePackageDetails> GetKnownSchemaUpdates_TX(CdsTx _tx)
        {
            using var _sp = _tx.GetStoredProcedure("GetKnownSchemaUpdates");
            using var _query = _tx.ExecuteQuery(_sp, CommandBehavior.SingleResult, throwIfMultipleResults: false);
            return GetKnownSchemaUpdates_Reader(_query);
        }

        //------------------------------------------------------------------------------------------
        // GetKnownSchemaUpdatesAsync (Asynchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns all known schema update packages (along with their detailed compatibility
        /// ranges) asynchronously using the default transaction and connection.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.  The task result on success contains the requested output parameters.</returns>
        internal async Task<IList<UpdatePackageDetails>> GetKnownSchemaUpdatesAsync(CancellationToken cancellationToken = default)
        {
            IList<UpdatePackageDetails> _rv = default(IList<UpdatePackageDetails>);
            TraceEntryExit("DAL >>> GetKnownSchemaUpdates()");
            try
            {
                await TxProvider.ExecuteAsync("TX$GetKnownSchemaUpdates", CdsTxOptions.ReadOnly, async _tx => { _rv = await GetKnownSchemaUpdates_TXAsync(_tx, cancellationToken).ConfigureAwait(false); }, cancellationToken).ConfigureAwait(false);
                return _rv;
            }
            catch (Exception ex)
            {
                TraceErr("DAL *** GetKnownSchemaUpdates(): FAILED: {0}", ex);
                _ProcessUnhandledException("GetKnownSchemaUpdates", ex);
                throw;
            }
            finally
            {
                TraceEntryExit("DAL <<< GetKnownSchemaUpdates(): returns {0}", _rv?.ToString() ?? "<null>");
            }
        }

        //------------------------------------------------------------------------------------------
        // GetKnownSchemaUpdates_TXAsync (Asynchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns all known schema update packages (along with their detailed compatibility
        /// ranges) as stored in the workgroup database.  This method should be used during
        /// upgrades to search for a consistent chain of updates to bring the workgroup up to
        /// the current version of the installer.
        /// </summary>
        /// <param name="_tx">The current transaction in which to execute the request.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.  The task result on success contains the requested output parameters.</returns>
        protected async Task<IList<UpdatePackageDetails>> GetKnownSchemaUpdates_TXAsync(CdsTx _tx, CancellationToken cancellationToken = default)
        {
            var _sp = _tx.GetStoredProcedure("GetKnownSchemaUpdates");
            try
            {
                var _query = await _tx.ExecuteQueryAsync(_sp, CommandBehavior.SingleResult, throwIfMultipleResults: false).ConfigureAwait(false);
                try
                {
                    return await GetKnownSchemaUpdates_ReaderAsync(_query, cancellationToken).ConfigureAwait(false);
                }
                finally
                {
                    _query?.Dispose();
                }
            }
            finally
            {
                _sp.Dispose();
            }        
        }

        //------------------------------------------------------------------------------------------
        // GetSchemaState_TX (SynchronousAlt)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Determines the state of the workgroup schema.
        /// </summary>
        protected void GetSchemaState_TX(CdsTx _tx, out bool isVirgin, out bool isPartiallyUpdated)
        {
            using var _sp = _tx.GetStoredProcedure("GetSchemaState");
            var _op0 = _tx.AddOutParam(_sp, "IsVirgin", DbType.Boolean);
            var _op1 = _tx.AddOutParam(_sp, "IsPartiallyUpdated", DbType.Boolean);
            _tx.ExecuteRetVoid(_sp);
            isVirgin = (bool)_op0.Value;
            isPartiallyUpdated = (bool)_op1.Value;
        }

        //------------------------------------------------------------------------------------------
        // GetSchemaStateAsync (Asynchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Determines the state of the workgroup schema asynchronously using the default transaction
        /// and connection.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.  The task result on success contains the requested output parameters.</returns>
        internal async Task<(bool IsVirgin, bool IsPartiallyUpdated)> GetSchemaStateAsync(bool isVirgin, bool isPartiallyUpdated, CancellationToken cancellationToken = default)
        {
            TraceEntryExit("DAL >>> GetSchemaState()");
            bool _isVirgin           = default(bool);
            bool _isPartiallyUpdated = default(bool);
            try
            {
                await TxProvider.ExecuteAsync("TX$GetSchemaState", CdsTxOptions.ReadOnly, async _tx =>
                {
                    var _result = await GetSchemaState_TXAsync(_tx, cancellationToken).ConfigureAwait(false);
                    _isVirgin           = _result.IsVirgin;
                    _isPartiallyUpdated = _result.IsPartiallyUpdated;
                }, cancellationToken).ConfigureAwait(false);
                return (_isVirgin, _isPartiallyUpdated);
            }
            catch (Exception ex)
            {
                TraceErr("DAL *** GetSchemaState(): FAILED: {0}", ex);
                _ProcessUnhandledException("GetSchemaState", ex);
                throw;
            }
            finally
            {
                isVirgin           = _isVirgin;
                isPartiallyUpdated = _isPartiallyUpdated;

                TraceEntryExit("DAL <<< GetSchemaState(IsVirgin={0}, PartialUpgrade={1})", isVirgin, isPartiallyUpdated);
            }
        }

        //------------------------------------------------------------------------------------------
        // GetSchemaState_TXAsync (Asynchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Determines the state of the workgroup schema.
        /// </summary>
        /// <param name="_tx">The current transaction in which to execute the request.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.  The task result on success contains the requested output parameters.</returns>
         protected async Task<(bool IsVirgin, bool IsPartiallyUpdated)> GetSchemaState_TXAsync(CdsTx _tx, CancellationToken cancellationToken = default)
        {
            var _sp = _tx.GetStoredProcedure("GetSchemaState");
            try
            {
                var _op0 = _tx.AddOutParam(_sp, "IsVirgin", DbType.Boolean);
                var _op1 = _tx.AddOutParam(_sp, "IsPartiallyUpdated", DbType.Boolean);
                await _tx.ExecuteRetVoidAsync(_sp).ConfigureAwait(false);
                var isVirgin = (bool)_op0.Value;
                var isPartiallyUpdated = (bool)_op1.Value;
                return (isVirgin, isPartiallyUpdated);
            }
            finally
            {
                _sp.Dispose();
            }        
        }

        //------------------------------------------------------------------------------------------
        // SaveUpdatePackage_TX (SynchronousAlt)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Saves the indicated update package to the database schema.
        /// </summary>
        protected void SaveUpdatePackage_TX(CdsTx _tx, string fromVersion, string toVersion, string updateVersion, bool exclusive, byte[] scriptData, string checksum, string sha1Checksum, byte[] referenceSchema)
        {
            var    _extendedUpdatePkgSupport = ExtendedUpdatePackageSupport;
            using var _sp = _tx.GetStoredProcedure("SaveUpdatePackage");
            _tx.AddInParam(_sp, "FromVersion", fromVersion);
            _tx.AddInParam(_sp, "ToVersion", toVersion);
            _tx.AddInParam(_sp, "UpdateVersion", updateVersion);
            _tx.AddInParam(_sp, "Exclusive", exclusive);
            _tx.AddInParam(_sp, "ScriptData", scriptData);
            _tx.AddInParam(_sp, "Checksum", checksum);
            if (_extendedUpdatePkgSupport) _tx.AddInParam(_sp, "SHA1Checksum", sha1Checksum);
            if (_extendedUpdatePkgSupport) _tx.AddInParam(_sp, "ReferenceSchema", referenceSchema);
            _tx.ExecuteRetVoid(_sp);
        }

        //------------------------------------------------------------------------------------------
        // SaveUpdatePackageAsync (Asynchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Saves the indicated update package to the database schema asynchronously using the
        /// default transaction and connection.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        internal async Task SaveUpdatePackageAsync(string fromVersion, string toVersion, string updateVersion, bool exclusive, byte[] scriptData, string checksum, string sha1Checksum, byte[] referenceSchema, CancellationToken cancellationToken = default)
        {
            TraceEntryExit("DAL >>> SaveUpdatePackage(From={0}, To={1}, Version={2}, {3})", fromVersion, toVersion, updateVersion, exclusive);
            try
            {
                if (fromVersion == null)
                    throw new ArgumentNullException(nameof(fromVersion));
                if (toVersion == null)
                    throw new ArgumentNullException(nameof(toVersion));
                if (updateVersion == null)
                    throw new ArgumentNullException(nameof(updateVersion));
                if (scriptData == null)
                    throw new ArgumentNullException(nameof(scriptData));
                if (checksum == null)
                    throw new ArgumentNullException(nameof(checksum));

                await TxProvider.ExecuteAsync("TX$SaveUpdatePackage", async _tx => { await SaveUpdatePackage_TXAsync(_tx, fromVersion, toVersion, updateVersion, exclusive, scriptData, checksum, sha1Checksum, referenceSchema, cancellationToken).ConfigureAwait(false); }, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                TraceErr("DAL *** SaveUpdatePackage(From={0}, To={1}, Version={2}, {3}): FAILED: {4}", fromVersion, toVersion, updateVersion, exclusive, ex);
                _ProcessUnhandledException("SaveUpdatePackage", ex);
                throw;
            }
            finally
            {
                TraceEntryExit("DAL <<< SaveUpdatePackage()");
            }
        }

        //------------------------------------------------------------------------------------------
        // SaveUpdatePackage_TXAsync (Asynchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Saves the indicated update package to the database schema.
        /// </summary>
        /// <param name="_tx">The current transaction in which to execute the request.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.  The task result on success contains the requested output parameters.</returns>
        protected async Task SaveUpdatePackage_TXAsync(CdsTx _tx, string fromVersion, string toVersion, string updateVersion, bool exclusive, byte[] scriptData, string checksum, string sha1Checksum, byte[] referenceSchema, CancellationToken cancellationToken = default)
        {
            var    _extendedUpdatePkgSupport = ExtendedUpdatePackageSupport;
            var _sp = _tx.GetStoredProcedure("SaveUpdatePackage");
            try
            {
                _tx.AddInParam(_sp, "FromVersion", fromVersion);
                _tx.AddInParam(_sp, "ToVersion", toVersion);
                _tx.AddInParam(_sp, "UpdateVersion", updateVersion);
                _tx.AddInParam(_sp, "Exclusive", exclusive);
                _tx.AddInParam(_sp, "ScriptData", scriptData);
                _tx.AddInParam(_sp, "Checksum", checksum);
                if (_extendedUpdatePkgSupport) _tx.AddInParam(_sp, "SHA1Checksum", sha1Checksum);
                if (_extendedUpdatePkgSupport) _tx.AddInParam(_sp, "ReferenceSchema", referenceSchema);
                await _tx.ExecuteRetVoidAsync(_sp).ConfigureAwait(false);
            }
            finally
            {
                _sp.Dispose();
            }        
        }

        //------------------------------------------------------------------------------------------
        // GetUpdatePackage_TX (SynchronousAlt)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Retrieves the specified script content and script exclusiveness, where the script is
        /// identified by a unique combination of starting and ending schema versions.
        /// </summary>
        protected void GetUpdatePackage_TX(CdsTx _tx, string fromVersion, string toVersion, out bool exclusive, out byte[] scriptData)
        {
            using var _sp = _tx.GetStoredProcedure("GetUpdatePackage");
            _tx.AddInParam(_sp, "FromVersion", fromVersion);
            _tx.AddInParam(_sp, "ToVersion", toVersion);
            var _op0 = _tx.AddOutParam(_sp, "Exclusive", DbType.Boolean);
            var _op1 = _tx.AddOutParam(_sp, "ScriptData", DbType.Binary, int.MaxValue);
            _tx.ExecuteRetVoid(_sp);
            exclusive = (bool)_op0.Value;
            scriptData = _op1.Value as byte[];
        }

        //------------------------------------------------------------------------------------------
        // GetUpdatePackageAsync (Asynchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Retrieves the specified script content and script exclusiveness asynchronously using the
        /// default transaction and connection.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.  The task result on success contains the requested output parameters.</returns>
        internal async Task<(bool Exclusive, byte[] ScriptData)> GetUpdatePackageAsync(string fromVersion, string toVersion, bool exclusive, byte[] scriptData, CancellationToken cancellationToken = default)
        {
            TraceEntryExit("DAL >>> GetUpdatePackage(From={0}, To={1})", fromVersion, toVersion);
            bool   _exclusive  = default(bool);
            byte[] _scriptData = default(byte[]);
            try
            {
                await TxProvider.ExecuteAsync("TX$GetUpdatePackage", CdsTxOptions.ReadOnly, async _tx =>
                {
                    var _result = await GetUpdatePackage_TXAsync(_tx, fromVersion, toVersion, cancellationToken).ConfigureAwait(false);
                    _exclusive  = _result.Exclusive;
                    _scriptData = _result.ScriptData;
                }, cancellationToken).ConfigureAwait(false);
                return (_exclusive, _scriptData);
            }
            catch (Exception ex)
            {
                TraceErr("DAL *** GetUpdatePackage(From={0}, To={1}): FAILED: {2}", fromVersion, toVersion, ex);
                _ProcessUnhandledException("GetUpdatePackage", ex);
                throw;
            }
            finally
            {
                exclusive  = _exclusive;
                scriptData = _scriptData;

                TraceEntryExit("DAL <<< GetUpdatePackage()");
            }
        }

        //------------------------------------------------------------------------------------------
        // GetUpdatePackage_TXAsync (Asynchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Retrieves the specified script content and script exclusiveness, where the script is
        /// identified by a unique combination of starting and ending schema versions.
        /// </summary>
        /// <param name="_tx">The current transaction in which to execute the request.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.  The task result on success contains the requested output parameters.</returns>
         protected async Task<(bool Exclusive, byte[] ScriptData)> GetUpdatePackage_TXAsync(CdsTx _tx, string fromVersion, string toVersion, CancellationToken cancellationToken = default)
        {
            var _sp = _tx.GetStoredProcedure("GetUpdatePackage");
            try
            {
                _tx.AddInParam(_sp, "FromVersion", fromVersion);
                _tx.AddInParam(_sp, "ToVersion", toVersion);
                var _op0 = _tx.AddOutParam(_sp, "Exclusive", DbType.Boolean);
                var _op1 = _tx.AddOutParam(_sp, "ScriptData", DbType.Binary, int.MaxValue);
                await _tx.ExecuteRetVoidAsync(_sp).ConfigureAwait(false);
                var exclusive = (bool)_op0.Value;
                var scriptData = _op1.Value as byte[];
                return (exclusive, scriptData);
            }
            finally
            {
                _sp.Dispose();
            }        
        }

        //------------------------------------------------------------------------------------------
        // GetReferenceSchema_TX (SynchronousAlt)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Retrieves the reference XML schema stored on a given upgrade package.
        /// </summary>
        protected void GetReferenceSchema_TX(CdsTx _tx, string version, out byte[] referenceSchema)
        {
            using var _sp = _tx.GetStoredProcedure("GetReferenceSchema");
            _tx.AddInParam(_sp, "Version", version);
            var _op0 = _tx.AddOutParam(_sp, "ReferenceSchema", DbType.Binary, int.MaxValue);
            _tx.ExecuteRetVoid(_sp);
            referenceSchema = _op0.Value as byte[];
        }

        //------------------------------------------------------------------------------------------
        // GetReferenceSchemaAsync (Asynchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Retrieves the reference XML schema stored on a given upgrade package asynchronously using
        /// the default transaction and connection.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.  The task result on success contains the requested output parameters.</returns>
        internal async Task<byte[]> GetReferenceSchemaAsync(string version, byte[] referenceSchema, CancellationToken cancellationToken = default)
        {
            TraceEntryExit("DAL >>> GetReferenceSchema({0})", version);
            byte[] _referenceSchema = default(byte[]);
            try
            {
                await TxProvider.ExecuteAsync("TX$GetReferenceSchema", CdsTxOptions.ReadOnly, async _tx => { _referenceSchema = await GetReferenceSchema_TXAsync(_tx, version, cancellationToken).ConfigureAwait(false); }, cancellationToken).ConfigureAwait(false);
                return _referenceSchema;
            }
            catch (Exception ex)
            {
                TraceErr("DAL *** GetReferenceSchema({0}): FAILED: {1}", version, ex);
                _ProcessUnhandledException("GetReferenceSchema", ex);
                throw;
            }
            finally
            {
                referenceSchema = _referenceSchema;

                TraceEntryExit("DAL <<< GetReferenceSchema()");
            }
        }

        //------------------------------------------------------------------------------------------
        // GetReferenceSchema_TXAsync (Asynchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Retrieves the reference XML schema stored on a given upgrade package.
        /// </summary>
        /// <param name="_tx">The current transaction in which to execute the request.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.  The task result on success contains the requested output parameters.</returns>
         protected async Task<byte[]> GetReferenceSchema_TXAsync(CdsTx _tx, string version, CancellationToken cancellationToken = default)
        {
            var _sp = _tx.GetStoredProcedure("GetReferenceSchema");
            try
            {
                _tx.AddInParam(_sp, "Version", version);
                var _op0 = _tx.AddOutParam(_sp, "ReferenceSchema", DbType.Binary, int.MaxValue);
                await _tx.ExecuteRetVoidAsync(_sp).ConfigureAwait(false);
                var referenceSchema = _op0.Value as byte[];
                return referenceSchema;
            }
            finally
            {
                _sp.Dispose();
            }        
        }

        //------------------------------------------------------------------------------------------
        // GetSqlServerProductVersion_TX (SynchronousAlt)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Retrieves the product version and full version for the SQL server database.
        /// </summary>
        protected void GetSqlServerProductVersion_TX(CdsTx _tx, out string productVersion, out string fullVersion)
        {
            using var _sp = _tx.GetStoredProcedure("GetSqlServerProductVersion");
            var _op0 = _tx.AddOutParam(_sp, "ProductVersion", DbType.String, int.MaxValue);
            var _op1 = _tx.AddOutParam(_sp, "FullVersion", DbType.String, int.MaxValue);
            _tx.ExecuteRetVoid(_sp);
            productVersion = _op0.Value as string;
            fullVersion = _op1.Value as string;
        }

        //------------------------------------------------------------------------------------------
        // GetSqlServerProductVersionAsync (Asynchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Retrieves the product version and full version for the SQL server database asynchronously
        /// using the default transaction and connection.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.  The task result on success contains the requested output parameters.</returns>
        public async Task<(string ProductVersion, string FullVersion)> GetSqlServerProductVersionAsync(string productVersion, string fullVersion, CancellationToken cancellationToken = default)
        {
            TraceEntryExit("DAL >>> GetSqlServerProductVersion()");
            string _productVersion = default(string);
            string _fullVersion    = default(string);
            try
            {
                await TxProvider.ExecuteAsync("TX$GetSqlServerProductVersion", CdsTxOptions.ReadOnly, async _tx =>
                {
                    var _result = await GetSqlServerProductVersion_TXAsync(_tx, cancellationToken).ConfigureAwait(false);
                    _productVersion = _result.ProductVersion;
                    _fullVersion    = _result.FullVersion;
                }, cancellationToken).ConfigureAwait(false);
                return (_productVersion, _fullVersion);
            }
            catch (Exception ex)
            {
                TraceErr("DAL *** GetSqlServerProductVersion(): FAILED: {0}", ex);
                _ProcessUnhandledException("GetSqlServerProductVersion", ex);
                throw;
            }
            finally
            {
                productVersion = _productVersion;
                fullVersion    = _fullVersion;

                TraceEntryExit("DAL <<< GetSqlServerProductVersion()");
            }
        }

        //------------------------------------------------------------------------------------------
        // GetSqlServerProductVersion_TXAsync (Asynchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Retrieves the product version and full version for the SQL server database.
        /// </summary>
        /// <param name="_tx">The current transaction in which to execute the request.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.  The task result on success contains the requested output parameters.</returns>
         protected async Task<(string ProductVersion, string FullVersion)> GetSqlServerProductVersion_TXAsync(CdsTx _tx, CancellationToken cancellationToken = default)
        {
            var _sp = _tx.GetStoredProcedure("GetSqlServerProductVersion");
            try
            {
                var _op0 = _tx.AddOutParam(_sp, "ProductVersion", DbType.String, int.MaxValue);
                var _op1 = _tx.AddOutParam(_sp, "FullVersion", DbType.String, int.MaxValue);
                await _tx.ExecuteRetVoidAsync(_sp).ConfigureAwait(false);
                var productVersion = _op0.Value as string;
                var fullVersion = _op1.Value as string;
                return (productVersion, fullVersion);
            }
            finally
            {
                _sp.Dispose();
            }        
        }

        //------------------------------------------------------------------------------------------
        // GetReadCommittedSnapshot_TX (SynchronousAlt)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns if the database is configured to use read committed snapshot isolation.
        /// If Yes, returns True; otherwise returns False.
        /// </summary>
        protected bool GetReadCommittedSnapshot_TX(CdsTx _tx)
        {
            using var _sp = _tx.GetStoredProcedure("GetReadCommittedSnapshot");
            using var _query = _tx.ExecuteQuery(_sp, CommandBehavior.SingleResult | CommandBehavior.SingleRow, throwIfMultipleResults: false);
            return GetReadCommittedSnapshot_Reader(_query);
        }

        //------------------------------------------------------------------------------------------
        // GetReadCommittedSnapshotAsync (Asynchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns if the database is configured to use read committed snapshot isolation, asynchronously
        /// using the default transaction and connection.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.  The task result on success contains the requested output parameters.</returns>
        public async Task<bool> GetReadCommittedSnapshotAsync(CancellationToken cancellationToken = default)
        {
            bool    _rv = default(bool);
            TraceEntryExit("DAL >>> GetReadCommittedSnapshot()");
            try
            {
                await TxProvider.ExecuteAsync("TX$GetReadCommittedSnapshot", CdsTxOptions.ReadOnly, async _tx => { _rv = await GetReadCommittedSnapshot_TXAsync(_tx, cancellationToken).ConfigureAwait(false); }, cancellationToken).ConfigureAwait(false);
                return _rv;
            }
            catch (Exception ex)
            {
                TraceErr("DAL *** GetReadCommittedSnapshot(): FAILED: {0}", ex);
                _ProcessUnhandledException("GetReadCommittedSnapshot", ex);
                throw;
            }
            finally
            {
                TraceEntryExit("DAL <<< GetReadCommittedSnapshot(): returns {0}", _rv);
            }
        }

        //------------------------------------------------------------------------------------------
        // GetReadCommittedSnapshot_TXAsync (Asynchronous)
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns if the database is configured to use read committed snapshot isolation.
        /// If Yes, returns True; otherwise returns False.
        /// </summary>
        /// <param name="_tx">The current transaction in which to execute the request.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.  The task result on success contains the requested output parameters.</returns>
        protected async Task<bool> GetReadCommittedSnapshot_TXAsync(CdsTx _tx, CancellationToken cancellationToken = default)
        {
            var _sp = _tx.GetStoredProcedure("GetReadCommittedSnapshot");
            try
            {
                var _query = await _tx.ExecuteQueryAsync(_sp, CommandBehavior.SingleResult | CommandBehavior.SingleRow, throwIfMultipleResults: false).ConfigureAwait(false);
                try
                {
                    return await GetReadCommittedSnapshot_ReaderAsync(_query, cancellationToken).ConfigureAwait(false);
                }
                finally
                {
                    _query?.Dispose();
                }
            }
            finally
            {
                _sp.Dispose();
            }        
        }

        #endregion  // #### SchemaProbeDal interface (for use by CDS) ####

        /// <summary>
        /// Common handler for unhandled exceptions.
        /// </summary>
        private static void _ProcessUnhandledException(string methodName, Exception ex)
        {
            if (ex is ArgumentException || ex is ArgumentNullException || ex is DalException || ex is OperationCanceledException || ex is OutOfMemoryException)
                return;
            throw new DalDataStoreException(methodName + ": Unhandled Error", ex);
        }
    }
}
