/*
 * Customer licensing profile operations and private helpers for a data store client, all
 * addressing hierarchical keys under controlplanes/{id}/ through HkmvClient. Tenant credentials
 * are built from the tenants node plus a stored private-key secret. Control-plane and service
 * lookups enumerate one node and turn its Values into dictionaries. The tree helpers copy or
 * filter HierarchicalKeyMultiValue trees, and the profile methods read or patch the licensing node
 * and deserialize its Values into CustomerServiceProfile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.RalveVan.Cloud.DataStore.Models;
using Newtonsoft.Json.Linq;

namespace Obrotro.RalveVan.Cloud.DataStore.Client;

public sealed partial class DataStoreClient : IDataStoreClient
{

    /// <summary>
    /// Returns the client's own credentials when the tenant is the current customer, ignoring case.
    /// Otherwise it builds an in-memory profile. A caller that already fetched the tenants node can
    /// pass it as result to skip the Get. The result is null when TenantKeyParams is absent or the
    /// secret is empty.
    /// </summary>
    private ObviNexAuthenticationProfile? GetTenantCredentials(string tenantCustomerId, dynamic? result)
    {
        if (HkmvClient.CustomerId.Equals(tenantCustomerId, StringComparison.OrdinalIgnoreCase))
        {
            return HkmvClient.Credentials;
        }

        var tenantProfile = new ObviNexAuthenticationProfile
        {
            CustomerId = tenantCustomerId,
            InMemoryOnly = true
        };

        var tenantPath = $"controlplanes/{GetControlPlaneId()}/customers/{HkmvClient.CustomerId}/tenants";
        result ??= HkmvClient.Get(tenantPath);

        if (result?.Values?.TenantKeyParams == null)
        {
            return null;
        }

        // The indexers below throw KeyNotFoundException if ServiceName or InstanceIdSuffix is
        // missing. For tenant "abc" with suffix "7", InstanceId becomes "abc-7".
        var tenantParms = result.Values.TenantKeyParams.ToObject<Dictionary<string, string>>();

        tenantProfile.ServiceName = tenantParms["ServiceName"];
        tenantProfile.InstanceId = $"{tenantCustomerId}-{tenantParms["InstanceIdSuffix"]}";

        // The secret is stored under the same tenants path, named after the tenant, e.g.
        // "abc-PrivateKey".
        var secret = HkmvClient.GetSecret(tenantPath, $"{tenantCustomerId}-PrivateKey");

        if (!string.IsNullOrEmpty(secret?.Value))
        {
            tenantProfile.ServiceKey = secret.Value;
            return tenantProfile;
        }

        return null;
    }

    /// <summary>
    /// The result is an empty dictionary when the node is not found, but null when the node exists
    /// and has no Values.
    /// </summary>
    private Dictionary<string, string>? GetControlPlaneValues(string key, int depth)
    {
        var values = new Dictionary<string, string>();
        var node = HkmvClient.Enumerate<HierarchicalKeyMultiValue>($"controlplanes/{GetControlPlaneId()}/{key}", 100, 0, depth);

        if (node is not null)
        {
            values = node.Values?.ToObject<Dictionary<string, string>>();
        }

        return values;
    }

    /// <summary>
    /// This mirrors GetControlPlaneValues for a service node, but keeps values as dynamic so nested
    /// objects survive the conversion.
    /// </summary>
    private Dictionary<string, dynamic>? GetServiceValues(string service, int depth)
    {
        var values = new Dictionary<string, dynamic>();
        var node = HkmvClient.Enumerate<HierarchicalKeyMultiValue>($"controlplanes/{GetControlPlaneId()}/services/{service}", 100, 0, depth);

        if (node is not null)
        {
            values = node.Values?.ToObject<Dictionary<string, dynamic>>();
        }

        return values;
    }

    /// <summary>
    /// Deep-copies the tree recursively, mapping Version to Revision and ETag to Hash. A null input
    /// yields an empty hkmv rather than null.
    /// </summary>
    private static hkmv ConvertToDict(HierarchicalKeyMultiValue hkmv)
    {
        var dictionary = new hkmv();

        if (hkmv is not null)
        {
            dictionary.Self = hkmv.Self;
            dictionary.SymbolicLinkTarget = hkmv.SymbolicLinkTarget;
            dictionary.Revision = hkmv.Version;
            dictionary.Hash = hkmv.ETag;
            dictionary.LastModified = hkmv.LastModified;

            if (hkmv.Values is not null)
            {
                dictionary.Values = hkmv.Values;
            }

            foreach (var child in hkmv.Children)
            {
                dictionary.Children.Add(ConvertToDict(child));
            }
        }

        return dictionary;
    }

    private static List<HierarchicalKeyMultiValue> ConvertToList(HierarchicalKeyMultiValue hkmv, string key)
    {
        var keylist = new List<HierarchicalKeyMultiValue>();

        if (hkmv is not null)
        {
            var regEx = new Regex("^" + Regex.Escape(key).Replace(@"\*", ".*") + "$", RegexOptions.IgnoreCase);

            AddToList(hkmv, key, keylist, regEx);
        }

        return keylist;
    }

    /// <summary>
    /// The search is depth-first and skips the node passed in, testing only its descendants. Once a
    /// child matches, it is added and its own subtree is not searched.
    /// </summary>
    private static void AddToList(HierarchicalKeyMultiValue hkmv, string key, ICollection<HierarchicalKeyMultiValue> keylist, Regex regex)
    {
        if (hkmv is not null)
        {
            foreach (var child in hkmv.Children)
            {
                if (regex.IsMatch(child.Key))
                {
                    keylist.Add(child);
                }
                else
                {
                    AddToList(child, key, keylist, regex);
                }
            }
        }
    }

    /// <summary>
    /// Symbolic links are skipped. Each remaining key is cut to the text between the
    /// "controlplanes/" prefix and "/customers", so "controlplanes/eu1/customers/x" gives "eu1".
    /// The first result that is not "default" wins. Null is returned when there are no matches or
    /// only "default" remains.
    /// </summary>
    private static string? ExtractControlPlane(IEnumerable<HierarchicalKeyMultiValue>? matches)
    {
        if (matches is not null && matches.Any())
        {
            var frontTrim = "controlplanes/".Length;

            var controlPlane = matches
                .Where(match => string.IsNullOrEmpty(match?.SymbolicLinkTarget))
                .Select(match => {
                    var key = match?.Key ?? string.Empty;
                    var index = key.IndexOf("/customers", StringComparison.OrdinalIgnoreCase);

                    return key[frontTrim..index];
                })
                .FirstOrDefault(cp => !cp.Equals("default", StringComparison.OrdinalIgnoreCase));

            if (controlPlane is not null)
            {
                return controlPlane;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null for a null or empty id. Otherwise it reads the customer's licensing node with
    /// depth 1.
    /// </summary>
    public CustomerServiceProfile GetCustomerServiceProfile(string customerId)
    {
        if (string.IsNullOrEmpty(customerId))
        {
            return null;
        }

        var resources = $"controlplanes/{GetControlPlaneId(customerId)}/customers/{customerId}/licensing/";
        var profile = HkmvClient.Get<HierarchicalKeyMultiValue>(resources, 100, 0, 1);

        return profile?.Values?.ToObject<CustomerServiceProfile>();
    }

    public async Task<CustomerServiceProfile> GetCustomerServiceProfileAsync(string customerId)
    {
        if (string.IsNullOrEmpty(customerId))
        {
            return null;
        }

        // This is the asynchronous twin of GetCustomerServiceProfile and builds the same licensing
        // path.
        var controlPlaneId = await GetControlPlaneIdAsync(customerId).ConfigureAwait(false);
        var resources = "controlplanes/" + controlPlaneId + "/customers/" + customerId + "/licensing/";
        var profile = await HkmvClient.GetAsync(resources, 100, 0, 1).ConfigureAwait(false);

        return profile?.Values?.ToObject<CustomerServiceProfile>();
    }

    /// <summary>
    /// The method patches only PreApproved, with no conditions. If the patch returns null, it
    /// writes the node with Set using the same single value, then deserializes whichever node came
    /// back.
    /// </summary>
    public CustomerServiceProfile SetCustomerServiceProfile(string customerId, bool preApproved)
    {
        var values = new Dictionary<string, bool>()
        {
            { nameof(CustomerServiceProfile.PreApproved), preApproved }
        };
        var @params = new PatchValueAndConditionsParams()
        {
            Values = JToken.FromObject(values),
            Conditions = null
        };

        var path = $"controlplanes/{GetControlPlaneId(customerId)}/customers/{customerId}/licensing";
        var hkmv = HkmvClient.Patch<HierarchicalKeyMultiValue>(path, @params);

        if (hkmv is null)
        {
            hkmv = HkmvClient.Set<HierarchicalKeyMultiValue>(path, values);
        }

        return hkmv?.Values?.ToObject<CustomerServiceProfile>();
    }
}
