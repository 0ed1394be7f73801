/*
 * Reads database, controller and service settings from a hierarchical key-value store and shapes
 * them into dictionaries, connection strings and a controller list. Most members pass a fixed key
 * path and numeric arguments to shared helpers such as GetKeyValue, GetServiceValues and
 * GetControlPlaneValues. The connection-string methods take a customer's database entry and read
 * its child documents named "instance" and "credentials". They take the database name from the
 * entry's symbolic link target. Synchronous variants block on their async counterparts.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public sealed partial class DataStoreClient : IDataStoreClient
    {
        public Task<Dictionary<String, object>> GetConfigServiceAsync()
        {
            return GetServiceValuesAsync("configservice", 1);
        }

        public Task<Dictionary<String, object>> GetRdsAsync()
        {
            return GetServiceValuesAsync("rds", 1);
        }

        public Task<Dictionary<String, object>> GetCwcAsync()
        {
            return GetServiceValuesAsync("cwc", 1);
        }

        public Dictionary<String, String> GetVpc()
        {
            return GetControlPlaneValues("vpc", 2);
        }

        public Dictionary<String, String> GetAmazon()
        {
            return GetControlPlaneValues("amazon", 1);
        }

        public Dictionary<String, String> GetAd()
        {
            return GetControlPlaneValues("ad", 1);
        }

        public Dictionary<String, String> GetNetScaler()
        {
            return GetControlPlaneValues("netscaler", 1);
        }

        public Dictionary<String, String> GetBastion()
        {
            return GetControlPlaneValues("bastion", 1);
        }

        public hkmv GetDatabases()
        {
            return GetKeyValue("databases", 2, 100);
        }

        public hkmv GetDatabaseForCustomer(string customerId)
        {
            return GetKeyValue($"customers/{customerId}/primarydb", 2, 100);
        }

        public hkmv GetMonitorDatabaseForCustomer(string customerId)
        {
            return GetKeyValue($"customers/{customerId}/monitordb", 2, 100);
        }

        public Dictionary<String, String> GetDatabaseCredentials(String dbname)
        {
            return GetKeyValue<Dictionary<String, String>>($"databases/{dbname}/credentials");
        }

        public Dictionary<String, String> GetDatabaseCredentialsForCustomer(String customerId)
        {
            return GetKeyValue<Dictionary<String, String>>($"customers/{customerId}/primarydb/credentials");
        }

        public String GetDatabaseConnection(String customerId)
        {
            // Blocks on the async version; GetAwaiter().GetResult() rethrows the original
            // exception rather than wrapping it in an AggregateException.
            return GetDatabaseConnectionAsync(customerId).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Returns null when the customer has no primary database entry, so callers must handle a
        /// missing database as well as a string result.
        /// </summary>
        public async Task<String> GetDatabaseConnectionAsync(String customerId)
        {
            var dbForCust = await GetDatabaseForCustomerAsync(customerId).ConfigureAwait(false);
            if (dbForCust != null)
            {
                // The server name comes from the "name" value of the child document whose Self is
                // "instance".
                var serverName = dbForCust.Children.FirstOrDefault(i => i.Self == "instance").Values["name"].ToObject<String>();
                var symTargetSplit = dbForCust.SymbolicLinkTarget.Split('/');
                // The database name is the last path segment of the link target, so a target of
                // "databases/db01" yields "db01".
                var dbName = symTargetSplit[symTargetSplit.Length - 1];
                var dbCred = dbForCust.Children.FirstOrDefault(i => i.Self == "credentials");
                var userName = dbCred.Values["username"];
                var password = dbCred.Values["password"];
                // The credential values are placed into the connection string exactly as stored,
                // with no quoting or escaping.
                return $"Server={serverName};Initial Catalog={dbName};User Id={userName};Password={password}";
            }
            return null;

        }


        public Dictionary<String, String> GetDatabaseConnections(String customerId)
        {
            return GetDatabaseConnectionsAsync(customerId).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Builds a map from role to connection string, with the monitor database added before the
        /// primary one. A role whose entry is missing is simply absent, so a customer with neither
        /// entry gets an empty dictionary. An entry that lacks its instance or credentials child
        /// throws instead of being skipped.
        /// </summary>
        public async Task<Dictionary<String, String>> GetDatabaseConnectionsAsync(String customerId) 
        {
            var dbRolesMap = new Dictionary<String, String>();
            var monitorDbForCust = await GetMonitorDatabaseForCustomerAsync(customerId).ConfigureAwait(false);
            if (monitorDbForCust != null)
            {
                var instance = monitorDbForCust.Children.FirstOrDefault(i => i.Self == "instance");
                if (instance == null)
                {
                    throw new Exception("InstanceDoc not found on monitor DB entry");
                }
                var serverName = instance.Values["name"].ToObject<String>();
                var symTargetSplit = monitorDbForCust.SymbolicLinkTarget.Split('/');
                // Split always returns at least one element, so LastOrDefault gives the final
                // segment here, or the whole target when it has no '/'.
                var dbName = symTargetSplit.LastOrDefault();
                var credDoc = monitorDbForCust.Children.FirstOrDefault(i => i.Self == "credentials");
                if (credDoc == null)
                {
                    throw new Exception("Cred not found on monitor DB entry");
                }
                var userName = credDoc.Values["username"];
                var password = credDoc.Values["password"];
                // Each key is added once per call, so Add cannot collide with an earlier entry.
                dbRolesMap.Add("monitordb", $"Server={serverName};Initial Catalog={dbName};User Id={userName};Password={password}");
            }

            var dbForCust = await GetDatabaseForCustomerAsync(customerId).ConfigureAwait(false);
            if (dbForCust != null)
            {
                var instance = dbForCust.Children.FirstOrDefault(i => i.Self == "instance");
                if (instance == null)
                {
                    throw new Exception("InstanceDoc not found on primary DB entry");
                }
                var serverName = instance.Values["name"].ToObject<String>();
                var symTargetSplit = dbForCust.SymbolicLinkTarget.Split('/');
                var dbName = symTargetSplit.LastOrDefault();
                var credDoc = dbForCust.Children.FirstOrDefault(i => i.Self == "credentials");
                if (credDoc == null)
                {
                    throw new Exception("Cred not found on primary DB entry");
                }
                var userName = credDoc.Values["username"];
                var password = credDoc.Values["password"];
                dbRolesMap.Add("primarydb", $"Server={serverName};Initial Catalog={dbName};User Id={userName};Password={password}");
            }
            return dbRolesMap;
        }

        public DDCList GetDDCsForCustomer(String customerId = null, String transactionId = null)
        {
            return GetDDCsForCustomerAsync(customerId, transactionId).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// When no customerId is passed, it falls back to HkmvClient.CustomerId and throws only if
        /// that is empty too. The transactionId is passed straight through to the key lookup.
        /// </summary>
        public async Task<DDCList> GetDDCsForCustomerAsync(String customerId = null, String transactionId = null)
        {
            if (String.IsNullOrEmpty(customerId))
            {
                if (!String.IsNullOrEmpty(HkmvClient.CustomerId))
                {
                    customerId = HkmvClient.CustomerId;
                }
                else
                {
                    throw new ArgumentNullException("No customerId specified");
                }
            }
            
            DDCList ddcList = new DDCList();
            hkmv ddcs = await GetKeyValueAsync($"customers/{customerId}/ddcs", 1, 100, transactionId).ConfigureAwait(false);

            // If the lookup returns nothing or an entry without values, an empty DDCList with
            // default fields is returned rather than an exception.
            if (ddcs?.Values != null)
            {
                ddcList.Revision = ddcs.Revision;
                ddcList.Hash = ddcs.Hash;
                ddcList.LastModified = ddcs.LastModified;

                // The entry's own values hold the metadata (domain name and controller counts),
                // while its children hold one document per controller.
                Dictionary<String, String> metadatainfo = ddcs.Values.ToObject<Dictionary<String, String>>();

                if ( metadatainfo.TryGetValue("domainName", out string domainName))
                {
                    // With customerId "cust1" and domainName "corp.local", the hostname becomes
                    // "cust1.corp.local".
                    ddcList.HostnameFqdn = customerId + '.' + domainName;
                    // Instances are keyed by each child's Self. A child with no values maps to
                    // null, and two children with the same Self make ToDictionary throw.
                    ddcList.Instances = ddcs.Children.ToDictionary(x => x.Self, x => x.Values?.ToObject<DDC>());
                }
                else
                {
                    throw new ArgumentNullException("No domainName found for ddcs");
                } 

                // currentDdcCount is required and must equal the number of child documents, so
                // metadata that disagrees with the stored children stops the read. A value that
                // does not parse leaves count at 0, which passes only when there are no children.
                if (metadatainfo.TryGetValue("currentDdcCount", out string currentDdcCount))
                {
                    int count;
                    int.TryParse(currentDdcCount, out count);
                    if (count == ddcList.Instances.Count)
                    {
                        ddcList.CurrentDdcCount = count;
                    }
                    else
                    {
                        throw new InvalidOperationException($"Inconsistent data: CurrentDdcCount = {count} doesn't match DdcListInstanceCount = {ddcList.Instances.Count}");
                    }
                }
                else
                {
                    throw new ArgumentNullException("No currentDdcCount found for ddcs");
                }

                // previousDdcCount is optional; when it is absent, PreviousDdcCount keeps its
                // default, and when it does not parse, it becomes 0.
                if (metadatainfo.TryGetValue("previousDdcCount", out string previousDdcCount))
                {
                    int count;
                    int.TryParse(previousDdcCount, out count);
                    ddcList.PreviousDdcCount = count;
                }
            }

            return ddcList;
        }

        /// <summary>
        /// The synchronous service getters use GetServiceValues with the same service names and
        /// argument as the async getters above.
        /// </summary>
        public Dictionary<String, object> GetResourceProvider()
        {
            return GetServiceValues("resourceprovider", 1);
        }

        public Dictionary<String, object> GetConfigService()
        {
            return GetServiceValues("configservice", 1);
        }

        public Dictionary<String, object> GetRds()
        {
            return GetServiceValues("rds", 1);
        }

        public Dictionary<String, object> GetCwc()
        {
            return GetServiceValues("cwc", 1);
        }

        public Dictionary<String, Dictionary<String, Object>> GetControlPlaneMetadata()
        {
            // Blocks on the async metadata call in the same way as the other synchronous wrappers
            // in this class.
            return GetControlPlaneMetadataAsync().ConfigureAwait(false).GetAwaiter().GetResult();
        }
    }
}
