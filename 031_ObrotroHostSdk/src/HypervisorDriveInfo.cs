/*
 * Keeps an in-memory set of hypervisor connections and their passwords for one PowerShell drive,
 * indexed two ways: by case-insensitive name, which holds the connection and password, and by
 * Guid, which holds only the name. Every id-based method first turns the Guid into a name through
 * the id map and then works on the name map, so add, remove and rename must update both maps
 * together. The address and metadata helpers edit arrays on the stored connection object in place,
 * and the metadata helpers also replace its Revision with a new Guid. The session's admin
 * endpoint, auth and trace values are kept as plain properties.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Xaxd.Wcf.Client.Models;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Security;

namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// Contains all connection related information to make new hypervisor cmdlets able to be called from sdk.
    /// </summary>
    public class HypervisorDriveInfo : PSDriveInfo
    {
        // Dictionary key is the connection Name     //// connection Name is considered CaseInsensitive
        // Tuple item #1 is the connection
        // Tuple item #2 is the connection secure password
        // Hypervisor name should not be needed, it can be retrieved through inspecting the object
        readonly IDictionary<string, (HypervisorConnection hypervisorConnection, SecureString connectionPassword)> connectionsListByName;
        // Dictionary key is the conection id
        // Dictionary value is the connection name
        readonly IDictionary<System.Guid, string> connectionsListById;

        internal HypervisorDriveInfo(PSDriveInfo driveInfo) : base(driveInfo)
        {
            // OrdinalIgnoreCase makes "Conn1" and "CONN1" the same key, so every name lookup,
            // duplicate check and rename below ignores case; the id map uses ordinary Guid
            // equality.
            connectionsListByName = new Dictionary<string, (HypervisorConnection, SecureString)>(System.StringComparer.OrdinalIgnoreCase);
            connectionsListById = new Dictionary<System.Guid, string>();
        }

        /// <summary>
        /// Auto-properties with no logic; nothing in this class reads them.
        /// </summary>
        public string AdminAddress { get; set; }
        public SdkBinding? AdminBinding { get; set; }
        public string BearerToken { get; set; }
        public string AdminClientIP { get; set; }
        public string TraceParent { get; set; }
        public string TraceState { get; set; }
        public string VirtualSiteId { get; set; }
        public CmdletAuthType AuthType { get; set; }

        internal IEnumerable<HypervisorConnection> GetAllHypervisorConnections()
        {
            // Select is lazy, so the connections are read when the result is enumerated; adding or
            // removing connections during that enumeration makes the dictionary throw
            // InvalidOperationException.
            return connectionsListByName.Values.Select(value => { return value.hypervisorConnection; });
        }

        internal (HypervisorConnection hypervisorConnection, SecureString connectionPassword) GetHypervisorConnectionById(System.Guid id)
        {
            // An unknown id returns the default tuple, in which both the connection and the
            // password are null, so callers must check for null rather than expect an exception.
            if (this.connectionsListById.ContainsKey(id))
            {
                string name = this.connectionsListById[id];
                return this.connectionsListByName[name];
            }
            else
            {
                return default;
            }
        }

        internal (HypervisorConnection hypervisorConnection, SecureString connectionPassword) GetHypervisorConnectionByName(string name)
        {
            // A null name makes ContainsKey throw ArgumentNullException; an unknown name returns
            // the default tuple, the same as the id lookup.
            if (!this.connectionsListByName.ContainsKey(name))
            {
                return default;
            }
            else
            {
                return this.connectionsListByName[name];
            }
        }

        internal ReturnRecord NewHypervisorConnection(HypervisorConnection connection, SecureString password)
        {
            // Only the name is checked, ignoring case; a duplicate name is reported as a status
            // record rather than an exception.
            if (connectionsListByName.ContainsKey(connection.HypervisorConnectionName))
            {
                return ReturnRecord.CreateRecord(HostStatus.HypervisorConnectionDuplicateObjectExists);
            }

            // Both maps are written here so that later id lookups can resolve through the name to
            // this entry and its password.
            connectionsListByName.Add(connection.HypervisorConnectionName, (connection, password));
            this.connectionsListById.Add(connection.HypervisorConnectionUid, connection.HypervisorConnectionName);

            return ReturnRecord.CreateRecord(HostStatus.Success);
        }

        internal bool RemoveHypervisorConnectionById(System.Guid id)
        {
            if (this.connectionsListById.ContainsKey(id))
            {
                string name = this.connectionsListById[id];
                // Entries are removed from both maps so that no id is left pointing at a name that
                // is gone.
                this.connectionsListById.Remove(id);
                this.connectionsListByName.Remove(name);

                return true;
            }

            return false;
        }

        internal bool RemoveHypervisorConnectionByName(string name)
        {
            if (connectionsListByName.ContainsKey(name))
            {
                // The name map is the only place the Guid is kept, so it is read before the entry
                // is removed.
                System.Guid uid = this.connectionsListByName[name].hypervisorConnection.HypervisorConnectionUid;
                this.connectionsListById.Remove(uid);
                this.connectionsListByName.Remove(name);

                return true;
            }

            return false;
        }

        internal bool RenameHypervisorConnectionById(System.Guid id, string newName, out HypervisorConnection connection)
        {
            if (this.connectionsListById.ContainsKey(id))
            {
                string name = this.connectionsListById[id];
                var conn = this.connectionsListByName[name];

                // A clash is allowed only when the new name matches the old one ignoring case.
                // Example: renaming "web" to "Web" finds "Web" already present, but the two are
                // equal under OrdinalIgnoreCase, so it continues and the stored key takes the new
                // casing.
                if (this.connectionsListByName.ContainsKey(newName) && !System.StringComparer.OrdinalIgnoreCase.Equals(name, newName))
                {
                    throw new System.ArgumentException("A connection with the same name already exists.", nameof(newName));
                }
                // The tuple is a copy, but the connection inside it is a reference, so this
                // changes the stored object itself.
                conn.hypervisorConnection.HypervisorConnectionName = newName;
                // update dictionary accordingly, key for one of the dictionaries is the connection name
                this.connectionsListById[conn.hypervisorConnection.HypervisorConnectionUid] = newName;
                // Remove must come before Add: for a case-only rename the key still exists, and
                // adding first would throw.
                this.connectionsListByName.Remove(name);
                this.connectionsListByName.Add(newName, conn);

                connection = conn.hypervisorConnection;

                return true;
            }

            connection = null;
            return false;
        }

        internal bool RenameHypervisorConnectionByName(string name, string newName, out HypervisorConnection connection)
        {
            if (connectionsListByName.ContainsKey(name))
            {
                var conn = this.connectionsListByName[name];

                // Same as the id version, except that `name` may differ in case from the stored
                // key; a clash with a different connection's name throws ArgumentException rather
                // than returning a status record.
                if (this.connectionsListByName.ContainsKey(newName) && !System.StringComparer.OrdinalIgnoreCase.Equals(name, newName))
                {
                    throw new System.ArgumentException("A connection with the same name already exists.", nameof(newName));
                }
                conn.hypervisorConnection.HypervisorConnectionName = newName;
                // update dictionary accordingly, key for one of the dictionaries is the connection name
                this.connectionsListById[conn.hypervisorConnection.HypervisorConnectionUid] = newName;
                this.connectionsListByName.Remove(name);
                this.connectionsListByName.Add(newName, conn);

                connection = conn.hypervisorConnection;

                return true;
            }

            connection = null;
            return false;
        }

        internal bool SetHypervisorConnectionByName(string name, HypervisorConnection connection, SecureString password)
        {
            if (connectionsListByName.ContainsKey(name))
            {
                // A null password keeps the stored one. The connection object is replaced as a
                // whole, but the map keys stay as `name` and the id entry, whatever name or uid
                // the new object carries.
                var conn = password != null ? (connection, password) : (connection, this.connectionsListByName[name].connectionPassword);
                this.connectionsListByName[name] = conn;
                return true;
            }

            return false;
        }

        internal bool SetHypervisorConnectionById(System.Guid id, HypervisorConnection connection, SecureString password)
        {
            if (this.connectionsListById.ContainsKey(id))
            {
                string name = this.connectionsListById[id];
                var conn = password != null ? (connection, password) : (connection, this.connectionsListByName[name].connectionPassword);
                this.connectionsListByName[name] = conn;
                return true;
            }

            return false;
        }

        internal (ReturnRecord rr, HypervisorConnection hypConn) AddHypervisorAddressToConnectionName(string name, string address)
        {
            // The indexer throws KeyNotFoundException for an unknown name, so the caller must
            // already know the connection exists.
            string[] addresses = this.connectionsListByName[name].hypervisorConnection.HypervisorAddress;
            HypervisorConnection conn;
            if (addresses != null)
            {
                var addrExists = false;
                foreach (string a in addresses)
                {
                    // Matching ignores case. Example: with ["host-a"] stored, adding "HOST-A"
                    // returns the duplicate status and a null connection, and leaves the array
                    // unchanged.
                    if (string.Compare(a, address, System.StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        addrExists = true;
                        break;
                    }
                }
                if (addrExists)
                {
                    return (ReturnRecord.CreateRecord(HostStatus.HypervisorConnectionAddressDuplicateObjectExists), default);
                }
                // Arrays have a fixed size, so the list copy is extended and a new array is
                // written back onto the connection.
                List<string> lstAddrs = addresses.ToList<string>();
                lstAddrs.Add(address);
                this.connectionsListByName[name].hypervisorConnection.HypervisorAddress = addresses = lstAddrs.ToArray();
                conn = this.connectionsListByName[name].hypervisorConnection;
            }
            else
            {
                // A connection with no address list gets a one-element array holding the new
                // address.
                this.connectionsListByName[name].hypervisorConnection.HypervisorAddress = new string[] { address };
                conn = this.connectionsListByName[name].hypervisorConnection;
            }
            return (ReturnRecord.CreateRecord(HostStatus.Success), conn);
        }

        internal (ReturnRecord rr, HypervisorConnection hypConn) AddHypervisorAddressToConnectionUid(System.Guid uid, string address)
        {
            // The id indexer throws KeyNotFoundException for an unknown uid, unlike the lookup
            // methods above.
            string name = this.connectionsListById[uid];
            return AddHypervisorAddressToConnectionName(name, address);
        }

        internal (ReturnRecord rr, HypervisorConnection hypConn) RemoveHypervisorAddressForConnectionName(string name, string address)
        {
            var foundAddress = false;
            // A null or empty address clears the whole address list and still returns Success.
            if (string.IsNullOrEmpty(address))
            {
                this.connectionsListByName[name].hypervisorConnection.HypervisorAddress = null;
            }
            else
            {
                string[] addresses = this.connectionsListByName[name].hypervisorConnection.HypervisorAddress;
                // When the list is already null and an address is given, nothing is searched, the
                // null stays, and Success is returned rather than the does-not-exist status.
                if (addresses != null)
                {
                    List<string> lstAddrs = addresses.ToList<string>();
                    // The loop walks the original array while removing from the copy, so the
                    // enumeration is not disturbed; only the first case-insensitive match is
                    // removed.
                    foreach (string a in addresses)
                    {
                        if (string.Compare(a, address, System.StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            foundAddress = true;
                            lstAddrs.Remove(a);
                            break;
                        }
                    }
                    if (!foundAddress)
                    {
                        return (ReturnRecord.CreateRecord(HostStatus.HypervisorConnectionAddressObjectToDeleteDoesNotExist), default);
                    }
                    addresses = lstAddrs.ToArray();
                }
                this.connectionsListByName[name].hypervisorConnection.HypervisorAddress = addresses;
            }

            return (ReturnRecord.CreateRecord(HostStatus.Success), this.connectionsListByName[name].hypervisorConnection);
        }

        internal (ReturnRecord rr, HypervisorConnection hypConn) RemoveHypervisorAddressForConnectionUid(System.Guid uid, string address)
        {
            string name = this.connectionsListById[uid];
            return RemoveHypervisorAddressForConnectionName(name, address);
        }

        internal ReturnRecord AddMetadataToConnectionName(string name, string property, string value, out Metadata metadata)
        {
            // Success is assumed; only the duplicate path replaces this record.
            var returnRecord = ReturnRecord.CreateRecord(HostStatus.Success);
            Metadata metadataObject = new Metadata()
            {
                Property = property,
                Value = value
            };
            Metadata[] metadataInConnection = this.connectionsListByName[name].hypervisorConnection.Metadata;
            if (metadataInConnection != null)
            {
                var metadataFound = false;
                foreach (Metadata md in metadataInConnection)
                {
                    // Property names match ignoring case, and an existing entry's value is never
                    // overwritten; a duplicate sets `metadata` to null and returns the duplicate
                    // status.
                    if (string.Compare(md.Property, property, System.StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        metadataFound = true;
                        break;
                    }
                }
                if (metadataFound)
                {
                    metadata = null;
                    returnRecord = ReturnRecord.CreateRecord(HostStatus.HypervisorConnectionMetadataDuplicateObjectExists);
                }
                else
                {
                    // As with addresses, a new array with the added item replaces the old one on
                    // the stored connection.
                    List<Metadata> lstMetadata = metadataInConnection.ToList<Metadata>();
                    lstMetadata.Add(metadataObject);
                    metadataInConnection = lstMetadata.ToArray();
                    metadata = metadataObject;
                    this.connectionsListByName[name].hypervisorConnection.Metadata = metadataInConnection;
                }
            }
            else
            {
                metadata = metadataObject;
                this.connectionsListByName[name].hypervisorConnection.Metadata = new Metadata[] { metadataObject };
            }

            // increment revision
            this.connectionsListByName[name].hypervisorConnection.Revision = System.Guid.NewGuid();

            // Revision was set to a fresh random Guid just above on every path, including the
            // duplicate path where the metadata did not change.
            return returnRecord;
        }

        internal ReturnRecord AddMetadataToConnectionUid(System.Guid uid, string property, string value, out Metadata metadata)
        {
            string name = this.connectionsListById[uid];
            return AddMetadataToConnectionName(name, property, value, out metadata);
        }

        internal ReturnRecord RemoveMetadataForConnectionName(string name, string property)
        {
            var foundMetadata = false;
            // A null or empty property removes all metadata, and the revision is still renewed.
            if (string.IsNullOrEmpty(property))
            {
                this.connectionsListByName[name].hypervisorConnection.Metadata = null;
            }
            else
            {
                Metadata[] metadataInConnection = this.connectionsListByName[name].hypervisorConnection.Metadata;
                if (metadataInConnection != null)
                {
                    List<Metadata> lstMetadata = metadataInConnection.ToList<Metadata>();
                    foreach (Metadata md in metadataInConnection)
                    {
                        if (string.Compare(md.Property, property, System.StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            foundMetadata = true;
                            lstMetadata.Remove(md);
                            break;
                        }
                    }
                    // Returning here skips the revision update, so a failed removal leaves
                    // Revision unchanged; a null metadata array with a property given instead
                    // falls through to Success and a new revision.
                    if (!foundMetadata)
                    {
                        return ReturnRecord.CreateRecord(HostStatus.HypervisorConnectionMetadataObjectToDeleteDoesNotExist);
                    }
                    metadataInConnection = lstMetadata.ToArray();
                }
                this.connectionsListByName[name].hypervisorConnection.Metadata = metadataInConnection;
            }

            // increment revision
            this.connectionsListByName[name].hypervisorConnection.Revision = System.Guid.NewGuid();

            return ReturnRecord.CreateRecord(HostStatus.Success);
        }

        internal ReturnRecord RemoveMetadataForConnectionUid(System.Guid uid, string property)
        {
            // Throws KeyNotFoundException for an unknown uid before any metadata is touched.
            string name = this.connectionsListById[uid];
            return RemoveMetadataForConnectionName(name, property);
        }
    }
}
