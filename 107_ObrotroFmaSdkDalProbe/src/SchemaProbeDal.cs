using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.Service;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using Microsoft.SqlServer.Management.Smo;
using System.Data;

namespace Obrotro.Fma.Sdk.Dal.Probe
{
    /// <summary>
    /// Class implementing Lifecycle Manager-based DAL operations
    /// </summary>
    public sealed class SchemaProbeDal : GeneratedSchemaProbeDal, ISchemaProbeDal, IDisposable
    {
        /// <summary>
        /// Format arguments: {0} service name, {1} current version, {2} target version, {3}
        /// database name. ":on error exit" stops the whole script at the first failing batch when
        /// it runs in sqlcmd mode.
        /// </summary>
        private const string SqlUpdateHeader =
            "-- *********************************************************\r\n" +
            "-- Update {0} schema from version {1} to {2}\r\n" +
            "\r\n" +
            ":on error exit\r\n" +
            "\r\n" +
            "print 'Updating {0} schema in [{3}] from version {1} to {2}';\r\n" +
            "use [{3}];\r\n" +
            "go\r\n\r\n";

        /// <summary>
        /// Format arguments: {0} part number starting at 1, {1}/{2} step versions, {3} schema
        /// prefix for the procedure name, {4} exclusive flag as 1 or 0.
        /// </summary>
        private const string SqlUpdateSectionHeader =
            "-- ---------------------------------------------------------\r\n" +
            "-- Part #{0}: Update schema from version {1} to {2}\r\n" +
            "\r\n" +
            "execute {3}StartUpdate '{1}', '{2}', {4};\r\n" +
            "go\r\n\r\n";

        /// <summary>
        /// {1} is 1 only for the last part, so the end of the whole update is marked only once.
        /// </summary>
        private const string SqlUpdateSectionFooter =
            "\r\n" +
            "-- Complete; mark update as finished.\r\n" +
            "execute {0}EndUpdate {1};\r\n" +
            "go\r\n\r\n";

        string _connectionString;
        SqlCredential _credentials;

        /// <summary>
        /// Construct a new <see cref="SchemaProbeDal"/>
        /// </summary>
        public SchemaProbeDal(DalContext dalContext, DalConnection dalConnection, string spNamePrefix, IFmaLog log = null)
            : base(dalContext, dalConnection, spNamePrefix, log)
        {
            // Connection string and credentials are kept so SMO can open its own connection
            // separate from the DAL connection.
            _connectionString = dalConnection.ConnectionString;
            _credentials = dalConnection.SqlCredentials;
        }


        /// <summary>
        /// Destructs the SchemaProbeDal object
        /// </summary>
        public void Dispose()
        {
            _connectionString = null;
            _credentials = null;

            // Fields are cleared before the provider stops; after Dispose, calls that need the
            // connection string cannot work.
            StopTxProvider();
        }

        /// <summary>
        /// Implements <see cref="ISchemaProbeDal.ProbeDatabase"/>
        /// </summary>
        public ServiceStatus ProbeDatabase(IReadOnlyCollection<Guid> mandatoryFeatures, IReadOnlyCollection<Guid> optionalFeatures, Version serviceVersion, bool updateStaticFeatures, out Dictionary<string ,string> extraData, bool returnExtraDatabaseData = false)
        {
            // The inner overload always assigns features, even when it returns an error, so on
            // failure an empty set replaces the shared features.
            var status = ProbeDatabase(mandatoryFeatures, optionalFeatures, serviceVersion, out var features, out extraData, returnExtraDatabaseData);

            if ( updateStaticFeatures )
                SchemaInfo.Features = new HashSet<Guid>(features);

            return status;

        }

        /// <summary>
        /// Implements <see cref="ISchemaProbeDal.ProbeDatabase"/>
        /// </summary>
        public ServiceStatus ProbeDatabase(IReadOnlyCollection<Guid> mandatoryFeatures, IReadOnlyCollection<Guid> optionalFeatures, Version serviceVersion, out Guid[] schemaFeatures, out Dictionary<string, string> extraData, bool returnExtraDatabaseData = false)
        {
            // Initialize outputs to a safe state (i.e. a probe error).
            schemaFeatures = Array.Empty<Guid>();
            // Filled with SMO properties on request and with SQL error details on failure, so
            // callers get one dictionary in every case.
            extraData = new Dictionary<string, string>();

            // Populate the extraData Dictionary if requested.
            if (returnExtraDatabaseData)
            {
                // SMO opens its own server connection, so it runs inside the external access scope
                // of the DAL context.
                using (DalContext.ExternalDBAccess())
                {
                    ProbeDatabaseHelper.AddSmoProperties(extraData,
                                                         _connectionString,
                                                         _credentials);
                }
            }

            // If parameters is null, then interpret that as there no feature
            // requirements for this service.
            if (mandatoryFeatures == null)
            {
                // A null list counts as no required features, so the mandatory check below always
                // passes.
                mandatoryFeatures = Array.Empty<Guid>();
            }

            if (optionalFeatures == null)
            {
                // With no optional features, the optional check below passes with 0 == 0 and
                // yields W_OPTIONAL_FEATURE_SUPPORTED, not S_OPERATION_COMPLETED.
                optionalFeatures = Array.Empty<Guid>();
            }

            // Get the schema's version and feature arrays (GUIDs).
            Version schemaVersion;
            try
            {
                schemaVersion = GetSchemaVersion();

                // Duplicates are removed so the intersection counts below compare distinct GUIDs
                // only.
                schemaFeatures = GetSchemaFeatureGuids()
                                 .Distinct()
                                 .ToArray();

                // Report a partially upgraded database immediately
                GetSchemaState(out _, out bool isPartiallyUpgraded);

                // A partially upgraded schema is reported before any feature check, whatever
                // features it lists.
                if (isPartiallyUpgraded)
                    return ServiceStatus.S_DB_DOWNGRADE;
            }
            catch (Exception ex)
            {
                // Any failure while reading version, features or state becomes a status; this
                // method does not throw for these.
                return ExceptionToServiceStatus(extraData, ex);
            }

            // Use the informations gathered above to return the appropriate
            // service status.
            var mandatoryFeaturesArrary = mandatoryFeatures.Distinct();

            // Intersect yields distinct items, so the counts are equal only when every distinct
            // mandatory GUID is in the schema. For example, 3 required and 2 present gives 2 != 3.
            if (mandatoryFeaturesArrary.Intersect(schemaFeatures).Count() != mandatoryFeaturesArrary.Count())
            {
                // Only the Major parts are compared; with equal majors, a missing feature is
                // reported as such whatever the minor versions are.
                if (schemaVersion.Major > serviceVersion.Major)
                {
                    return ServiceStatus.E_SERVICE_TOO_OLD;
                }

                if (schemaVersion.Major < serviceVersion.Major)
                {
                    return ServiceStatus.E_SERVICE_TOO_NEW;
                }

                return ServiceStatus.E_FEATURE_NOT_SUPPORTED;
            }

            var selectedOptionalFeaturesArray = optionalFeatures.Distinct();

            // All optional features must be present for the warning status; if only some are, the
            // result is S_OPERATION_COMPLETED.
            if (selectedOptionalFeaturesArray.Intersect(schemaFeatures).Count() == selectedOptionalFeaturesArray.Count())
            {
                return ServiceStatus.W_OPTIONAL_FEATURE_SUPPORTED;
            }

            return ServiceStatus.S_OPERATION_COMPLETED;

        }

        /// <summary>
        /// Implements <see cref="ISchemaProbeDal.GetLastDbBackupDate"/>
        /// </summary>
        public DateTime GetLastDbBackupDate()
        {
            try
            {
                // The database name is removed from the connection string, so SMO connects at
                // server level and finds the database by name.
                var (connectionString, databaseName, credentials) = GetSmoConnectionInfo(_connectionString, _credentials);

                using (DalContext.ExternalDBAccess())
                using (Microsoft.Data.SqlClient.SqlConnection conn = new Microsoft.Data.SqlClient.SqlConnection(connectionString, credentials))
                {
                    var connection = new ServerConnection(conn);
                    Server server = new Server(connection);
                    Database database = GetSmoDatabase(server, databaseName);
                    var lastBackupDate = database.LastBackupDate;
                    var creationDate = database.CreateDate;

                    TraceMsg("GetLastDbBackupDate: Database {0}: created {1}, backed-up {2}", database.Name, creationDate, lastBackupDate);

                    // The later of the two dates is returned, so a database restored or created
                    // after its last backup reports its creation date.
                    if (creationDate > lastBackupDate)
                    {
                        lastBackupDate = creationDate;
                    }

                    // Not reached when an exception is thrown; the using block still disposes the
                    // SqlConnection.
                    connection.Disconnect();
                    return lastBackupDate;
                }
            }
            catch (Exception ex)
            {
                TraceErr("GetLastDbBackupDate: failed to obtained backup date: {0}", ex);
                // Every failure, including a missing database, reaches callers as
                // DalDataStoreException with the cause inside.
                throw new DalDataStoreException("Failed to get database backup date", ex);
            }
        }

        /// <summary>
        /// Get schema information
        /// </summary>
        /// <param name="schemaInfo">Returns database schema information</param>
        /// <param name="updateStaticFeatures">Updates static set of supported features with features extraced from server; defaults to true</param>
        /// <returns>Returns schema probe status</returns>
        public SchemaStatus GetSchemaInfo(out ISchemaInfo schemaInfo, bool updateStaticFeatures = true)
        {
            schemaInfo = null;

            try
            {
                var version = GetSchemaVersion();
                // Version is read first; a missing database or procedure surfaces there and maps
                // to a status below before state or features are read.
                GetSchemaState(out bool isVirgin, out bool isPartiallyUpgraded);

                var guids = GetSchemaFeatureGuids();

                // A copy of the GUIDs is passed, so the shared features set does not alias the
                // array from the query.
                schemaInfo = new SchemaInfo(version, isVirgin, isPartiallyUpgraded, new HashSet<Guid>(guids), updateStaticFeatures);

                return SchemaStatus.OK;
            }
            catch (DalConnectionFailedException)
            {
                // Known DAL failures map to specific statuses; only unexpected exceptions are
                // logged.
                return SchemaStatus.ConnectionFailed;
            }
            catch (DalAuthenticationException)
            {
                return SchemaStatus.AuthenticationFailed;
            }
            catch (DalDatabaseNotFoundException)
            {
                return SchemaStatus.DatabaseNotFound;
            }
            catch (DalProcedureNotFoundException)
            {
                return SchemaStatus.ProcedureNotFound;
            }
            catch (Exception ex)
            {
                TraceErr("GetSchemaInfo: Failed: {0}", ex);
                return SchemaStatus.UnknownError;
            }
        }

        /// <summary>
        /// Discover database updates from the provided user path
        /// </summary>
        /// <param name="path">path for XDU files</param>
        /// <param name="targetService">Target service, e.g. "fma.schemaset"</param>
        /// <param name="targetDataStore">Target data store, e.g. "site_site". Null for site database</param>
        /// <param name="saveMissingUpdates">Insert updates into the schemaset if the service does not find a compatible update</param>
        /// <returns>True, if the data store can be updated, false otherwise</returns>
        public bool DiscoverDbUpdates(string path, string targetService, string targetDataStore = null, bool saveMissingUpdates = false)
        {
            TraceEntryExit("SchemeProbeDAL: DiscoverDbUpdates >>> ");

            var needsUpdate = false;

            // This must run before the loop, since ExtendedUpdatePackageSupport, checked for equal
            // update versions, depends on the probe support version cached here.
            SetProbeSupportVersion();

            var knownUpdates = GetKnownSchemaUpdates();

            // Each file is handled alone; any parse, checksum or save error only skips that file
            // through the catch below.
            var files = XduSupport.GetXduFiles(path);

            foreach (var file in files)
            {
                TraceMsg("DiscoverDbUpdates: Processing XDU file {0} ", file);

                try
                {
                    // Extract the required data from the XDU file
                    var doc = new XmlDocument() { XmlResolver = null };
                    // External entities and DTDs are not resolved while the package file is
                    // loaded.
                    XmlReaderSettings settings = new XmlReaderSettings() { XmlResolver = null, DtdProcessing = DtdProcessing.Ignore };

                    using (XmlReader reader = XmlReader.Create(file, settings))
                    {
                        doc.Load(reader);
                    }
                    var dbType = XduSupport.GetRequiredValue(doc, "dbType");
                    var service = XduSupport.GetRequiredValue(doc, "targetService");
                    var checksum = XduSupport.GetRequiredValue(doc, "checksum");
                    // Invalid Base64, bool or version text throws here and the file is skipped as
                    // badly formed.
                    var script = Convert.FromBase64String(XduSupport.GetRequiredValue(doc, "script"));
                    var exclusive = bool.Parse(XduSupport.GetRequiredValue(doc, "exclusive"));
                    Version fromVersion = new Version(XduSupport.GetRequiredValue(doc, "from"));
                    Version toVersion = new Version(XduSupport.GetRequiredValue(doc, "to"));
                    var updateVersion = new Version(XduSupport.GetRequiredValue(doc, "version"));

                    var checksumSHA1 = XduSupport.GetOptionalValue(doc, "checksum-sha1");
                    var checksumSHA512 = XduSupport.GetOptionalValue(doc, "checksum-sha512");

                    var dataStore = XduSupport.GetOptionalValue(doc, "secondaryDataStore");

                    var base64ReferenceSchema = XduSupport.GetOptionalValue(doc, "referenceSchema");

                    byte[] referenceSchemaData = null;
                    string referenceSchemaChecksumSHA1 = null;
                    string referenceSchemaChecksumSHA512 = null;

                    // assign reference schema and checksums only when a reference schema exists
                    if (base64ReferenceSchema != null)
                    {
                        referenceSchemaData = Convert.FromBase64String(base64ReferenceSchema);
                        // When a reference schema is present, its SHA1 checksum is required; the
                        // SHA512 one stays optional.
                        referenceSchemaChecksumSHA1 = XduSupport.GetRequiredValue(doc, "referenceSchemaChecksum-sha1");
                        referenceSchemaChecksumSHA512 = XduSupport.GetOptionalValue(doc, "referenceSchemaChecksum-sha512");
                    }

                    // Checksums are validated before the applicability test, so a corrupt package
                    // is logged as badly formed even if it targets another service.
                    XduSupport.ValidateScriptChecksum(file, script, checksum, checksumSHA1, checksumSHA512);
                    XduSupport.ValidateReferenceSchemaChecksum(file, referenceSchemaData, referenceSchemaChecksumSHA1, referenceSchemaChecksumSHA512);

                    // See if the update applies to this service to data store.

                    // Valid if the followings are true:
                    // a) Database type is SqlServer,
                    // b) Target service matches,
                    // c) targetDataStore needs to be passed for a non-site data store and should not for a site data store.
                    // d) dataStore must not be null and target data store matches

                    if (!dbType.Equals("SqlServer", StringComparison.OrdinalIgnoreCase)
                        || !service.Equals(targetService, StringComparison.OrdinalIgnoreCase)
                        || (targetDataStore == null) != (dataStore == null)
                        || (targetDataStore != null && !dataStore.Equals(targetDataStore, StringComparison.OrdinalIgnoreCase)))
                    {
                        // Site updates carry no secondaryDataStore; a file with one is ignored
                        // when targetDataStore is null, and the reverse.
                        TraceMsg("DiscoverDbUpdates: XDU file {0}: does not apply to service {1}, data store {2}, ignored", file, targetService, targetDataStore ?? "<site>");
                        continue;
                    }

                    // See if a matching update already exists
                    var thisUpdate = knownUpdates.FirstOrDefault(upd => upd.FromVersion == fromVersion && upd.ToVersion == toVersion);
                    // Updates are matched on the from/to pair only; the package's own version
                    // decides whether the stored one is replaced.
                    if (thisUpdate != null)
                    {
                        var existingUpdate = true;

                        // it exists indeed, however might be older

                        if (updateVersion > thisUpdate.UpdateVersion)
                        {
                            // Discovered package is newer than the one in the database.
                            TraceMsg("DiscoverDbUpdates: XDU file {0}: update package is newer than version in database", file);
                            // A newer package for the same step is saved again.
                            existingUpdate = false;
                        }
                        else if ((updateVersion == thisUpdate.UpdateVersion) && ExtendedUpdatePackageSupport)
                        {
                            // Reference Schema and Checksum-SHA1 can be added for a redelivered patch. A compatible service allows it.
                            var addsReferenceSchema = referenceSchemaData != null && !thisUpdate.ContainsReferenceSchema;
                            var addsChecksumSha1 = checksumSHA1 != null && thisUpdate.ChecksumSHA1 == null;

                            if (addsReferenceSchema || addsChecksumSha1)
                            {
                                TraceMsg("DiscoverDbUpdates: XDU file {0}: update package contains additional data not in database", file);
                                // An equal-version package counts as new only when it adds a
                                // reference schema or SHA1 checksum the stored one lacks.
                                existingUpdate = false;
                            }
                        }

                        if (existingUpdate)
                        {
                            TraceMsg("DiscoverDbUpdates: XDU file {0}: update for schema {1}=>{2} (v{3}) already in database, ignored", file, fromVersion, toVersion, updateVersion);
                            continue;
                        }
                    }

                    needsUpdate = true;

                    if (!saveMissingUpdates)
                    {
                        // Without saving, one applicable missing package is enough to answer true,
                        // so the remaining files are not read.
                        break;
                    }

                    TraceMsg("DiscoverDbUpdates: XDU file {0}: saving update for schema {1}=>{2} (v{3}) to database", file, fromVersion, toVersion, updateVersion);

                    // Save this datastore upgrade script to the database
                    SaveUpdatePackage(fromVersion.ToString(), toVersion.ToString(), updateVersion.ToString(), exclusive, script, checksum, checksumSHA1, referenceSchemaData);
                }
                catch (Exception e)
                {
                    // Only the message is logged; the loop continues with the next file.
                    TraceErr("DiscoverDbUpdates: Badly formed XDU file {0} : {1}", file, e.Message);
                }
            }

            TraceEntryExit("SchemeProbeDAL: DiscoverDbUpdates <<< ");

            return needsUpdate;
        }

        /// <summary>
        /// Get a list of versions known to the schema updates. If reachableOnly is true, only return those versions reachable from the current schema version
        /// </summary>
        /// <param name="reachableOnly">If true, only those versions reachable from the schema's current version. If false, all known versions</param>
        /// <returns>List of schema versions known to the existing schema updates</returns>
        public Version[] GetSchemaKnownVersions(bool reachableOnly)
        {
            // Versions are compared with Version equality; "1.2" and "1.2.0" are different keys.
            TraceEntryExit($"{nameof(GetSchemaKnownVersions)}: entry, reachable = {reachableOnly}");

            var from = GetSchemaVersion();

            var updates = GetKnownSchemaUpdates();

            var versions = new HashSet<Version>();

            // start with the current schema version
            versions.Add(from);

            if (reachableOnly)
            {
                // similar to FindUpdatePathBetween, but leading to all reachable versions instead of specific ones
                bool foundSomething;

                // Repeats until a full pass adds nothing; the visited set ends the loop even when
                // updates form cycles.
                do
                {
                    foundSomething = false;

                    foreach (var u in updates)
                    {
                        if (versions.Contains(u.FromVersion) && !versions.Contains(u.ToVersion))
                        {
                            TraceMsg($"{nameof(GetSchemaKnownVersions)}: version {u.ToVersion} is reachable");
                            versions.Add(u.ToVersion);
                            foundSomething = true;
                        }
                    }
                } while (foundSomething);
            }
            else // "all" versions - simply all FromVersion and ToVersion from present updates
            {
                // Without reachability, every version named by any update is returned, plus the
                // current version.
                versions.UnionWith(updates.Select(kv => kv.FromVersion));
                versions.UnionWith(updates.Select(kv => kv.ToVersion));
            }

            TraceEntryExit($"{nameof(GetSchemaKnownVersions)}: exit, return {versions.Count} target versions");

            return versions.ToArray();
        }

        /// <summary>
        /// Get upgrade script for a specific component schema
        /// </summary>
        /// <param name="serviceName">Name of the service to upgrade; used for logging</param>
        /// <param name="dbName">Name of the database to upgrade</param>
        /// <param name="finalVersion">Required schema version to upgrade to</param>
        /// <param name="isAzureDatabase">True for an Azure database; the tempdb fallback statements are then removed from the script</param>
        /// <returns>A Tuple of items { script, startupBackupRequired, complete } with SQL update script to apply; boolean whether script requires startup backup, boolean whether an update path also leads from the target version back to the current version. Null script if no update path is found.</returns>
        public ValueTuple<string, bool, bool> GetSchemaUpdateScript(string serviceName, string dbName, Version finalVersion, bool isAzureDatabase)
        {
            // Read schema packages from database
            var schemaVersion = GetSchemaVersion();
            var schemaUpdates = GetKnownSchemaUpdates();

            // Work out the update path
            var updatesToPerform = FindUpdatePathBetween(schemaVersion, finalVersion, schemaUpdates);
            if (updatesToPerform == null)
            {
                return (null, false, false);
            }

            // Collect update scripts along the found path
            var updatesData = new List<UpdateData>();
            var currentVersion = schemaVersion;
            var startupBackupRequired = false;
            var currentUpdate = updatesToPerform;
            // The path is a chain of steps; each step's script is read for the pair (version
            // reached so far, step target). For example, 1.0→1.1→2.0 reads (1.0,1.1) then
            // (1.1,2.0).
            do
            {
                bool reqStartupBackup;
                byte[] scriptData;
                GetUpdatePackage(currentVersion.ToString(), currentUpdate.ToVersion.ToString(), out reqStartupBackup, out scriptData);

                updatesData.Add(new UpdateData(currentVersion.ToString(), currentUpdate.ToVersion.ToString(), scriptData));

                // Any update requiring a startup backup makes the whole script require one
                if (reqStartupBackup)
                {
                    startupBackupRequired = true;
                }

                // Follow request until we reach the end
                currentVersion = currentUpdate.ToVersion;
                currentUpdate = currentUpdate.NextStep;
            } while (currentUpdate != null);

            // Build update scripts
            var schemaUpdateScript = new StringBuilder();
            // The header shows the overall versions; each part header below shows its own step.
            schemaUpdateScript.AppendFormat(CultureInfo.InvariantCulture, SqlUpdateHeader, serviceName, schemaVersion, finalVersion, dbName);
            int part = 1;
            foreach (var update in updatesData)
            {
                // Only part 1 is marked exclusive, and only when some step along the path needs a
                // startup backup.
                var exclusive = startupBackupRequired && part == 1; // first step on the startup backup path is exclusive
                AppendUpdateScript(part, part == updatesData.Count, exclusive, TxProvider.SchemaName, update.FromVersion, update.ToVersion, update.ScriptData, schemaUpdateScript);
                part++;
            }

            string finalUpdateScript = schemaUpdateScript.ToString();

            if (isAzureDatabase)
            {
                // Azure databases do not allow switching to tempdb; drop those fallback statements
                var tempdbFallback = new Regex("(\r\n|\n|\r)if @@error <> 0 begin use \\[tempdb\\] end(\r\n|\n|\r)go(\r\n|\n|\r)", RegexOptions.Compiled);
                // "$1" keeps the line break before the removed block, so the statements on either
                // side stay on separate lines.
                finalUpdateScript = tempdbFallback.Replace(finalUpdateScript, "$1");
            }

            // True only when the stored updates also lead from the target version back to the
            // current one.
            bool complete = FindUpdatePathBetween(finalVersion, schemaVersion, schemaUpdates) != null;

            return (finalUpdateScript, startupBackupRequired, complete);
        }

        /// <summary>
        /// Implements <see cref="ISchemaProbeDal.ReferenceSchema"/>
        /// </summary>
        public XDocument ReferenceSchema
        {
            get
            {
                try
                {
                    var version = GetSchemaVersion();

                    GetReferenceSchema(version.ToString(), out var referenceSchemaData);

                    // No stored reference schema for the current version gives null, not an
                    // exception.
                    if (referenceSchemaData == null)
                        return null;

                    var refSchema = XduSupport.Decompress(referenceSchemaData);

                    return XDocument.Parse(refSchema);
                }
                catch (Exception ex)
                {
                    TraceMsg($"{nameof(GetReferenceSchema)}(): failed: {ex}");
                    // Any failure, including a bad compressed stream or bad XML, gives null;
                    // callers cannot tell it apart from a missing schema.
                    return null;
                }
            }
        }

        #region static methods

        /// <summary>
        /// Implements <see cref="ISchemaProbeDal.GetForeignDBSmoProperties"/>
        /// </summary>
        public static IDictionary<string, string> GetForeignDBSmoProperties(string connectionString, string login = null, SecureString password = null)
        {
            SqlCredential credentials = null;

            // A login makes a password required; without a login, credentials stay null and the
            // connection string alone is used.
            if (string.IsNullOrEmpty(login) == false)
            {
                if (password == null || password.Length <= 0)
                {
                    throw new ArgumentException("Password must be specified for login", nameof(password));
                }

                credentials = new SqlCredential(login, password);
            }

            var extraData = new Dictionary<string, string>();
            ProbeDatabaseHelper.AddSmoProperties(extraData, connectionString, credentials);

            return extraData;
        }

        /// <summary>
        /// Loads the generated schema.
        /// </summary>
        /// <param name="dbType">DatabaseType to load schema for.</param>
        /// <returns>Collection of <see cref="ComponentSchema"/>.</returns>
        [SchemaLoader]
        public static IEnumerable<ComponentSchema> LoadSdkSchema(DatabaseType dbType)
        {
            if (dbType != DatabaseType.SqlServer)
            {
                throw new ArgumentException("Unsupported database: " + dbType);
            }

            return new[]
            {
                SqlBuilder.LoadComponentSchema(typeof(SchemaProbeDal).Namespace + ".Generated.SchemaProbe_Sdk_SqlServer.sqlz"),
            };
        }

        #endregion
        /// <summary>
        /// Determine the level of SchemaProbe functionality installed, and cache it using the SchemaProbeDal
        /// properties, where functions that need it can quickly find it.
        /// </summary>
        private void SetProbeSupportVersion()
        {
            try
            {
                // A schema without the probe version procedure counts as level 1.
                ProbeSupportVersion = GetSchemaProbeVersion();
            }
            catch (DalProcedureNotFoundException)
            {
                ProbeSupportVersion = 1;
            }

            TraceMsg($"{nameof(SetProbeSupportVersion)}: probe support in schema: version #{ProbeSupportVersion}");
        }

        /// <summary>
        /// Convert a schema access exception into a service status.
        /// </summary>
        /// <param name="errorData">The error data gathered during the SchemaProbe</param>
        /// <param name="exception">The schema access exception to explain</param>
        /// <returns>The converted error status, to be returned by the service.</returns>
        private static ServiceStatus ExceptionToServiceStatus(Dictionary<string, string> errorData, Exception exception)
        {
            var status = ServiceStatus.E_FAIL;

            // SQL details are recorded for any DalDataStoreException, even when the status stays
            // E_FAIL.
            if (exception is DalDataStoreException dds)
            {
                errorData["SqlErrorText"] = dds.SqlErrorText;
                errorData["SqlErrorNumber"] = Convert.ToString(dds.SqlErrorNumber, CultureInfo.InvariantCulture);
                errorData["ConnectionString"] = dds.ConnectionString;
                errorData["DataSource"] = dds.DataSource;
            }

            if (exception is DalConnectionFailedException)
            {
                status = ServiceStatus.E_DB_CONN_FAILED;
            }
            else if (exception is DalAuthenticationException)
            {
                status = ServiceStatus.E_DB_AUTHENTICATION_FAILED;
            }
            else if (exception is DalDatabaseNotFoundException)
            {
                status = ServiceStatus.E_NO_DB;
            }
            else if (exception is DalProcedureNotFoundException)
            {
                status = ServiceStatus.E_PROCEDURE_NOT_FOUND;
            }

            return status;
        }

        /// <summary>
        /// Searches set of updates for a path between given versions
        /// </summary>
        /// <param name="fromVersion">starting version</param>
        /// <param name="toVersion">final version</param>
        /// <param name="schemaUpdates">available schema updates to search in</param>
        /// <returns>Update path as list of update versions; null if path not found</returns>
        private static UpdateStep FindUpdatePathBetween(Version fromVersion, Version toVersion, IEnumerable<UpdatePackageDetails> schemaUpdates)
        {
            // Equal versions give null, the same result as "no path", so callers must not treat
            // null as an error by itself.
            if (fromVersion == toVersion)
            {
                return null;
            }

            // Breadth-first search backward from the target; each from-version is entered once, so
            // the first match is a path with the fewest steps.
            var handledVersions = new HashSet<Version>();

            var targetNodes = new List<UpdateStep>();
            targetNodes.Add(new UpdateStep(toVersion, null));

            do
            {
                foreach (var toStep in targetNodes)
                {
                    foreach (var schupdate in schemaUpdates)
                    {
                        if (schupdate.ToVersion != toStep.ToVersion)
                        {
                            continue;
                        }

                        var fromVersion2 = schupdate.FromVersion;

                        if (handledVersions.Contains(fromVersion2))
                        {
                            continue;
                        }

                        // The returned step's ToVersion is the first hop after fromVersion;
                        // NextStep links lead on to toVersion, whose step has NextStep null.
                        if (fromVersion2 == fromVersion)
                        {
                            return toStep;
                        }

                        handledVersions.Add(fromVersion2);
                        toStep.FromVersions.Add(fromVersion2);
                    }
                }

                var promotedFromVersions = new List<UpdateStep>();

                foreach (var toStep in targetNodes)
                {
                    // Each earlier version becomes a node pointing at the step it leads into,
                    // which builds the chain returned above.
                    promotedFromVersions.AddRange(toStep.FromVersions.Select(from => new UpdateStep(from, toStep)));
                }

                targetNodes = promotedFromVersions;
            } while (targetNodes.Count > 0);

            return null;
        }

        /// <summary>
        /// Appends update script read from a byte array
        /// </summary>
        /// <param name="part">sequence number (for the progress report)</param>
        /// <param name="isLastPart">true if this is the last part of the update sequence</param>
        /// <param name="exclusive">true if update must be performed exclusively, when nobody is using the database</param>
        /// <param name="schemaName">name of the schema/database to be updated</param>
        /// <param name="fromVersion">schema update source version - for logging</param>
        /// <param name="toVersion">schema update target version - for logging</param>
        /// <param name="scriptData">compressed update script data</param>
        /// <param name="script">updated string with the new script added</param>
        private static void AppendUpdateScript(int part, bool isLastPart, bool exclusive, string schemaName, string fromVersion, string toVersion, byte[] scriptData, StringBuilder script)
        {
            // Each part is wrapped in StartUpdate/EndUpdate calls, with the decompressed step
            // script between them.
            script.AppendFormat(CultureInfo.InvariantCulture, SqlUpdateSectionHeader, part, fromVersion, toVersion, schemaName, exclusive ? 1 : 0);
            script.Append(XduSupport.Decompress(scriptData));
            script.AppendFormat(CultureInfo.InvariantCulture, SqlUpdateSectionFooter, schemaName, isLastPart ? 1 : 0);
        }


        /// <summary>
        /// Internal helper for connecting to SQL database using both credential and connection string
        /// </summary>
        /// <param name="connectionString">DB connection string; contains both server and database name</param>
        /// <param name="credentials">Credentials for accessing DB as non-default user</param>
        /// <returns>A triple containing: server connection string, database name, and credential object</returns>
        internal static (string connectionString, string databaseName, Microsoft.Data.SqlClient.SqlCredential credential) GetSmoConnectionInfo(
            string connectionString,
            SqlCredential credentials)
        {
            var originalConnectionString = new SqlConnectionStringBuilder(connectionString);
            var smoConnectionString = new Microsoft.Data.SqlClient.SqlConnectionStringBuilder(connectionString);
            // certificates stay validated where the original connection asks for encryption without trusting the server
            smoConnectionString.TrustServerCertificate = !originalConnectionString.Encrypt || originalConnectionString.TrustServerCertificate;
            var databaseName = smoConnectionString.InitialCatalog;

            // Initial Catalog is removed so the SMO connection is made at server level; the name
            // is returned separately for the URN lookup.
            smoConnectionString.Remove("Initial Catalog");

            // We do not need the failover partner
            smoConnectionString.Remove("Failover Partner");

            // The credential is rebuilt for Microsoft.Data.SqlClient, since SMO uses that client
            // and not System.Data.SqlClient.
            var smoCredentials = credentials != null ? new Microsoft.Data.SqlClient.SqlCredential(credentials.UserId, credentials.Password) : null;

            return (smoConnectionString.ConnectionString, databaseName, smoCredentials);
        }

        /// <summary>
        /// Gets the Smo database object of the given name directly by its URN, without enumerating the server's databases
        /// </summary>
        /// <param name="server">Open connection to top-level containing server</param>
        /// <param name="databaseName">Database name</param>
        /// <returns>Returns the database object</returns>
        internal static Database GetSmoDatabase(Server server, string databaseName)
        {
            // The name is escaped for the URN filter, so quotes in a database name do not break
            // the expression.
            return (Database)server.GetSmoObject($"{server.Urn}/Database[@Name='{Urn.EscapeString(databaseName)}']");
        }

        /// <summary>
        /// Reads the schema version from the query result
        /// </summary>
        protected override Version GetSchemaVersion_Reader(DbDataReader _query)
        {
            _query.Read();
            return new Version((string)_query["Version"]);
        }

        /// <summary>
        /// Reads the schema version from the query result
        /// </summary>
        protected override async Task<Version> GetSchemaVersion_ReaderAsync(DbDataReader _query, CancellationToken cancellationToken = default)
        {
            await _query.ReadAsync(cancellationToken).ConfigureAwait(false);
            return new Version((string)_query["Version"]);
        }

        /// <summary>
        /// Reads the feature GUIDs from the query result
        /// </summary>
        protected override Guid[] GetSchemaFeatureGuids_Reader(DbDataReader _query)
        {
            return _query.Cast<IDataRecord>()
                         .Select(row => (Guid)row["Guid"])
                         .ToArray();
        }

        /// <summary>
        /// Reads the feature GUIDs from the query result
        /// </summary>
        protected override async Task<Guid[]> GetSchemaFeatureGuids_ReaderAsync(DbDataReader _query, CancellationToken cancellationToken = default)
        {
            var guids = new List<Guid>();

            while (await _query.ReadAsync(cancellationToken).ConfigureAwait(false))
            {
                guids.Add((Guid)_query["Guid"]);
            }

            return guids.ToArray();
        }

        /// <summary>
        /// Reads the known schema updates from the query result
        /// </summary>
        protected override IList<UpdatePackageDetails> GetKnownSchemaUpdates_Reader(DbDataReader _query)
        {
            var knownUpdates = new List<UpdatePackageDetails>();

            foreach (var row in _query.Cast<IDataRecord>())
            {
                string checksumSHA1 = null;
                var containsReferenceSchema = false;

                // Four columns or fewer means the schema predates SHA1 and reference schema
                // columns; those fields then stay null and false.
                if (row.FieldCount > 4)
                {
                    var checksumValue = row["SHA1Checksum"];
                    if (checksumValue != DBNull.Value)
                    {
                        checksumSHA1 = (string)checksumValue;
                    }

                    containsReferenceSchema = (bool)row["ContainsReferenceSchema"];
                }

                knownUpdates.Add(new UpdatePackageDetails((string)row["FromVersion"], (string)row["ToVersion"], (string)row["UpdateVersion"], (string)row["Checksum"], checksumSHA1, containsReferenceSchema));
            }

            return knownUpdates;
        }

        /// <summary>
        /// Reads the known schema updates from the query result
        /// </summary>
        protected override async Task<IList<UpdatePackageDetails>> GetKnownSchemaUpdates_ReaderAsync(DbDataReader _query, CancellationToken cancellationToken = default)
        {
            var knownUpdates = new List<UpdatePackageDetails>();

            while (await _query.ReadAsync(cancellationToken).ConfigureAwait(false))
            {
                string checksumSHA1 = null;
                var containsReferenceSchema = false;

                // Same column-count rule as the synchronous reader: four columns or fewer leave
                // SHA1 null and the reference schema flag false.
                if (_query.FieldCount > 4)
                {
                    var checksumValue = _query["SHA1Checksum"];
                    if (checksumValue != DBNull.Value)
                    {
                        checksumSHA1 = (string)checksumValue;
                    }

                    containsReferenceSchema = (bool)_query["ContainsReferenceSchema"];
                }

                knownUpdates.Add(new UpdatePackageDetails((string)_query["FromVersion"], (string)_query["ToVersion"], (string)_query["UpdateVersion"], (string)_query["Checksum"], checksumSHA1, containsReferenceSchema));
            }

            return knownUpdates;
        }

        /// <summary>
        /// Reads whether read committed snapshot is on from the query result
        /// </summary>
        protected override bool GetReadCommittedSnapshot_Reader(DbDataReader _query)
        {
            _query.Read();
            return (bool)_query["IsReadCommittedSnapshotOn"];
        }

        /// <summary>
        /// Reads whether read committed snapshot is on from the query result
        /// </summary>
        protected override async Task<bool> GetReadCommittedSnapshot_ReaderAsync(DbDataReader _query, CancellationToken cancellationToken = default)
        {
            await _query.ReadAsync(cancellationToken).ConfigureAwait(false);
            return (bool)_query["IsReadCommittedSnapshotOn"];
        }

    }


    internal class UpdateData
    {
        internal string FromVersion { get; private set; }

        internal string ToVersion { get; private set; }

        internal byte[] ScriptData { get; private set; }

        internal UpdateData(string fromVersion, string toVersion, byte[] scriptData)
        {
            FromVersion = fromVersion;
            ToVersion = toVersion;
            ScriptData = scriptData;
        }
    }

    /// <summary>
    /// One node of a found update path: ToVersion is where this step ends, NextStep continues
    /// toward the final target, and FromVersions is used only during the search.
    /// </summary>
    internal class UpdateStep
    {
        internal UpdateStep NextStep { get; private set; }

        internal Version ToVersion { get; private set; }

        internal List<Version> FromVersions { get; private set; }

        internal UpdateStep(Version to, UpdateStep nextStep)
        {
            ToVersion = to;
            NextStep = nextStep;
            FromVersions = new List<Version>();
        }
    }
}
