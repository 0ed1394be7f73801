// CloudStandIn/DelegatedAdministration: stand-in for the delegated administration service that
// 009's DelegatedAdministrationClient calls, under .../delegatedadministration/{customer}/. Its
// administrators (active and pending), invitations, onboarding codes, customer info, predefined
// policies and policy checks are computed here from what callers stored in the generic store;
// the rest (ping, reading and deleting secure and app clients, secure-client updates, CAS
// administrators, consents read and revoked, policy-set queries and deletes) falls through to the
// generic handler in Program.cs:
//   POST administrators | administrators/external     an active administrator (409: principal taken)
//   POST invitations | invitations/external | invitations/$requestAccess  a pending one with a code
//   GET  administrators[/$active]?take&nextToken, administrators/$count, administrators/$reinvite,
//        administrators/{id}, administrator?email, administrators/identityProviders?email,
//        administrators/{id}/customers
//   PUT  administrators/{id}[/emailPreferences|/identityProviders]; DELETE administrators/{id}
//   GET/PUT administrators/access/{id}, invitations/access/{principal}; DELETE invitations/{principal}
//   DELETE administrators/{id}/rbacRole, invitations/{principal}/rbacRole   remove one role
//   POST administrators/$delete | $deleteBatch | $updateAuthDomainBatch
//   GET  onboarding[/athena]/{code}; POST onboarding[/{code}|/athena|/sts|/external]  pending -> active
//   POST compliance/$refresh | compliance/$reset | compliance/{id}/$refresh
//   GET/POST/PUT customerInfo; GET/POST predefinedPolicySets; POST policySets/$validate
//   POST secureClients | appClients (new client id and secret), appClients/{id}/$share, consents/{id};
//   PUT  appClients/{id}
// A missing item is 404. Wired in Program.Build by app.UseDelegatedAdministration(store).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudStandIn
{
    internal static class DelegatedAdministrationRoutes
    {
        private const string Root = "delegatedadministration";

        public static void UseDelegatedAdministration(this WebApplication app, Store store)
        {
            app.Use(async (context, next) =>
            {
                var parts = (context.Request.Path.Value ?? string.Empty).Trim('/').Split('/');
                var at = Array.FindIndex(parts, p => p.Equals(Root, StringComparison.OrdinalIgnoreCase));
                if (at < 0 || parts.Length < at + 3)
                {
                    await next();
                    return;
                }

                // The body is read here and rewound, so a call served by the generic handler gets it unchanged.
                context.Request.EnableBuffering();
                var text = await new StreamReader(context.Request.Body, leaveOpen: true).ReadToEndAsync();
                context.Request.Body.Position = 0;
                var request = new DelegatedAdministrationRequest(store, context.Request, string.Join("/", parts.Take(at + 2)), parts[at + 1],
                    parts.Skip(at + 2).ToArray(), string.IsNullOrWhiteSpace(text) ? null : JToken.Parse(text));
                object result;
                lock (store.Sync)
                {
                    result = request.Dispatch();
                }

                if (result == null)
                {
                    await next();
                    return;
                }

                if (result is int status)
                {
                    context.Response.StatusCode = status;
                    return;
                }

                context.Response.ContentType = "application/json";
                await context.Response.WriteAsync(JsonConvert.SerializeObject(result));
            });
        }
    }

    /// <summary>One call to the delegated administration stand-in.</summary>
    internal sealed class DelegatedAdministrationRequest
    {
        private static readonly Dictionary<string, string> AdministratorFields = new Dictionary<string, string>
        {
            ["Firstname"] = "FirstName", ["Lastname"] = "LastName", ["Username"] = "Principal", ["PersonId"] = "PersonIds",
        };

        private static readonly Dictionary<string, string> AppClientFields = new Dictionary<string, string> { ["RedirectUrl"] = "ShareRedirectUrl", ["Access"] = "AccessPolicies" };

        private readonly Store _store;
        private readonly HttpRequest _request;
        private readonly string _prefix;
        private readonly string _customer;
        private readonly string[] _route;
        private readonly JToken _body;

        public DelegatedAdministrationRequest(Store store, HttpRequest request, string prefix, string customer, string[] route, JToken body)
        {
            _store = store;
            _request = request;
            _prefix = prefix;
            _customer = customer;
            _route = route;
            _body = body;
        }

        private List<Entry> Collection(string name) => _store.Get(_prefix + "/" + name, true);

        private List<Entry> Admins => Collection("administrators");

        private string Query(string name) => _request.Query.TryGetValue(name, out var v) ? v.ToString() : null;

        private JToken Field(string name) => (_body as JObject)?.GetValue(name, StringComparison.OrdinalIgnoreCase);

        private string Body(string name) => (string)Field(name);

        private IEnumerable<string> BodyList(string name) => ((_body as JObject)?.GetValue(name, StringComparison.OrdinalIgnoreCase) as JArray)?.Values<string>() ?? Enumerable.Empty<string>();

        private string At(int index) => _route[index];

        private static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        /// <summary>True when the call's method and route match: "*" stands for any one segment.</summary>
        private bool Is(string pattern)
        {
            var p = pattern.Split(' ', '/');
            return Same(p[0], _request.Method) && p.Length - 1 == _route.Length && p.Skip(1).Zip(_route, (x, r) => x == "*" || Same(x, r)).All(m => m);
        }

        private JObject Admin(Func<JObject, bool> match) => Admins.Select(e => e.Doc).FirstOrDefault(match);

        private JObject ById(string id) => Admin(d => Same((string)d["UserId"], id));

        private JObject ByPrincipal(string principal, bool? pending = null) =>
            Admin(d => Same((string)d["Principal"], principal) && (pending == null || (bool?)d["Pending"] == pending));

        private JObject ByCode(string code) => Admin(d => (bool?)d["Pending"] == true && Same((string)d["Code"], code));

        private static object Found(JToken doc) => doc ?? (object)StatusCodes.Status404NotFound;

        private object Stored(JObject doc)
        {
            _store.Revision++;
            return doc;
        }

        /// <summary>The answer, an int status for an empty one, or null for the generic handler.</summary>
        public object Dispatch()
        {
            if (Is("GET administrators")) return Page(Admins.Select(e => e.Doc));
            if (Is("GET administrators/$active")) return Page(Admins.Select(e => e.Doc).Where(d => (bool?)d["Pending"] != true));
            if (Is("GET administrators/$count")) return new JValue(Admins.Count);
            if (Is("GET administrators/$reinvite")) return Reinvite();
            if (Is("GET administrators/identityProviders")) return IdentityProviders(ByPrincipal(Query("email")));
            if (Is("GET administrators/access/*")) return Found(ById(At(2))?["Access"]);
            if (Is("PUT administrators/access/*")) return SetAccess(ById(At(2)));
            if (Is("GET administrators/*")) return Found(ById(At(1)));
            if (Is("GET administrator")) return Found(ByPrincipal(Query("email")));
            if (Is("POST administrators")) return Add(new JObject { ["UserId"] = Body("Id") ?? Guid.NewGuid().ToString(), ["Principal"] = Body("Username"), ["PersonIds"] = Body("PersonId") == null ? new JArray() : new JArray(Body("PersonId")) }, false);
            if (Is("POST administrators/external")) return AddExternal();
            if (Is("PUT administrators/*")) return Update(ById(At(1)), AdministratorFields);
            if (Is("DELETE administrators/*")) return Remove(Same(Query("byAdministratorEmail"), "True") ? ByPrincipal(At(1)) : ById(At(1)));
            if (Is("GET administrators/*/customers")) return Customers(ById(At(1)));
            if (Is("PUT administrators/*/emailPreferences")) return Set(ById(At(1)), "EmailPreferences", _body);
            if (Is("PUT administrators/*/identityProviders")) return SetIdentityProviders(ById(At(1)));
            if (Is("DELETE administrators/*/rbacRole")) return RemoveRole(ById(At(1)));
            if (Is("POST administrators/$delete")) return DeleteListed();
            if (Is("POST administrators/$deleteBatch")) return Batch(d => Admins.RemoveAll(e => e.Doc == d));
            if (Is("POST administrators/$updateAuthDomainBatch")) return Batch(d => d["ExternalProviderAuthDomain"] = Body("ExternalProviderAuthDomain"));
            if (Is("POST invitations") || Is("POST invitations/external")) return Invite();
            if (Is("POST invitations/$requestAccess")) return Invite() is int status ? status : true;
            if (Is("DELETE invitations/*")) return Remove(ByPrincipal(At(1), true));
            if (Is("GET invitations/access/*")) return Found(ByPrincipal(At(2), true)?["Access"]);
            if (Is("PUT invitations/access/*")) return SetAccess(ByPrincipal(At(2), true)) is JObject invited ? CodeResult(invited) : StatusCodes.Status404NotFound;
            if (Is("DELETE invitations/*/rbacRole")) return RemoveRole(ByPrincipal(At(1), true));
            if (Is("GET onboarding/*") || Is("GET onboarding/athena/*")) return ActivationCode(ByCode(_route.Last()));
            if (Same(_route[0], "onboarding") && Same(_request.Method, "POST")) return Onboard(ByCode(Body("Code") ?? _route.Last()));
            if (Is("POST compliance/$refresh")) return new JObject { ["State"] = SetCompliance("Done") };
            if (Is("POST compliance/$reset")) return SetCompliance("NotStarted") != null;
            if (Is("POST compliance/*/$refresh")) return SetCompliance("Done", At(1)) != null;
            if (Is("GET customerInfo")) return Found(Collection("customerInfo").FirstOrDefault()?.Doc);
            if (Is("POST customerInfo") || Is("PUT customerInfo")) return SetCustomerInfo();
            if (Is("GET predefinedPolicySets")) return PredefinedPolicies();
            if (Is("POST predefinedPolicySets")) return AddPredefinedPolicies();
            if (Is("POST policySets/$validate")) return Validate();
            if (Is("POST secureClients") || Is("POST appClients")) return NewClient();
            if (Is("PUT appClients/*")) return Update(Find(Collection("appClients"), At(1))?.Doc, AppClientFields);
            if (Is("POST appClients/*/$share")) return Share(Find(Collection("appClients"), At(1)));
            if (Is("POST consents/*")) return Grant(Find(Collection("appClients"), At(1)));
            return null;
        }

        // ----- administrators -----

        /// <summary>Stores a new administrator of this customer; a principal already there is 409.</summary>
        private object Add(JObject doc, bool pending)
        {
            if ((string)doc["Principal"] != null && ByPrincipal((string)doc["Principal"]) != null)
            {
                return StatusCodes.Status409Conflict;
            }

            doc["UserId"] ??= Guid.NewGuid().ToString();
            doc["CustomerId"] = _customer;
            doc["Pending"] = pending;
            doc["CreatedDate"] = DateTime.UtcNow;
            Admins.Add(new Entry { Key = (string)doc["UserId"], Doc = doc });
            return Stored(doc);
        }

        private object AddExternal()
        {
            var created = Add(new JObject
            {
                ["Principal"] = Field("Email"), ["FirstName"] = Field("FirstName"), ["LastName"] = Field("LastName"), ["DisplayName"] = Field("DisplayName"),
                ["ExternalProviderType"] = Field("ProviderType"), ["ExternalProviderId"] = Field("ProviderId"), ["UCOid"] = Field("UcOid"),
                ["ExternalProviderProperties"] = Field("ProviderProperties"), ["ExternalProviderAuthDomain"] = Field("ProviderAuthDomain"),
                ["ServiceProfile"] = Field("ServiceProfile"), ["Access"] = Field("Access"),
            }, false);
            return created is JObject doc ? CodeResult(doc) : created;
        }

        /// <summary>A pending administrator with the invitation's fields and a new onboarding code.</summary>
        private object Invite()
        {
            var doc = (JObject)_body.DeepClone();
            doc["Principal"] = Body("Email");
            doc.Remove("Email");
            doc.Remove("RequestorEmail");
            doc["Code"] = Convert.ToHexString(RandomNumberGenerator.GetBytes(8));
            doc["CodeExpiration"] = DateTime.UtcNow.AddDays(7);
            doc["InvitationExpired"] = false;
            var created = Add(doc, true);
            return created is JObject invited ? CodeResult(invited) : created;
        }

        private static JObject CodeResult(JObject doc) => new JObject { ["Username"] = doc["Principal"], ["Code"] = doc["Code"], ["Pending"] = doc["Pending"] };

        /// <summary>Applies the update's fields that are set, under the stored names the map gives.</summary>
        private object Update(JObject doc, Dictionary<string, string> names)
        {
            if (doc == null)
            {
                return StatusCodes.Status404NotFound;
            }

            foreach (var field in ((JObject)_body).Properties().Where(p => p.Value.Type != JTokenType.Null))
            {
                doc[names.TryGetValue(field.Name, out var name) ? name : field.Name] = field.Value;
            }

            doc["UpdatedDate"] = DateTime.UtcNow;
            return Stored(doc);
        }

        private object Set(JObject doc, string name, JToken value)
        {
            if (doc == null)
            {
                return StatusCodes.Status404NotFound;
            }

            doc[name] = value;
            doc["UpdatedDate"] = DateTime.UtcNow;
            return Stored(doc);
        }

        private object SetAccess(JObject doc) => Set(doc, "Access", _body);

        private object SetIdentityProviders(JObject doc)
        {
            if (Same(Query("isDeleteAuthDomain"), "True"))
            {
                doc?.Remove("ExternalProviderAuthDomain");
            }

            return Set(doc, "IdentityProviders", _body?["IdentityProviders"]);
        }

        private object Remove(JObject doc)
        {
            if (doc == null || Admins.RemoveAll(e => e.Doc == doc) == 0)
            {
                return StatusCodes.Status404NotFound;
            }

            _store.Revision++;
            return true;
        }

        /// <summary>Removes the role named by ServiceName and RoleName from the access policies.</summary>
        private object RemoveRole(JObject doc)
        {
            var policies = doc?["Access"]?["Policies"] as JArray;
            var role = policies?.FirstOrDefault(p => Same((string)p["Name"], Body("RoleName")) && Same((string)p["ServiceName"], Body("ServiceName")));
            if (role == null)
            {
                return StatusCodes.Status404NotFound;
            }

            role.Remove();
            _store.Revision++;
            return true;
        }

        /// <summary>Removes the administrators named by email or id; the answer lists those not found.</summary>
        private object DeleteListed()
        {
            var missing = new JArray();
            foreach (var (id, doc) in BodyList("Emails").Select(e => (e, ByPrincipal(e))).Concat(BodyList("UserIds").Select(u => (u, ById(u)))))
            {
                if (Remove(doc) is int status)
                {
                    missing.Add(new JObject { ["UserId"] = id, ["StatusCode"] = status });
                }
            }

            return new JObject { ["Items"] = missing, ["Count"] = missing.Count };
        }

        /// <summary>Applies the change to the listed administrators whose pending state the body names.</summary>
        private object Batch(Action<JObject> change)
        {
            var pending = Same(Body("IsPendingAdministrator"), "True");
            foreach (var doc in BodyList("UserIds").Select(ById).Where(d => d != null && (bool?)d["Pending"] == pending).ToList())
            {
                change(doc);
            }

            _store.Revision++;
            return true;
        }

        /// <summary>Pending administrators; those whose code has expired need a new invitation.</summary>
        private object Reinvite()
        {
            var pending = Admins.Select(e => e.Doc).Where(d => (bool?)d["Pending"] == true).ToList();
            return new JObject
            {
                ["AdminsImpacted"] = new JArray(pending),
                ["AdminsReinvite"] = new JArray(pending.Where(d => (DateTime?)d["CodeExpiration"] < DateTime.UtcNow)),
            };
        }

        private static object IdentityProviders(JObject doc) =>
            doc == null ? StatusCodes.Status404NotFound : new JObject { ["Principal"] = doc["Principal"], ["UserId"] = doc["UserId"], ["IdentityProviders"] = doc["IdentityProviders"] };

        /// <summary>This customer, as the one customer of the administrator (none when the ucoid differs).</summary>
        private object Customers(JObject doc)
        {
            if (doc == null)
            {
                return StatusCodes.Status404NotFound;
            }

            var customers = new JArray();
            if (Query("ucoid") == null || Same(Query("ucoid"), (string)doc["UCOid"]))
            {
                customers.Add(new JObject
                {
                    ["CustomerId"] = _customer, ["ServiceProfile"] = doc["ServiceProfile"], ["AdminOid"] = doc["UCOid"], ["IdentityProviders"] = doc["IdentityProviders"],
                    ["FullAccess"] = Same((string)doc["Access"]?["AccessType"], "Full") || (string)doc["Access"]?["AccessType"] == "0",
                });
            }

            return new JObject { ["Items"] = customers, ["Principal"] = doc["Principal"], ["Embargoed"] = false };
        }

        /// <summary>Items from the offset nextToken holds, at most take of them; NextToken is the next offset.</summary>
        private JObject Page(IEnumerable<JObject> docs)
        {
            var offset = int.TryParse(Query("nextToken"), out var o) ? o : 0;
            var take = int.TryParse(Query("take"), out var t) && t > 0 ? t : int.MaxValue;
            var all = docs.ToList();
            var page = all.Skip(offset).Take(take).ToList();
            return new JObject
            {
                ["Items"] = new JArray(page),
                ["Count"] = page.Count,
                ["NextToken"] = offset + page.Count < all.Count ? (offset + page.Count).ToString(CultureInfo.InvariantCulture) : null,
            };
        }

        // ----- onboarding -----

        private static object ActivationCode(JObject doc) => doc == null ? StatusCodes.Status404NotFound : new JObject
        {
            ["Username"] = doc["Principal"], ["Firstname"] = doc["FirstName"], ["Lastname"] = doc["LastName"], ["CustomerId"] = doc["CustomerId"],
            ["Code"] = doc["Code"], ["CodeExpiration"] = doc["CodeExpiration"], ["UserId"] = doc["UserId"],
        };

        /// <summary>The pending administrator holding the code becomes active; an expired code is 410.</summary>
        private object Onboard(JObject doc)
        {
            if (doc == null)
            {
                return StatusCodes.Status404NotFound;
            }

            if ((DateTime?)doc["CodeExpiration"] < DateTime.UtcNow)
            {
                return StatusCodes.Status410Gone;
            }

            doc["Pending"] = false;
            doc.Remove("Code");
            doc.Remove("CodeExpiration");
            return Set(doc, "InvitationExpired", false);
        }

        // ----- compliance, customer info, policies -----

        /// <summary>Records the refresh state of the customer (or of the tenant named) and returns it.</summary>
        private string SetCompliance(string state, string tenant = null)
        {
            var key = tenant ?? _customer;
            var list = Collection("compliance");
            list.RemoveAll(e => Same(e.Key, key));
            list.Add(new Entry { Key = key, Doc = new JObject { ["State"] = state, ["UpdatedDate"] = DateTime.UtcNow } });
            _store.Revision++;
            return state;
        }

        /// <summary>POST creates the customer's info (409 when it exists), PUT replaces it (404 when it does not).</summary>
        private object SetCustomerInfo()
        {
            var list = Collection("customerInfo");
            if (list.Count > 0 == Same(_request.Method, "POST"))
            {
                return list.Count > 0 ? StatusCodes.Status409Conflict : StatusCodes.Status404NotFound;
            }

            list.Clear();
            var doc = new JObject { ["CustomerId"] = _customer, ["LoginType"] = _body?["LoginType"] };
            list.Add(new Entry { Key = _customer, Doc = doc });
            return Stored(doc);
        }

        private object AddPredefinedPolicies()
        {
            var list = Collection("predefinedPolicySets");
            foreach (var policy in (_body?["PredefinedPolicies"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
            {
                var key = policy["ServiceName"] + "/" + policy["Name"];
                list.RemoveAll(e => Same(e.Key, key));
                list.Add(new Entry { Key = key, Doc = policy });
            }

            _store.Revision++;
            return StatusCodes.Status204NoContent;
        }

        /// <summary>The stored predefined policies of the access scope; internal ones only when asked for.</summary>
        private object PredefinedPolicies() => new JObject
        {
            ["PredefinedPolicies"] = new JArray(Collection("predefinedPolicySets").Select(e => e.Doc)
                .Where(p => Same((string)p["AccessScope"], Query("accessScope")) && ((bool?)p["IsInternal"] != true || Same(Query("includeInternal"), "True")))),
        };

        /// <summary>
        /// A required policy is granted when one policy of the named policy sets (all stored sets when
        /// none are named) holds all its permissions and scopes.
        /// </summary>
        private object Validate()
        {
            var identities = (_body?["Identities"] as JArray)?.OfType<JObject>().ToList();
            var held = (_store.Get(_prefix + "/policySets") ?? new List<Entry>()).Select(e => e.Doc)
                .Where(s => identities == null || identities.Any(i => Same((string)i["Id"], (string)s["Id"]) && Same((string)i["Type"], (string)s["Type"])))
                .SelectMany(s => (s["Policies"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>()).ToList();
            bool Holds(JObject policy, JObject required, string name) =>
                (required[name] as JArray ?? new JArray()).Values<string>().All(v => (policy[name] as JArray ?? new JArray()).Values<string>().Contains(v, StringComparer.OrdinalIgnoreCase));
            var denied = ((_body?["RequiredPolicies"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
                .Where(r => !held.Any(p => Holds(p, r, "Permissions") && Holds(p, r, "Scopes"))).Select(r => (string)r["Name"]).ToList();
            return new JObject { ["AccessGranted"] = denied.Count == 0, ["DeniedPolicies"] = new JArray(denied) };
        }

        // ----- secure clients, app clients, consents -----

        private static Entry Find(List<Entry> list, string id) => list.FirstOrDefault(e => Same(e.Key, id) || Same((string)e.Doc["ClientId"], id));

        /// <summary>Stores the client with a new id and client id; only this answer carries the secret.</summary>
        private object NewClient()
        {
            var doc = (JObject)_body.DeepClone();
            doc["Id"] = Guid.NewGuid().ToString();
            doc["ClientId"] = Guid.NewGuid().ToString();
            doc["CreatedDate"] = DateTime.UtcNow;
            if (Same(_route[0], "appClients"))
            {
                doc["AccessPolicies"] = doc["Access"];
                doc.Remove("Access");
                doc["Customer"] = _customer;
            }

            Collection(_route[0]).Add(new Entry { Key = (string)doc["Id"], Doc = doc });
            _store.Revision++;
            var answer = (JObject)doc.DeepClone();
            answer["ClientSecret"] = Convert.ToBase64String(RandomNumberGenerator.GetBytes(24));
            return answer;
        }

        private object Share(Entry client)
        {
            if (client == null)
            {
                return StatusCodes.Status404NotFound;
            }

            client.Doc["Shared"] = true;
            client.Doc["ShareRedirectUrl"] = Body("RedirectUrl");
            client.Doc["PrivacyPolicyUrl"] = Body("PrivacyPolicyUrl");
            return Set(client.Doc, "UpdatedDate", DateTime.UtcNow);
        }

        /// <summary>Stores this customer's consent to the app client, under the client's id.</summary>
        private object Grant(Entry client)
        {
            if (client == null)
            {
                return StatusCodes.Status404NotFound;
            }

            var consent = new JObject
            {
                ["Vendor"] = new JObject { ["Name"] = client.Doc["VendorName"], ["LogoUrl"] = client.Doc["VendorLogoUrl"] },
                ["Consenter"] = new JObject { ["Id"] = _customer, ["Name"] = _customer },
                ["Client"] = new JObject { ["Id"] = client.Doc["ClientId"], ["Name"] = client.Doc["ClientName"] },
                ["CreatedDate"] = DateTime.UtcNow,
                ["AccessPolicies"] = client.Doc["AccessPolicies"],
            };
            var consents = Collection("consents");
            consents.RemoveAll(e => Same(e.Key, At(1)));
            consents.Add(new Entry { Key = At(1), Doc = consent });
            client.Doc["ConsentedCustomers"] = (int?)client.Doc["ConsentedCustomers"] + 1 ?? 1;
            return Stored(consent);
        }
    }
}
