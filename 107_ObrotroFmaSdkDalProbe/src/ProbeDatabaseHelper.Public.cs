namespace Obrotro.Fma.Sdk.Dal.Probe
{
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;

    using Obrotro.Fma.Sdk.Utilities;
    using Obrotro.Fma.Sdk.Utilities.Logging;

    /// <summary>
    ///     Provides details about the database to which an FMA service is connected. Where a
    ///     connection cannot be made to a mirror or AlwaysOn Availability Group (AAG) replica,
    ///     the SqlConnection.ConnectionString's "Data Source" server is the Principal / Primary.
    /// </summary>
    internal static class ProbeDatabaseHelper
    {
        /// <summary>
        /// SQL error number matched against the inner SqlException in AddSmoProperty; those
        /// failures are logged as messages, not errors, and the key is left unset.
        /// </summary>
        private const int PermissionDeniedOnObject = 300;

        /// <summary>
        ///     Completes missing database data in extraData from information collected from the server though SQL Management Objects (SMO).
        /// </summary>
        /// <param name="extraData">The dictionary to be completed with information about the database.</param>
        /// <param name="connectionString">
        ///     The connection string to the database. This is typically obtained from
        ///     ConnectionInformation.XdConnectionInfo.GetConnectionString()
        /// </param>
        /// <param name="credentials">
        ///     The <see cref="SqlCredential"/> to use to authenticate to the SQL Server. This is typically obtained from
        ///     ConnectionInformation.XdConnectionInfo.GetCredential()
        /// </param>
        internal static void AddSmoProperties(this Dictionary<string, string> extraData, string connectionString, SqlCredential credentials)
        {
            // Any failure here is logged and swallowed, so callers always get extraData back with
            // whatever keys were filled before the failure, and the trace loop below still runs.
            try
            {
                (string newConnectionString, string agName, Microsoft.Data.SqlClient.SqlCredential newCredentials) = SchemaProbeDal.GetSmoConnectionInfo(connectionString, credentials);

                // The SMO connection uses the connection string and credentials from
                // GetSmoConnectionInfo, not the ones passed in; the same pair is reused for
                // mirroring and replica connections.
                using (var sqlConnection = new Microsoft.Data.SqlClient.SqlConnection(newConnectionString, newCredentials))
                {
                    var serverConnection = new Microsoft.SqlServer.Management.Common.ServerConnection(sqlConnection);
                    var server = new Microsoft.SqlServer.Management.Smo.Server(serverConnection);

                    AddSmoProperty(extraData, "Server.Version", () => server.VersionString);
                    AddSmoProperty(extraData, "Server.IsClustered", () => server.IsClustered);

                    var connectedDatabase = SchemaProbeDal.GetSmoDatabase(server, agName);

                    AddSmoProperty(extraData, "Database.Status", () => connectedDatabase.Status);
                    AddSmoProperty(extraData, "Database.RecoveryModel", () => connectedDatabase.RecoveryModel);
                    // A default DateTime is written as an empty string rather than as a formatted
                    // date, so consumers can tell "no backup recorded" from a real date.
                    AddSmoProperty(extraData, "Database.LastBackupDate", () => connectedDatabase.LastBackupDate != default(System.DateTime) ? connectedDatabase.LastBackupDate.ToString(System.Globalization.CultureInfo.InvariantCulture) : string.Empty);
                    AddSmoProperty(extraData, "Database.IsReadCommittedSnapshotOn", () => connectedDatabase.IsReadCommittedSnapshotOn);
                    AddSmoProperty(extraData, "Database.Collation", () => connectedDatabase.Collation);

                    // AddSmoProperty returns the value it stored, or null when reading it failed,
                    // so a failed read skips the mirroring block.
                    string mirroringStatus = AddSmoProperty(extraData, "Database.IsMirroringEnabled", () => connectedDatabase.IsMirroringEnabled);

                    // Compared to bool.TrueString because the value was turned into a string with
                    // the invariant culture, which gives "True" for true.
                    if (mirroringStatus == bool.TrueString)
                    {
                        // The database acts as a database mirroring server
                        AddMirroringProperties(extraData, server, connectedDatabase, newConnectionString, newCredentials);
                    }

                    // A null return (read failed) and an empty name both skip the availability
                    // group block.
                    string availabilityGroupName = AddSmoProperty(extraData, "Database.AvailabilityGroupName", () => connectedDatabase.AvailabilityGroupName);
                    if (!string.IsNullOrEmpty(availabilityGroupName))
                    {
                        // The database is an availability group (AG) database
                        AddAvailabilityGroupProperties(extraData, server, connectedDatabase, availabilityGroupName, newConnectionString, newCredentials);
                    }

                    // Disconnect is called explicitly because the ServerConnection wraps the
                    // SqlConnection disposed by the using block; if an exception is thrown first,
                    // only the using block's dispose runs.
                    serverConnection.Disconnect();
                }
            }
#pragma warning disable CA1031 // Do not catch general exception types
            catch (System.Exception e)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("ProbeDatabase: error retrieving SMO properties: {0}", e);
            }
#pragma warning restore CA1031 // Do not catch general exception types
            // Runs whether or not the SMO calls failed, logging every key, including those set by
            // the caller before this method.
            foreach (var kv in extraData)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("ProbeDatabase: ExtraData.Key={0}, Value={1}", kv.Key, kv.Value);
            }
        }

        private static void AddDatabaseServerProperty(this Dictionary<string, string> extraData, int n, ServerKeyType key, object val)
        {
            // Dashboard Database.Server info relies on this naming convention. Please update the Dashboard if you change it
            extraData[MakeServerKey(n, key)] = System.Convert.ToString(val, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static void AddDatabaseListenerProperty(this Dictionary<string, string> extraData, int n, ListenerKeyType key, System.Func<object> valFunc)
        {
            // Database.Listener info relies on this naming convention. Please update the Dashboard if you change it
            AddSmoProperty(extraData, MakeListenerKey(n, key), valFunc);
        }

        /// <summary>
        /// Stores the value under key and returns it; returns null and leaves any existing value
        /// for key untouched when valueFunc throws. Never throws, so one unreadable property does
        /// not stop the rest.
        /// </summary>
        private static string AddSmoProperty(this Dictionary<string, string> extraData, string key, System.Func<object> valueFunc)
        {
            string newValue;
            try
            {
                // The lambda delays each SMO property read until here, so its exception is caught
                // per key. A null value becomes an empty string.
                newValue = System.Convert.ToString(valueFunc(), System.Globalization.CultureInfo.InvariantCulture);
                extraData[key] = newValue;
                return newValue;
            }
            catch (Microsoft.SqlServer.Management.Common.ExecutionFailureException ex) when (ex.InnerException is SqlException sx && sx.Number == PermissionDeniedOnObject)
            {
                // We need to use TraceMsg vs. TraceErr because watchmen alerts on any failure even when we're
                // able to operate normally.
                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("Can't obtain SMO property {0}: {1}", key, sx.Message);
                return null;
            }
#pragma warning disable CA1031 // Do not catch general exception types
            catch (System.Exception e)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("Error obtaining SMO property {0}: {1}.", key, e);
                return null;
            }
#pragma warning restore CA1031 // Do not catch general exception types
        }

        /// <summary>
        ///     Adds the SQL Server name to the Extra Data, resolving where the name is not an FQDN
        /// </summary>
        /// <param name="serverConnectionString">The connection string to create connections to the server we want information about</param>
        /// <param name="credentials">The SQL credentials to use authenticate to the server</param>
        /// <param name="serverIndex">
        ///     The index into the Extra Data the server is expected to be located. Extra Data keys are
        ///     in the form of Database.Server.{serverIndex}.*
        /// </param>
        /// <param name="getServerName">
        ///     A function that retrieves the name of the server we want information about. This will
        ///     be stored in the property with the "Name" key
        /// </param>
        private static void AddServerInfo(this Dictionary<string, string> extraData, string serverConnectionString, Microsoft.Data.SqlClient.SqlCredential credentials, int serverIndex, System.Func<string> getServerName)
        {
            // NotAvailable means no server name was obtained, Fail means a name was obtained but
            // no connection succeeded, and Success means the server reported a NetName.
            ServerConnectionResult connectionResult = ServerConnectionResult.NotAvailable;
            string serverName = string.Empty;

            try
            {
                serverName = getServerName();
                if (string.IsNullOrEmpty(serverName))
                {
                    // Thrown so that the catch logs it and the finally still writes Name and
                    // ConnectionResult as NotAvailable.
                    throw new System.IO.InvalidDataException("getServerName() returned a null or empty server name.");
                }

                // Set before connecting so any exception from here on leaves the result as Fail.
                connectionResult = ServerConnectionResult.Fail;

                using (var sqlConnection = new Microsoft.Data.SqlClient.SqlConnection(serverConnectionString.ChangeServerName(serverName), credentials))
                {
                    var serverConnection = new Microsoft.SqlServer.Management.Common.ServerConnection(sqlConnection);
                    var server = new Microsoft.SqlServer.Management.Smo.Server(serverConnection);

                    // Upper-cased before the finally writes it, so names match the upper-cased
                    // names written for server 0 and the partner FQDN.
                    serverName = serverName.ToUpperInvariant();

                    if (!string.IsNullOrEmpty(server.NetName))
                    {
                        connectionResult = ServerConnectionResult.Success;
                    }

                    serverConnection.Disconnect();
                }
            }
#pragma warning disable CA1031 // Do not catch general exception types
            catch (System.Exception e)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("AddServerInfo: error connecting to server {0}. exception={1}: {2}", serverName, e.GetType(), e.Message);
            }
#pragma warning restore CA1031 // Do not catch general exception types
            finally
            {
                // Dashboard Database.Server relies on the structure of the extra data dictionary. Please update the Dashboard if you change it
                AddDatabaseServerProperty(extraData, serverIndex, ServerKeyType.Name, serverName);
                AddDatabaseServerProperty(extraData, serverIndex, ServerKeyType.ConnectionResult, connectionResult);
            }
        }

        private static string ChangeServerName(this string connectionString, string newServerName)
        {
            // Only the data source changes; database, security and other options are copied from
            // the given connection string.
            return new SqlConnectionStringBuilder(connectionString) { DataSource = newServerName }.ToString();
        }

        #region private SMO helpers

        // These methods need to be private so that we don't create assembly binding suppress messages where
        // things that use the DAL don't need SMO

        /// <summary>
        ///     Adds the extra information required for database durability (database mirroring). Assumptions:
        ///     Must be called after the server Extra Data has been set.
        /// </summary>
        /// <param name="extraData">A dictionary containing the database probe data.</param>
        /// <param name="server">An object with state information for interrogating a SQL Server instance.</param>
        /// <param name="serverConnectionString">The connection string to be used when checking the partner server's status.</param>
        /// <param name="database">A database object that contains information about a database to which this service is connected.</param>
        /// <param name="credentials">The credentials to be used when when checking the partner server's status.</param>
        private static void AddMirroringProperties(
            this Dictionary<string, string> extraData,
            Microsoft.SqlServer.Management.Smo.Server server,
            Microsoft.SqlServer.Management.Smo.Database database,
            string serverConnectionString,
            Microsoft.Data.SqlClient.SqlCredential credentials)
        {
            AddSmoProperty(extraData, "Database.MirroringStatus", () => database.MirroringStatus);
            // Index 0 is the connected server, marked Success without probing because the
            // connection above already succeeded. Index 1 is always the mirroring partner.
            AddSmoProperty(extraData, MakeServerKey(0, ServerKeyType.Name), () => server.Name.ToUpperInvariant());
            AddDatabaseServerProperty(extraData, 0, ServerKeyType.ConnectionResult, ServerConnectionResult.Success);

            // - MirroringPartnerInstance is the instance name of the mirroring partner server
            // - MirroringPartner is the partner's endpoint address, from which its FQDN is taken
            AddServerInfo(extraData, serverConnectionString, credentials, 1, () => database.MirroringPartnerInstance);
            AddSmoProperty(extraData, MakeServerKey(1, ServerKeyType.Fqdn), () => new System.Uri(database.MirroringPartner).Host.ToUpperInvariant());
        }

        private static void AddAvailabilityGroupProperties(
            this Dictionary<string, string> extraData,
            Microsoft.SqlServer.Management.Smo.Server server,
            Microsoft.SqlServer.Management.Smo.Database database,
            string availabilityGroupName,
            string serverConnectionString,
            Microsoft.Data.SqlClient.SqlCredential credentials)
        {
            AddSmoProperty(extraData, "Database.ContainmentType", () => database.ContainmentType);
            // Any failure is logged and ends the block; listeners and replicas written before it
            // stay in extraData.
            try
            {
                var availabilityGroup = server.AvailabilityGroups.OfType<Microsoft.SqlServer.Management.Smo.AvailabilityGroup>()
                    .FirstOrDefault(ag => ag.Name == availabilityGroupName);
                if (availabilityGroup == null)
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceErr("AddAvailabilityGroupProperties: Unable to get availability group {0} on server.", availabilityGroupName);
                    // Returns without writing listener or replica keys.
                    return;
                }

                var listeners = availabilityGroup.AvailabilityGroupListeners;
                for (int i = 0; i < listeners.Count; i++)
                {
                    var listener = listeners[i];
                    // Database.Listener info relies on MakeListenerKey naming convention. Please update the Dashboard if you change it.
                    AddDatabaseListenerProperty(extraData, i, ListenerKeyType.Name, () => listener.Name);
                    AddDatabaseListenerProperty(extraData, i, ListenerKeyType.Port, () => listener.PortNumber);
                    AddDatabaseListenerProperty(extraData, i, ListenerKeyType.State, () => listener.State);
                    AddDatabaseListenerProperty(extraData, i, ListenerKeyType.ClusterIPConfiguration, () => listener.ClusterIPConfiguration);
                }

                var replicas = availabilityGroup.AvailabilityReplicas;
                // Replicas use indexes from 0, the same Database.Server.{n} keys the mirroring
                // path uses; a database is handled by both paths only if it is mirrored and also
                // in a group, in which case later writes overwrite earlier ones.
                for (int i = 0; i < replicas.Count; i++)
                {
                    var replica = replicas[i];
                    AddServerInfo(extraData, serverConnectionString, credentials, i, () => replica.Name);
                    AddSmoProperty(extraData, MakeServerKey(i, ServerKeyType.Role), () => replica.Role);
                }
            }
#pragma warning disable CA1031 // Do not catch general exception types
            catch (System.Exception e)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("AddAvailabilityGroupProperties: Unexpected error: {0}: {1}", e.GetType(), e.Message);
            }
#pragma warning restore CA1031 // Do not catch general exception types
        }

        private enum ServerConnectionResult
        {
            Success, Fail, NotAvailable
        }

        private enum ServerKeyType
        {
            Name,
            Fqdn,
            ConnectionResult,
            Role
        }

        private static readonly IDictionary<ServerKeyType, string> serverKeyTypeToExtraDataKey = new Dictionary<ServerKeyType, string>
        {
            { ServerKeyType.Name, "Database.Server.{0}.Name" },
            { ServerKeyType.Fqdn, "Database.Server.{0}.Fqdn" },
            { ServerKeyType.ConnectionResult, "Database.Server.{0}.ConnectionResult" },
            { ServerKeyType.Role, "Database.Server.{0}.Role" }
        };

        private enum ListenerKeyType
        {
            Name,
            Port,
            State,
            ClusterIPConfiguration
        }

        private static readonly IDictionary<ListenerKeyType, string> listenerKeyTypeToExtraDataKey = new Dictionary<ListenerKeyType, string>
        {
            { ListenerKeyType.Name, "Database.Listener.{0}.Name" },
            { ListenerKeyType.Port, "Database.Listener.{0}.Port" },
            { ListenerKeyType.State, "Database.Listener.{0}.State" },
            { ListenerKeyType.ClusterIPConfiguration, "Database.Listener.{0}.ClusterIPConfiguration" }
        };

        private static string MakeServerKey(int n, ServerKeyType key)
        {
            // Example: n = 2 with Role gives "Database.Server.2.Role". A key type missing from the
            // map throws KeyNotFoundException.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, ProbeDatabaseHelper.serverKeyTypeToExtraDataKey[key], n);
        }

        private static string MakeListenerKey(int n, ListenerKeyType key)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, ProbeDatabaseHelper.listenerKeyTypeToExtraDataKey[key], n);
        }

        #endregion
    }
}
