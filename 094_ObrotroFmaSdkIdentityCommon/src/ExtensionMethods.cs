/*
 * Static extension helpers for a directory-identity SDK that turn lookup results, request headers
 * and paired directory objects into log text, LDAP attribute lists and change masks. The Trace
 * overloads reduce a boolean or a looked-up object to a short log string, with a null or
 * possibly-failed lookup shown as the same failure marker. ControllerPropertiesToLdapProperties
 * and ConvertToControllerIdentity are the two ends of a controller lookup: one names the LDAP
 * attributes to ask for, the other builds a Controller from what came back and records which
 * properties it actually got. The header helpers normalise three header shapes into one
 * key-to-values form so that a single formatter writes them all. The Compare overloads diff two
 * objects of one type field by field into a flags value, delegating string collections to
 * PropertyEqual.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Security.Principal;
using Obrotro.Fma.Sdk.ActiveDirectory.Interfaces;
using Obrotro.Fma.Sdk.Identity.Interface;

namespace Obrotro.Fma.Sdk.Identity.Common
{
    /// <summary>
    /// Every member is static and stateless, so any helper can be called from any thread without
    /// setup or call order.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Log marker returned by every Trace overload for a false result, a null object or an
        /// object flagged as a possible lookup failure, so failures stand out in trace output.
        /// </summary>
        public const string Failed = "**Failed**";
        public const string Success = "Success";

        /// <summary>
        /// Maps true to Success and false to Failed, so a boolean step can be logged in the same
        /// words as the object lookups below.
        /// </summary>
        public static string Trace(this bool ret)
        {
            if (!ret)
            {
                return Failed;
            }

            return Success;
        }

        /// <summary>
        /// This and the following Trace overloads all follow one rule: a null object or one with
        /// PossibleLookupFailure set logs as Failed; otherwise the object's own ToString is used. A
        /// Controller built by ConvertToControllerIdentity from null attributes therefore always
        /// traces as Failed.
        /// </summary>
        public static string Trace(this User obj)
        {
            if (obj == null || obj.PossibleLookupFailure)
            {
                return Failed;
            }

            return obj.ToString();
        }

        public static string Trace(this Machine obj)
        {
            if (obj == null || obj.PossibleLookupFailure)
            {
                return Failed;
            }

            return obj.ToString();
        }

        public static string Trace(this Domain obj)
        {
            if (obj == null || obj.PossibleLookupFailure)
            {
                return Failed;
            }

            return obj.ToString();
        }

        public static string Trace(this Container obj)
        {
            if (obj == null || obj.PossibleLookupFailure)
            {
                return Failed;
            }
            return obj.ToString();
        }

        public static string Trace(this Forest obj)
        {
            if (obj == null || obj.PossibleLookupFailure)
            {
                return Failed;
            }

            return obj.ToString();
        }

        public static string Trace(this Site obj)
        {
            if (obj == null || obj.PossibleLookupFailure)
            {
                return Failed;
            }

            return obj.ToString();
        }

        public static string Trace(this Controller obj)
        {
            if (obj == null || obj.PossibleLookupFailure)
            {
                return Failed;
            }

            return obj.ToString();
        }

        /// <summary>
        /// Parses each string as a security identifier in its SDDL text form. ToList runs the parse
        /// at once, so one malformed entry makes the constructor throw and no partial list is
        /// returned.
        /// </summary>
        public static IList<SecurityIdentifier> ToSecurityIdentifier(this IList<string> val)
        {
            return val.Select(s => new SecurityIdentifier(s)).ToList();
        }

        /// <summary>
        /// Translates the requested ControllerProperties bits into the LDAP attribute names to
        /// load, so a query fetches only what will later be mapped back by
        /// ConvertToControllerIdentity.
        /// </summary>
        public static string[] ControllerPropertiesToLdapProperties(this ControllerProperties propertiesToRetrieve)
        {
            // Output order is fixed by the checks below, not by bit order in the argument. For Sid
            // | DnsName the result is { "objectSid", "dNSHostName" }; for a value with none of the
            // three bits it is an empty array, not null.
            var attr = new List<string>();

            if ((propertiesToRetrieve & ControllerProperties.Sid) == ControllerProperties.Sid)
            {
                attr.Add("objectSid");
            }

            if ((propertiesToRetrieve & ControllerProperties.SamName) == ControllerProperties.SamName)
            {
                attr.Add("sAMAccountName");
            }

            if ((propertiesToRetrieve & ControllerProperties.DnsName) == ControllerProperties.DnsName)
            {
                attr.Add("dNSHostName");
            }

            // Bits other than Sid, SamName and DnsName have no attribute here and are silently
            // dropped.
            return attr.ToArray();
        }

        /// <summary>
        /// Builds a Controller from fetched computer attributes, setting only properties that were
        /// both requested and actually present, and recording each one set in PropertiesFetched so
        /// callers can tell a missing value from one never asked for.
        /// </summary>
        public static Controller ConvertToControllerIdentity(
            this ComputerAttributes attributes,
            SecurityIdentifier workerSid,
            ControllerProperties propertiesToRetrieve,
            string domainName)
        {
            // A null attributes object means the lookup returned nothing. The result still carries
            // the worker SID and claims Sid as fetched, whether or not Sid was requested and even
            // when workerSid is null, and is marked as a possible lookup failure.
            if (attributes == null)
            {
                return new Controller
                {
                    PossibleLookupFailure = true,
                    Sid = workerSid,
                    PropertiesFetched = ControllerProperties.Sid
                };
            }

            // PropertiesFetched starts empty here and gains one bit per property that passes its
            // check, so a requested but blank property leaves its bit clear.
            var controller = new Controller();

            // The Sid comes from the caller rather than from attributes, so it is set only when
            // Sid was requested and a non-null SID was supplied.
            if ((propertiesToRetrieve & ControllerProperties.Sid) == ControllerProperties.Sid && workerSid != null)
            {
                controller.Sid = workerSid;
                controller.PropertiesFetched |= ControllerProperties.Sid;
            }

            // An empty or null SamAccountName is treated as not fetched, even when requested.
            if ((propertiesToRetrieve & ControllerProperties.SamName) == ControllerProperties.SamName
                && !string.IsNullOrEmpty(attributes.SamAccountName))
            {
                // The domain name, when not null, is joined with a backslash in the down-level
                // form: domain "CORP" and account "DC01$" give "CORP\DC01$"; a null domain leaves
                // the bare account name.
                controller.SamName = (domainName != null ? domainName + "\\" : string.Empty) + attributes.SamAccountName;
                controller.PropertiesFetched |= ControllerProperties.SamName;
            }

            // DNS host name follows the same rule: only requested and non-empty values are copied
            // and flagged.
            if ((propertiesToRetrieve & ControllerProperties.DnsName) == ControllerProperties.DnsName
                && !string.IsNullOrEmpty(attributes.Dns))
            {
                controller.DnsName = attributes.Dns;
                controller.PropertiesFetched |= ControllerProperties.DnsName;
            }

            return controller;
        }

        /// <summary>
        /// Writes only the X-Forwarded family of headers, one brace-wrapped entry per header, with
        /// values and entries both joined by ", ". For "X-Forwarded-For" with values "a" and "b"
        /// plus an unrelated "Accept" header, the result is "{X-Forwarded-For: a, b}". With no
        /// matching header it returns an empty string.
        /// </summary>
        public static string ToFormattedString(this IEnumerable<KeyValuePair<string, IEnumerable<string>>> headers)
        {
            // Contains is the case-sensitive ordinal match, so a key spelled "x-forwarded-for" is
            // filtered out; a key that merely contains the text, such as "Orig-X-Forwarded-Host",
            // is kept.
            return string.Join(", ", headers.Where(header => header.Key.Contains("X-Forwarded"))
                .Select(kvp => $"{{{kvp.Key}: {string.Join(", ", kvp.Value.ToArray())}}}")
                .ToArray());
        }

        /// <summary>
        /// Adapts string-array header pairs to the IEnumerable value form that the formatter takes;
        /// arrays already are IEnumerable, so each pair is only rewrapped.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, IEnumerable<string>>> ToHeaderList(
            this IEnumerable<KeyValuePair<string, string[]>> headers)
        {
            return headers.Select(kvp => new KeyValuePair<string, IEnumerable<string>>(kvp.Key, kvp.Value));
        }

        /// <summary>
        /// Formats string-array headers by converting them first and then using the shared
        /// X-Forwarded formatter.
        /// </summary>
        public static string ToFormattedString(this IEnumerable<KeyValuePair<string, string[]>> headers)
        {
            return headers.ToHeaderList().ToFormattedString();
        }
        
        /// <summary>
        /// A NameValueCollection indexer returns all values of a key as one comma-separated string,
        /// so each key becomes a single-element value list rather than one entry per value.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, IEnumerable<string>>> ToHeaderList(this NameValueCollection headers)
        {
            return headers.AllKeys.Select(key => new KeyValuePair<string, IEnumerable<string>>(key, new[]{headers[key]}));
        }

        /// <summary>
        /// Formats a NameValueCollection through the same conversion and filter, so all three
        /// header shapes produce identical output for the same headers.
        /// </summary>
        public static string ToFormattedString(this NameValueCollection headers)
        {
            return headers.ToHeaderList().ToFormattedString();
        }
        
        /// <summary>
        /// Returns the stored value for key, or the supplied default when the key is absent; a key
        /// present with a default-valued entry still returns that stored value.
        /// </summary>
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key,
            TValue defaultValue)
        {
            return dictionary.TryGetValue(key, out TValue value) ? value : defaultValue;
        }

        /// <summary>
        /// Produces a single log line with URI, method and the filtered forwarding headers of the
        /// message.
        /// </summary>
        public static string ToFormattedString(this HttpMessage message)
        {
            // The null-conditional call yields null for missing headers, which interpolation
            // writes as nothing, so the line ends in "Headers = " instead of throwing; otherwise
            // the ToFormattedString overload matching the headers' type is used.
            return $"Uri = {message.RequestUri}, Method = {message.RequestMethod}, Headers = {message.Headers?.ToFormattedString()}";
        }

        /// <summary>
        /// Returns the set of Container properties that differ between the two objects; None means
        /// every compared field matched. Each string field is compared with the ignoreCase mode,
        /// defaulting to case-insensitive ordinal.
        /// </summary>
        public static ContainerProperties Compare(this Container obj1, Container obj2, bool ignoreCase = true)
        {
            if (obj1 == null || obj2 == null)
            {
                // Casting -1 sets every bit of the flags type, so a null on either side reports
                // all properties as different, including any bits without a named member.
                return unchecked((ContainerProperties)(-1));
            }

            var prop = ContainerProperties.None;

            // Each string field is compared only when at least one side is non-empty, so null and
            // "" count as equal. If one side is "" and the other "X", the Equals call fails and
            // the bit is set.
            if (!string.IsNullOrEmpty(obj1.Name) || !string.IsNullOrEmpty(obj2.Name))
            {
                if (!string.Equals(obj1.Name, obj2.Name, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= ContainerProperties.Name;
                }
            }

            if (!string.IsNullOrEmpty(obj1.DistinguishedName) || !string.IsNullOrEmpty(obj2.DistinguishedName))
            {
                if (!string.Equals(obj1.DistinguishedName, obj2.DistinguishedName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= ContainerProperties.DistinguishedName;
                }
            }

            if (!string.IsNullOrEmpty(obj1.CanonicalName) || !string.IsNullOrEmpty(obj2.CanonicalName))
            {
                if (!string.Equals(obj1.CanonicalName, obj2.CanonicalName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= ContainerProperties.CanonicalName;
                }
            }

            if (!string.IsNullOrEmpty(obj1.DomainName) || !string.IsNullOrEmpty(obj2.DomainName))
            {
                if (!string.Equals(obj1.DomainName, obj2.DomainName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= ContainerProperties.DomainName;
                }
            }

            if (!string.IsNullOrEmpty(obj1.ForestName) || !string.IsNullOrEmpty(obj2.ForestName))
            {
                if (!string.Equals(obj1.ForestName, obj2.ForestName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= ContainerProperties.Forest;
                }
            }

            // Guid and type are value comparisons and ignore ignoreCase.
            if (obj1.Guid != obj2.Guid)
            {
                prop |= ContainerProperties.Guid;
            }

            if (obj1.Type != obj2.Type)
            {
                prop |= ContainerProperties.ContainerType;
            }

            return prop;
        }

        /// <summary>
        /// Same scheme as the container diff, for a controller's SAM name, DNS name and SID.
        /// </summary>
        public static ControllerProperties Compare(this Controller obj1, Controller obj2, bool ignoreCase = true)
        {
            if (obj1 == null || obj2 == null)
            {
                return unchecked((ControllerProperties)(-1));
            }

            var prop = ControllerProperties.None;

            if (!string.IsNullOrEmpty(obj1.SamName) || !string.IsNullOrEmpty(obj2.SamName))
            {
                if (!string.Equals(obj1.SamName, obj2.SamName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= ControllerProperties.SamName;
                }
            }

            if (!string.IsNullOrEmpty(obj1.DnsName) || !string.IsNullOrEmpty(obj2.DnsName))
            {
                if (!string.Equals(obj1.DnsName, obj2.DnsName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= ControllerProperties.DnsName;
                }
            }

            // SecurityIdentifier overloads != to compare SID values, so two separately parsed
            // copies of the same SID match, and two null SIDs also match.
            if (obj1.Sid != obj2.Sid)
            {
                prop |= ControllerProperties.Sid;
            }

            return prop;
        }

        /// <summary>
        /// Diffs every Domain field, including four name lists that are compared as unordered
        /// collections by PropertyEqual.
        /// </summary>
        public static DomainProperties Compare(this Domain obj1, Domain obj2, bool ignoreCase = true)
        {
            if (obj1 == null || obj2 == null)
            {
                return unchecked((DomainProperties)(-1));
            }

            var prop = DomainProperties.None;

            if (!string.IsNullOrEmpty(obj1.Name) || !string.IsNullOrEmpty(obj2.Name))
            {
                if (!string.Equals(obj1.Name, obj2.Name, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= DomainProperties.Name;
                }
            }

            // Sid and Guid use the types' own inequality operators and are not affected by
            // ignoreCase.
            if (obj1.Sid != obj2.Sid)
            {
                prop |= DomainProperties.Sid;
            }

            if (obj1.Guid != obj2.Guid)
            {
                prop |= DomainProperties.Guid;
            }

            if (!string.IsNullOrEmpty(obj1.Forest) || !string.IsNullOrEmpty(obj2.Forest))
            {
                if (!string.Equals(obj1.Forest, obj2.Forest, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= DomainProperties.Forest;
                }
            }

            if (!string.IsNullOrEmpty(obj1.Parent) || !string.IsNullOrEmpty(obj2.Parent))
            {
                if (!string.Equals(obj1.Parent, obj2.Parent, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= DomainProperties.Parent;
                }
            }

            if (!string.IsNullOrEmpty(obj1.NetBiosName) || !string.IsNullOrEmpty(obj2.NetBiosName))
            {
                if (!string.Equals(obj1.NetBiosName, obj2.NetBiosName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= DomainProperties.NetBiosName;
                }
            }

            if (!string.IsNullOrEmpty(obj1.DistinguishedName) || !string.IsNullOrEmpty(obj2.DistinguishedName))
            {
                if (!string.Equals(obj1.DistinguishedName, obj2.DistinguishedName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= DomainProperties.DistinguishedName;
                }
            }

            if (!string.IsNullOrEmpty(obj1.DefaultController) || !string.IsNullOrEmpty(obj2.DefaultController))
            {
                if (!string.Equals(obj1.DefaultController, obj2.DefaultController, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= DomainProperties.DefaultController;
                }
            }

            // Lists are compared as multisets: order is ignored but duplicates count, and null on
            // both sides is equal while null against an empty list is not.
            if (!PropertyEqual(obj1.Controllers, obj2.Controllers, ignoreCase))
            {
                prop |= DomainProperties.Controllers;
            }

            if (!PropertyEqual(obj1.Children, obj2.Children, ignoreCase))
            {
                prop |= DomainProperties.Children;
            }

            if (!PropertyEqual(obj1.TrustedDomains, obj2.TrustedDomains, ignoreCase))
            {
                prop |= DomainProperties.TrustedDomains;
            }

            if (!PropertyEqual(obj1.UpnSuffixes, obj2.UpnSuffixes, ignoreCase))
            {
                prop |= DomainProperties.UpnSuffix;
            }

            return prop;
        }

        /// <summary>
        /// Forest diff covering the names plus the domain, site and trusted-forest lists, with the
        /// same list semantics as the domain diff.
        /// </summary>
        public static ForestProperties Compare(this Forest obj1, Forest obj2, bool ignoreCase = true)
        {
            if (obj1 == null || obj2 == null)
            {
                return unchecked((ForestProperties)(-1));
            }

            var prop = ForestProperties.None;

            if (!string.IsNullOrEmpty(obj1.Name) || !string.IsNullOrEmpty(obj2.Name))
            {
                if (!string.Equals(obj1.Name, obj2.Name, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= ForestProperties.Name;
                }
            }

            if (!string.IsNullOrEmpty(obj1.RootDomain) || !string.IsNullOrEmpty(obj2.RootDomain))
            {
                if (!string.Equals(obj1.RootDomain, obj2.RootDomain, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= ForestProperties.RootDomain;
                }
            }

            // Each list difference maps to its own ForestProperties bit, so one reordered list
            // never sets a bit, while a list with an added entry does.
            if (!PropertyEqual(obj1.Domains, obj2.Domains, ignoreCase))
            {
                prop |= ForestProperties.Domains;
            }

            if (!PropertyEqual(obj1.Sites, obj2.Sites, ignoreCase))
            {
                prop |= ForestProperties.Sites;
            }

            if (!PropertyEqual(obj1.TrustedForests, obj2.TrustedForests, ignoreCase))
            {
                prop |= ForestProperties.TrustedForest;
            }

            return prop;
        }

        /// <summary>
        /// Machine diff; the string and identifier rules match the other Compare overloads, with
        /// extra steps for service principal names and IP addresses.
        /// </summary>
        public static MachineProperties Compare(this Machine obj1, Machine obj2, bool ignoreCase = true)
        {
            if (obj2 == null || obj1 == null)
            {
                return unchecked((MachineProperties)(-1));
            }

            var prop = MachineProperties.None;

            if (!string.IsNullOrEmpty(obj1.SamName) || !string.IsNullOrEmpty(obj2.SamName))
            {
                if (!string.Equals(obj1.SamName, obj2.SamName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= MachineProperties.SamName;
                }
            }

            if (!string.IsNullOrEmpty(obj1.SamAccountName) || !string.IsNullOrEmpty(obj2.SamAccountName))
            {
                if (!string.Equals(obj1.SamAccountName, obj2.SamAccountName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= MachineProperties.SamAccountName;
                }
            }

            if (!string.IsNullOrEmpty(obj1.DnsName) || !string.IsNullOrEmpty(obj2.DnsName))
            {
                if (!string.Equals(obj1.DnsName, obj2.DnsName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= MachineProperties.DnsName;
                }
            }

            if (!string.IsNullOrEmpty(obj1.CanonicalName) || !string.IsNullOrEmpty(obj2.CanonicalName))
            {
                if (!string.Equals(obj1.CanonicalName, obj2.CanonicalName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= MachineProperties.CanonicalName;
                }
            }

            if (!string.IsNullOrEmpty(obj1.DistinguishedName) || !string.IsNullOrEmpty(obj2.DistinguishedName))
            {
                if (!string.Equals(obj1.DistinguishedName, obj2.DistinguishedName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= MachineProperties.DistinguishedName;
                }
            }

            if (!string.IsNullOrEmpty(obj1.DomainName) || !string.IsNullOrEmpty(obj2.DomainName))
            {
                if (!string.Equals(obj1.DomainName, obj2.DomainName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= MachineProperties.DomainName;
                }
            }

            if (!string.IsNullOrEmpty(obj1.ForestName) || !string.IsNullOrEmpty(obj2.ForestName))
            {
                if (!string.Equals(obj1.ForestName, obj2.ForestName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= MachineProperties.ForestName;
                }
            }

            if (obj1.Guid != obj2.Guid)
            {
                prop |= MachineProperties.Guid;
            }

            if (obj1.Sid != obj2.Sid)
            {
                prop |= MachineProperties.Sid;
            }

            // The service principal names are copied into lists so they fit PropertyEqual's
            // ICollection parameter; a null sequence stays null rather than becoming empty.
            var servicePrincipalNames1 = obj1.ServicePrincipalNames?.ToList();
            var servicePrincipalNames2 = obj2.ServicePrincipalNames?.ToList();
            if (!PropertyEqual(servicePrincipalNames1, servicePrincipalNames2, ignoreCase))
            {
                prop |= MachineProperties.ServicePrincipalName;
            }

            // Addresses are compared by their text form, so the same address held in two instances
            // matches. Under the default case-insensitive mode, textual forms differing only in
            // letter case, such as hexadecimal IPv6 digits, also count as equal.
            var ipAddress1 = obj1.IpAddress?.Select(x => x.ToString()).ToList();
            var ipAddress2 = obj2.IpAddress?.Select(x => x.ToString()).ToList();
            if (!PropertyEqual(ipAddress1, ipAddress2, ignoreCase))
            {
                prop |= MachineProperties.IpAddress;
            }

            // A different resolve method sets the same IpAddress bit as a different address list,
            // so callers cannot tell the two causes apart from the result.
            if (obj1.IpAddressResolveMethod != obj2.IpAddressResolveMethod)
            {
                prop |= MachineProperties.IpAddress;
            }

            return prop;
        }

        /// <summary>
        /// User diff over identity, group-membership, password and contact fields.
        /// </summary>
        public static UserProperties Compare(this User obj1, User obj2, bool ignoreCase = true)
        {
            if (obj2 == null || obj1 == null)
            {
                // -1L is used here, unlike the other overloads, yet the cast still sets every bit
                // of UserProperties when either user is null.
                return unchecked((UserProperties)(-1L));
            }

            UserProperties prop = UserProperties.None;

            if (!string.IsNullOrEmpty(obj1.SamName) || !string.IsNullOrEmpty(obj2.SamName))
            {
                if (!string.Equals(obj1.SamName, obj2.SamName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= UserProperties.SamName;
                }
            }

            if (!string.IsNullOrEmpty(obj1.SamAccountName) || !string.IsNullOrEmpty(obj2.SamAccountName))
            {
                if (!string.Equals(obj1.SamAccountName, obj2.SamAccountName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= UserProperties.SamAccountName;
                }
            }

            if (!string.IsNullOrEmpty(obj1.CommonName) || !string.IsNullOrEmpty(obj2.CommonName))
            {
                if (!string.Equals(obj1.CommonName, obj2.CommonName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= UserProperties.CommonName;
                }
            }

            if (!string.IsNullOrEmpty(obj1.CanonicalName) || !string.IsNullOrEmpty(obj2.CanonicalName))
            {
                if (!string.Equals(obj1.CanonicalName, obj2.CanonicalName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= UserProperties.CanonicalName;
                }
            }

            if (!string.IsNullOrEmpty(obj1.DistinguishedName) || !string.IsNullOrEmpty(obj2.DistinguishedName))
            {
                if (!string.Equals(obj1.DistinguishedName, obj2.DistinguishedName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= UserProperties.DistinguishedName;
                }
            }

            if (!string.IsNullOrEmpty(obj1.PrincipalName) || !string.IsNullOrEmpty(obj2.PrincipalName))
            {
                if (!string.Equals(obj1.PrincipalName, obj2.PrincipalName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= UserProperties.PrincipalName;
                }
            }

            if (obj1.Guid != obj2.Guid)
            {
                prop |= UserProperties.Guid;
            }

            if (obj1.Sid != obj2.Sid)
            {
                prop |= UserProperties.Sid;
            }

            if (!string.IsNullOrEmpty(obj1.DomainName) || !string.IsNullOrEmpty(obj2.DomainName))
            {
                if (!string.Equals(obj1.DomainName, obj2.DomainName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= UserProperties.DomainName;
                }
            }

            if (!string.IsNullOrEmpty(obj1.ForestName) || !string.IsNullOrEmpty(obj2.ForestName))
            {
                if (!string.Equals(obj1.ForestName, obj2.ForestName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= UserProperties.ForestName;
                }
            }

            // Group and deny-only SID lists are compared as unordered multisets of strings through
            // PropertyEqual.
            if (!PropertyEqual(obj1.GroupSids, obj2.GroupSids, ignoreCase))
            {
                prop |= UserProperties.GroupSids;
            }

            if (!PropertyEqual(obj1.DenyOnlySids, obj2.DenyOnlySids, ignoreCase))
            {
                prop |= UserProperties.DenyOnlySids;
            }

            // Password expiry and the can-expire flag share one bit, so a change in either or both
            // sets the same DaysUntilPasswordExpiryOrPasswordCanExpire flag.
            if (obj1.PasswordCanExpire != obj2.PasswordCanExpire)
            {
                prop |= UserProperties.DaysUntilPasswordExpiryOrPasswordCanExpire;
            }

            if (obj1.DaysUntilPasswordExpiry != obj2.DaysUntilPasswordExpiry)
            {
                prop |= UserProperties.DaysUntilPasswordExpiryOrPasswordCanExpire;
            }

            if (obj1.IsBuiltIn != obj2.IsBuiltIn)
            {
                prop |= UserProperties.IsBuiltIn;
            }

            if (obj1.IsGroup != obj2.IsGroup)
            {
                prop |= UserProperties.IsGroup;
            }

            // The remaining profile and contact fields follow the same empty-as-equal string rule,
            // and each maps to its own bit.
            if (!string.IsNullOrEmpty(obj1.Name) || !string.IsNullOrEmpty(obj2.Name))
            {
                if (!string.Equals(obj1.Name, obj2.Name, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= UserProperties.Name;
                }
            }

            if (!string.IsNullOrEmpty(obj1.StreetAddress) || !string.IsNullOrEmpty(obj2.StreetAddress))
            {
                if (!string.Equals(obj1.StreetAddress, obj2.StreetAddress, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= UserProperties.StreetAddress;
                }
            }

            if (!string.IsNullOrEmpty(obj1.State) || !string.IsNullOrEmpty(obj2.State))
            {
                if (!string.Equals(obj1.State, obj2.State, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= UserProperties.State;
                }
            }

            if (!string.IsNullOrEmpty(obj1.City) || !string.IsNullOrEmpty(obj2.City))
            {
                if (!string.Equals(obj1.City, obj2.City, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= UserProperties.City;
                }
            }

            if (!string.IsNullOrEmpty(obj1.Country) || !string.IsNullOrEmpty(obj2.Country))
            {
                if (!string.Equals(obj1.Country, obj2.Country, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= UserProperties.Country;
                }
            }

            if (!string.IsNullOrEmpty(obj1.Mail) || !string.IsNullOrEmpty(obj2.Mail))
            {
                if (!string.Equals(obj1.Mail, obj2.Mail, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= UserProperties.Mail;
                }
            }

            if (!string.IsNullOrEmpty(obj1.TelephoneNumber) || !string.IsNullOrEmpty(obj2.TelephoneNumber))
            {
                if (!string.Equals(obj1.TelephoneNumber, obj2.TelephoneNumber, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= UserProperties.Telephone;
                }
            }

            if (!string.IsNullOrEmpty(obj1.HomePhone) || !string.IsNullOrEmpty(obj2.HomePhone))
            {
                if (!string.Equals(obj1.HomePhone, obj2.HomePhone, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= UserProperties.HomePhone;
                }
            }

            if (!string.IsNullOrEmpty(obj1.Mobile) || !string.IsNullOrEmpty(obj2.Mobile))
            {
                if (!string.Equals(obj1.Mobile, obj2.Mobile, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    prop |= UserProperties.Mobile;
                }
            }

            return prop;
        }

        /// <summary>
        /// Tests whether two string collections hold the same items with the same counts regardless
        /// of order. Under ignoreCase, { "A", "b" } equals { "B", "a" }, but { "a", "a", "b" }
        /// differs from { "a", "b", "b" } because both are sorted before a pairwise comparison.
        /// </summary>
        public static bool PropertyEqual(ICollection<string> first, ICollection<string> second, bool ignoreCase)
        {
            if (first == null && second == null)
            {
                return true;
            }

            // Exactly one null is a difference, so a null collection never equals an empty one.
            if (first == null || second == null)
            {
                return false;
            }

            // The count check returns early before any sorting cost for lists of different length.
            if (first.Count != second.Count)
            {
                return false;
            }

            // The same comparer drives both the sort and the element match; if they used different
            // case rules, "a" and "A" could sort into different positions and a case-insensitive
            // match would then fail.
            var comparer = ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;

            // Sorting copies the items into new sequences, leaving the input collections
            // unchanged; a null element is allowed, since the string comparers order null before
            // any string.
            return first.OrderBy(x => x, comparer).SequenceEqual(second.OrderBy(x => x, comparer), comparer);
        }
    }
}
