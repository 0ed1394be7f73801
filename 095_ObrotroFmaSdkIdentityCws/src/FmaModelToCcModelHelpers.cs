/*
 * Translates between the SDK's user and machine property flags and the attribute names used by the
 * CWC identity API, in both directions. The two static maps drive everything.
 * CreateEntityAttributes walks a map to turn requested flags into the attribute list for a search.
 * The Convert methods read a returned entity's typed fields and its PropertiesEx bag back into
 * User or Machine objects. They read that bag through private helpers that look up the CWC name in
 * the same maps, so a map edit changes both what is requested and how results are parsed. Each
 * populated property ORs its flag into PropertiesFetched, and a few failure paths leave the flag
 * off so callers can tell an unread value from an empty one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using Obrotro.CloudServices.Identity.Api;
using Obrotro.Fma.Sdk.Identity.Interface;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.Sids;
using Newtonsoft.Json;

namespace Obrotro.Fma.Sdk.Identity.Cws
{
    /// <summary>
    /// Helper class containing functions for mapping between FMA models and CWC models for Identity Objects
    /// </summary>
    internal static class FmaModelToCcModelHelpers
    {
        #region Identity Mapping Maps
        /// <summary>
        /// FMA to CWC user property mapping
        /// </summary>
        internal static readonly IReadOnlyDictionary<UserProperties, string> FmaUserPropertiesToCwcEntityPropMap =
            new Dictionary<UserProperties, string>
            {
                { UserProperties.All,               "+userv1"},
                { UserProperties.CanonicalName,     "CanonicalName"},
                { UserProperties.City,              "City"},
                { UserProperties.CommonName,        "CommonName"},
                { UserProperties.Country,           "Country"},
                { UserProperties.DomainName,        "DomainName"},
                { UserProperties.Disabled,        "IsAccountEnabled" },
                { UserProperties.DistinguishedName, "DistinguishedName"},
                { UserProperties.ForestName,        "ForestName"},
                { UserProperties.GroupSids,         "UserGroupList"},
                { UserProperties.HomePhone,        "HomePhone"},
                { UserProperties.IsGroup,           "IsGroup"},
                { UserProperties.Locked,          "IsAccountLocked"},
                { UserProperties.Mail,              "Email"},
                { UserProperties.Mobile,            "MobilePhone"},
                { UserProperties.Name,              "Name"},
                { UserProperties.NestedGroups,   "UserNestedGroupList"},
                { UserProperties.PasswordExpiry,   "PasswordNeverExpires"},
                { UserProperties.PrincipalName,     "UserPrincipalName"},
                { UserProperties.SamName,           "AccountName"},
                { UserProperties.Sid,               "SecurityId"},
                { UserProperties.State,             "State"},
                { UserProperties.StreetAddress,     "StreetAddress"},
                { UserProperties.TelephoneNumber,   "WorkPhone"}
            };

        /// <summary>
        /// FMA to CWC machine property mapping
        /// </summary>
        internal static readonly IReadOnlyDictionary<MachineProperties, string> FmaMachinePropertiesToCwcEntityPropMap =
            new Dictionary<MachineProperties, string>
            {
                { MachineProperties.All,              "+computerv1"},
                { MachineProperties.CanonicalName,    "CanonicalName"},
                { MachineProperties.DomainName,       "DomainName"},
                { MachineProperties.ForestName,       "ForestName"},
                { MachineProperties.DistinguishedName,"DistinguishedName"},
                { MachineProperties.Sid,              "SecurityId"},
                { MachineProperties.ServicePrincipalNames,             "ServicePrincipalNames"},
                { MachineProperties.Guid,             "Guid"},
                { MachineProperties.Disabled,       "IsAccountEnabled"},
                { MachineProperties.Locked,         "IsAccountLocked"},
                { MachineProperties.DnsName,          "DnsHostName"},
                { MachineProperties.SamName,          "AccountName"},
                { MachineProperties.SamAccountName,   "AccountName"}
            };
        #endregion
        
        #region Public methods
        /// <summary>
        /// Creates the entity attributes to search for a user in CwcAPI
        /// </summary>
        /// <param name="propertiesToRetrieve">Properties to retrieve</param>
        /// <returns>RequestEntityAttributes containing requested attributes mapped to a CWC user attribute</returns>
        internal static RequestEntityAttributes CreateEntityAttributes(UserProperties propertiesToRetrieve)
        {
            // Builds the user search list by scanning the user map. The list is filled only from
            // map values, so a flag with no map entry (Guid, DenyOnlySids, IsBuiltIn) never
            // reaches the request.
            var requestAttributes = new RequestEntityAttributes
            {
                Attributes = new List<string>()
            };


            // Iterates every map entry rather than every set flag. A combined request such as City
            // | Country adds "City" and "Country", in the dictionary's enumeration order.
            foreach (var kvp in FmaUserPropertiesToCwcEntityPropMap)
            {
                // HasFlag is true only when every bit of the key is also set in the request. A
                // single flag adds just its own name, and the All entry adds "+userv1" only when
                // the request holds all of All's bits.
                if (propertiesToRetrieve.HasFlag(kvp.Key) && !string.IsNullOrEmpty(kvp.Value))
                {
                    requestAttributes.Attributes.Add(kvp.Value);
                }
            }

            // A request that matches no entry, such as zero or only IsBuiltIn, would otherwise
            // send an empty attribute list. The whole user bundle is requested instead.
            if (requestAttributes.Attributes.Count == 0)
            {
                requestAttributes.Attributes.Add("+userv1");
            }

            return requestAttributes;
        }

        /// <summary>
        /// Creates the entity attributes to search for a machine in CwcAPI
        /// </summary>
        /// <param name="machinePropertiesToRetrieve">Properties to retrieve</param>
        /// <returns>RequestEntityAttributes containing requested attributes mapped to a CWC machine attribute</returns>
        internal static RequestEntityAttributes CreateEntityAttributes(MachineProperties machinePropertiesToRetrieve)
        {
            // Same scheme as the user overload, driven by the machine map.
            var requestAttributes = new RequestEntityAttributes
            {
                Attributes = new List<string>()
            };

            foreach (var kvp in FmaMachinePropertiesToCwcEntityPropMap)
            {
                // SamName and SamAccountName both map to "AccountName", so a request holding both
                // flags adds that name twice.
                if (machinePropertiesToRetrieve.HasFlag(kvp.Key) && !string.IsNullOrEmpty(kvp.Value))
                {
                    requestAttributes.Attributes.Add(kvp.Value);
                }
            }

            // An unmatched or zero request falls back to the whole computer bundle rather than an
            // empty list.
            if (requestAttributes.Attributes.Count == 0)
            {
                requestAttributes.Attributes.Add("+computerv1");
            }

            return requestAttributes;
        }

        /// <summary>
        /// Converts a CWC machine object into FMA Machine object
        /// </summary>
        /// <param name="computerDetails">Computer object from CWC</param>
        /// <param name="propertiesToRetrieve">Properties fetched by the caller</param>
        /// <param name="objectDetailsProvider">Object of ObjectDetailsProvider class</param>
        /// <returns>FMA Machine Object</returns>
        internal static Machine ConvertToMachineIdentity(this EntityComputer computerDetails, MachineProperties propertiesToRetrieve, ObjectDetailsProvider objectDetailsProvider)
        {
            // A null entity is not thrown on. The caller gets an empty Machine marked
            // PossibleLookupFailure, with no PropertiesFetched flags set by this method.
            if (computerDetails == null)
            {
                return new Machine { PossibleLookupFailure = true };
            }

            // Each block below assigns its value and then ORs its own flag into PropertiesFetched.
            // The case-insensitive copy made next throws if PropertiesEx is null or holds two keys
            // that differ only by case.
            var finalMachine = new Machine();

            //Make a dictionary with case insensitive keys to prevent double lookups
            var computerPropertiesCaseInsensitive = new Dictionary<string, object>(computerDetails.PropertiesEx, StringComparer.OrdinalIgnoreCase);

            //Process these conditions in a particular order
            if (propertiesToRetrieve.HasFlag(MachineProperties.Sid))
            {
                // A missing or malformed SecurityId makes the SecurityIdentifier constructor
                // throw. The catch logs the input, leaves Sid unset with its flag off, and
                // conversion carries on with the remaining properties.
                try
                {
                    // Value yields the S-1-... text of the parsed SID, not the raw input string.
                    finalMachine.Sid = new SecurityIdentifier(computerDetails.SecurityId).Value;
                    finalMachine.PropertiesFetched |= MachineProperties.Sid;
                }
                catch (Exception ex)
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceErr("FmaModelToCcModelHelpers.ConvertToMachineIdentity: Failed while converting SID from text form, Input was '{0}', Exception: {1}", computerDetails.SecurityId, ex);
                }
            }

            if (propertiesToRetrieve.HasFlag(MachineProperties.DistinguishedName))
            {
                // Reads the "DistinguishedName" attribute. The machine helper gives an empty
                // string, not null, when the attribute is absent or null, and the flag is still
                // set.
                finalMachine.DistinguishedName = GetMachinePropertyFromDictionary(computerPropertiesCaseInsensitive, MachineProperties.DistinguishedName);
                finalMachine.PropertiesFetched |= MachineProperties.DistinguishedName;
            }

            if (propertiesToRetrieve.HasFlag(MachineProperties.Guid))
            {
                // Guid and CanonicalName come from typed fields on the entity, not from
                // PropertiesEx.
                finalMachine.Guid = computerDetails.Guid;
                finalMachine.PropertiesFetched |= MachineProperties.Guid;
            }

            if (propertiesToRetrieve.HasFlag(MachineProperties.CanonicalName))
            {
                finalMachine.CanonicalName = computerDetails.CanonicalName;
                finalMachine.PropertiesFetched |= MachineProperties.CanonicalName;
            }

            // Read once, before the flag checks, because both SamName and SamAccountName use it.
            // Both map to "AccountName", so this holds the bare account name or an empty string.
            string computerSamNameWithoutDomainName = GetMachinePropertyFromDictionary(computerPropertiesCaseInsensitive, MachineProperties.SamName);

            if (propertiesToRetrieve.HasFlag(MachineProperties.SamName))
            {
                finalMachine.SamName = computerSamNameWithoutDomainName;

                // Without a DomainName the bare account name set just above is kept.
                if (!string.IsNullOrEmpty(computerDetails.DomainName))
                {
                    // This lookup runs only when SamName is requested and DomainName is non-empty.
                    // Other requests make no call through objectDetailsProvider.
                    ApiGetDomainsResult domainForLocateForest = objectDetailsProvider.CallLocateForestDomain(DomainLookupType.Name, computerDetails.DomainName);
                    if (domainForLocateForest != null)
                    {
                        // Prefixes the NetBIOS name from the lookup: DomainName "corp",
                        // NetBiosName "CORP" and AccountName "PC01$" give "CORP\PC01$".
                        finalMachine.SamName = domainForLocateForest.NetBiosName + @"\" + computerSamNameWithoutDomainName;
                    }
                    else
                    {
                        // When the lookup returns null the DNS-style domain name is used as the
                        // prefix instead, giving "corp\PC01$" for the same input.
                        finalMachine.SamName = computerDetails.DomainName + @"\" + computerSamNameWithoutDomainName;
                    }
                }

                finalMachine.PropertiesFetched |= MachineProperties.SamName;
            }

            if (propertiesToRetrieve.HasFlag(MachineProperties.SamAccountName))
            {
                // SamAccountName never gets a domain prefix; it is the same bare value that
                // SamName starts from.
                finalMachine.SamAccountName = computerSamNameWithoutDomainName;
                finalMachine.PropertiesFetched |= MachineProperties.SamAccountName;
            }

            if (propertiesToRetrieve.HasFlag(MachineProperties.DnsName))
            {
                // DnsName is read from the "DnsHostName" attribute and is an empty string when
                // absent.
                finalMachine.DnsName = GetMachinePropertyFromDictionary(computerPropertiesCaseInsensitive, MachineProperties.DnsName);
                finalMachine.PropertiesFetched |= MachineProperties.DnsName;
            }

            if (propertiesToRetrieve.HasFlag(MachineProperties.ServicePrincipalNames))
            {
                try
                {
                    // A missing attribute gives an empty list and still sets the flag.
                    if (computerPropertiesCaseInsensitive.TryGetValue("ServicePrincipalNames", out object computerSpn))
                    {
                        // The attribute holds JSON array text, parsed from its ToString. JSON text
                        // of null deserializes to a null list.
                        IList<string> spns = JsonConvert.DeserializeObject<IList<string>>(computerSpn.ToString());
                        finalMachine.ServicePrincipalNames = spns;
                    }
                    else
                    {
                        finalMachine.ServicePrincipalNames = new List<string>();
                    }

                    finalMachine.PropertiesFetched |= MachineProperties.ServicePrincipalNames;
                }
                catch (Exception ex)
                {
                    // Unparsable text gives an empty list, but the flag stays off because the OR
                    // sits inside the try. Callers see an empty list that is not marked fetched.
                    finalMachine.ServicePrincipalNames = new List<string>();
                    StaticLogHelper<StaticFmaLogBuilder>.TraceErr("Error while deserializing Service Principal Names list. {0}", ex);
                }
            }

            if (propertiesToRetrieve.HasFlag(MachineProperties.DomainName))
            {
                // DomainName and ForestName are copied from typed entity fields and may be null.
                finalMachine.DomainName = computerDetails.DomainName;
                finalMachine.PropertiesFetched |= MachineProperties.DomainName;
            }

            if (propertiesToRetrieve.HasFlag(MachineProperties.ForestName))
            {
                finalMachine.ForestName = computerDetails.ForestName;
                finalMachine.PropertiesFetched |= MachineProperties.ForestName;
            }

            if (propertiesToRetrieve.HasFlag(MachineProperties.Disabled))
            {
                // The source attribute is "IsAccountEnabled", so the parsed value is inverted:
                // "True" gives IsDisabled false and "False" gives true. A missing or unparsable
                // value leaves the parse result false, which makes IsDisabled true.
                bool.TryParse(GetMachinePropertyFromDictionary(computerPropertiesCaseInsensitive, MachineProperties.Disabled), out bool isDisabled);
                finalMachine.IsDisabled = !isDisabled;
                finalMachine.PropertiesFetched |= MachineProperties.Disabled;
            }

            if (propertiesToRetrieve.HasFlag(MachineProperties.Locked))
            {
                // "IsAccountLocked" is taken as is. A missing or unparsable value gives IsLocked
                // false.
                bool.TryParse(GetMachinePropertyFromDictionary(computerPropertiesCaseInsensitive, MachineProperties.Locked), out bool isLocked);
                finalMachine.IsLocked = isLocked;
                finalMachine.PropertiesFetched |= MachineProperties.Locked;
            }

            return finalMachine;
        }

        /// <summary>
        /// Converts a CWC user object into FMA user Object
        /// </summary>
        /// <param name="userDetails">User object from CWC</param>
        /// <param name="propertiesToRetrieve">Properties fetched by the caller</param>
        /// <param name="objectDetailsProvider">Object of ObjectDetailsProvider class</param>        
        /// <returns>FMA user Object</returns>
        internal static User ConvertToUserIdentity(this EntityUser userDetails, UserProperties propertiesToRetrieve, ObjectDetailsProvider objectDetailsProvider)
        {
            User finalUser;
            // As with machines, a null entity returns an empty User marked PossibleLookupFailure
            // rather than throwing.
            if (userDetails == null)
            {
                finalUser = new User { PossibleLookupFailure = true };
                return finalUser;
            }

            // DenyOnlySids starts as an empty array, so it is non-null whether or not that flag is
            // requested.
            finalUser = new User
            {
                DenyOnlySids = Array.Empty<string>(),
                PossibleLookupFailure = false
            };

            //Make a dictionary with case insensitive keys to prevent double lookups
            var userPropertiesCaseInsensitive = new Dictionary<string, object>(userDetails.PropertiesEx, StringComparer.OrdinalIgnoreCase);

            //Process these conditions in a particular order

            //Need to check AccountName if SamName is not present because AD connector API is not giving SamName. Same is true for SamAccountName
            bool accountNameFound = userPropertiesCaseInsensitive.TryGetValue("AccountName", out object accountName);
            // The map also reads SamName from "AccountName", so this first assignment is the bare
            // name, or null when the attribute is missing or null.
            if (propertiesToRetrieve.HasFlag(UserProperties.SamName))
            {
                finalUser.SamName = GetUserPropertyFromDictionary(userPropertiesCaseInsensitive, UserProperties.SamName);
                // Prefixing needs both a non-empty domain and an AccountName key; the key may hold
                // null.
                if (!string.IsNullOrEmpty(userDetails.DomainName) && accountNameFound)
                {
                    ApiGetDomainsResult domainForLocateForest = objectDetailsProvider.CallLocateForestDomain(DomainLookupType.Name, userDetails.DomainName);
                    if (domainForLocateForest != null)
                    {
                        finalUser.SamName = domainForLocateForest.NetBiosName + @"\" + accountName?.ToString();
                    }
                    else
                    {
                        // With no lookup result, the DNS-style DomainName becomes the prefix
                        // instead.
                        finalUser.SamName = userDetails.DomainName + @"\" + accountName?.ToString();
                    }
                }

                // some users don't have SamName but have AccountName. Mainly custom objects
                if (string.IsNullOrEmpty(finalUser.SamName) && accountName != null && accountName is string)
                {
                    // Reached only when no prefix was applied and the mapped read gave nothing.
                    // Only a string AccountName is taken.
                    finalUser.SamName = accountName.ToString();
                }

                finalUser.PropertiesFetched |= UserProperties.SamName;
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.SamAccountName))
            {
                // The user map has no SamAccountName entry, so this read returns null. The value
                // then comes from AccountName when that is a string; otherwise SamAccountName
                // stays null while its flag is set.
                finalUser.SamAccountName = GetUserPropertyFromDictionary(userPropertiesCaseInsensitive, UserProperties.SamAccountName);
                if (string.IsNullOrEmpty(finalUser.SamAccountName) && accountName is string )
                {
                    finalUser.SamAccountName = accountName.ToString();
                }
                
                finalUser.PropertiesFetched |= UserProperties.SamAccountName;
            }

            // Some Custom users have CommonName and not DisplayName. Tested over CDS and that user has Displayname property set on the object set manually
            if (propertiesToRetrieve.HasFlag(UserProperties.CommonName))
            {
                // DisplayName, which is not in the map, wins when it holds a string. Otherwise the
                // "CommonName" attribute is used, or null.
                userPropertiesCaseInsensitive.TryGetValue("DisplayName", out object displayName);
                finalUser.CommonName = displayName is string ? displayName.ToString() : GetUserPropertyFromDictionary(userPropertiesCaseInsensitive, UserProperties.CommonName);
                finalUser.PropertiesFetched |= UserProperties.CommonName;
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.CanonicalName))
            {
                finalUser.CanonicalName = GetUserPropertyFromDictionary(userPropertiesCaseInsensitive, UserProperties.CanonicalName);
                finalUser.PropertiesFetched |= UserProperties.CanonicalName;
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.DistinguishedName))
            {
                finalUser.DistinguishedName = GetUserPropertyFromDictionary(userPropertiesCaseInsensitive, UserProperties.DistinguishedName);
                finalUser.PropertiesFetched |= UserProperties.DistinguishedName;
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.PrincipalName))
            {
                userPropertiesCaseInsensitive.TryGetValue("UserPrincipalName", out object userPrincipalName);
                // The direct read and the fallback use the same "UserPrincipalName" key. The
                // fallback only matters when the value is present but not a string, and then its
                // ToString is used.
                finalUser.PrincipalName = userPrincipalName is string ? userPrincipalName.ToString() : GetUserPropertyFromDictionary(userPropertiesCaseInsensitive, UserProperties.PrincipalName);
                finalUser.PropertiesFetched |= UserProperties.PrincipalName;
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.DomainName))
            {
                // Copied from the typed field; no domain lookup happens here.
                finalUser.DomainName = userDetails.DomainName;
                finalUser.PropertiesFetched |= UserProperties.DomainName;
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.ForestName))
            {
                finalUser.ForestName = userDetails.ForestName;
                finalUser.PropertiesFetched |= UserProperties.ForestName;
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.Sid))
            {
                // A SID that fails to parse is logged, Sid stays unset and its flag is not added.
                try
                {
                    finalUser.Sid = new SecurityIdentifier(userDetails.SecurityId).Value;
                    finalUser.PropertiesFetched |= UserProperties.Sid;
                }
                catch (Exception ex)
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceErr("FmaModelToCcModelHelpers.ConvertToUserIdentity: Failed while converting SID from text form, Input was '{0}', Exception: {1}", userDetails.SecurityId, ex);
                }
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.Guid))
            {
                // Guid is not in the user map, so it comes only from the entity's typed field.
                finalUser.Guid = userDetails.Guid;
                finalUser.PropertiesFetched |= UserProperties.Guid;
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.GroupSids))
            {
                try
                {
                    // If the key is missing, groupSids is null and its ToString throws, landing in
                    // the catch just as malformed JSON does. Either way GroupSids becomes an empty
                    // list and, unlike the machine SPN case, the flag is still set.
                    userPropertiesCaseInsensitive.TryGetValue("UserGroupList", out object groupSids);
                    IList<string> sidsList = JsonConvert.DeserializeObject<IList<string>>(groupSids.ToString());
                    finalUser.GroupSids = sidsList;
                }
                catch (Exception ex)
                {
                    finalUser.GroupSids = new List<string>();
                    StaticLogHelper<StaticFmaLogBuilder>.TraceErr("Error while deserializing User Group List. {0}", ex);
                }

                finalUser.PropertiesFetched |= UserProperties.GroupSids;
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.DenyOnlySids))
            {
                // Deny-only SIDs are always returned empty; the DenyOnlySids flag is not
                // added to PropertiesFetched.
                finalUser.DenyOnlySids = Array.Empty<string>();
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.PasswordExpiry))
            {
                // The map sends PasswordExpiry to "PasswordNeverExpires", so a true value here
                // means the password does not expire. The raw object is read so that a missing
                // value can be told apart as null.
                var passwordExpires = GetUserPropertyObjectFromDictionary(userPropertiesCaseInsensitive, UserProperties.PasswordExpiry);

                //PropertiesEx dictionary returns null because CWC property filtering fails
                //We do not know the value of PasswordExpires property
                //Both PasswordCanExpire and DaysUntilPasswordExpiry should be null in Policy values dictionary, since processing of null PasswordCanExpire value will fail
                if (passwordExpires == null)
                {
                    // Days are set to 0 while PasswordCanExpire stays null, keeping "unknown"
                    // distinct from a real answer.
                    finalUser.DaysUntilPasswordExpiry = 0L;
                    finalUser.PasswordCanExpire = null;
                }
                else
                {
                    // Another condition is PasswordNeverExpires attribute is supported by DSCouch 1.0 and newer
                    // AD Connector 1.0 and newer supports it but requires an update to the resource
                    // if no callers specify the isRequired flag in UtdAttribute for PasswordNeverExpires property
                    // then it will remain undefined in the resource and this code will return null
                    // However, in DSCouch the value will remain empty resulting in a default value to be returned
                    // In this case, policy compliance partially fails
                    if (bool.TryParse(passwordExpires.ToString(), out bool doesPasswordExpire))
                    {
                        // Inverted: "True" for PasswordNeverExpires gives PasswordCanExpire false,
                        // and "False" gives true. An unparsable value leaves PasswordCanExpire
                        // unassigned here.
                        finalUser.PasswordCanExpire = !doesPasswordExpire;
                    }

                    // An explicit DaysUntilPasswordExpiry that parses as a long wins; "42" gives
                    // 42 whatever PasswordCanExpire is. Without it, only a never-expiring password
                    // gets int.MaxValue. An expiring password with no count leaves the days
                    // unassigned here.
                    if (userPropertiesCaseInsensitive.TryGetValue("DaysUntilPasswordExpiry", out object daysForPasswordExpiry) && long.TryParse(daysForPasswordExpiry.ToString(), out long daysTillPasswordExpires))
                    {
                        finalUser.DaysUntilPasswordExpiry = daysTillPasswordExpires;
                    }
                    else if (finalUser.PasswordCanExpire.HasValue && finalUser.PasswordCanExpire.Value == false)
                    {
                        //Since the password never expires, assigned Maximum value to daysTillPasswordExpires to handle the overflow of datetime
                        finalUser.DaysUntilPasswordExpiry = int.MaxValue;
                    }
                }

                finalUser.PropertiesFetched |= UserProperties.PasswordExpiry;
            }

            // Computed only when SecurityId is non-null; otherwise nothing is set and the flag
            // stays off.
            if (propertiesToRetrieve.HasFlag(UserProperties.IsBuiltIn) && userDetails.SecurityId != null)
            {
                try
                {
                    var userSid = new SecurityIdentifier(userDetails.SecurityId);
                    // IsAccountSid is true for domain or machine account SIDs of the form
                    // S-1-5-21-..., which give IsBuiltIn false. A SID such as S-1-5-32-544 gives
                    // true.
                    finalUser.IsBuiltIn = !userSid.IsAccountSid();
                    finalUser.PropertiesFetched |= UserProperties.IsBuiltIn;
                }
                catch (Exception ex)
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceErr("FmaModelToCcModelHelpers.ConvertToUserIdentity: Failed while converting SID from text form, Input was '{0}', Exception: {1}", userDetails.SecurityId, ex);
                }
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.IsGroup))
            {
                var userIsGroup = GetUserPropertyObjectFromDictionary(userPropertiesCaseInsensitive, UserProperties.IsGroup);
                // Only a boxed bool true counts. A string "True" or a missing value gives false.
                finalUser.IsGroup = userIsGroup is bool b && b;
                finalUser.PropertiesFetched |= UserProperties.IsGroup;
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.Name))
            {
                // Name comes from the typed field, not from PropertiesEx.
                finalUser.Name = userDetails.Name;
                finalUser.PropertiesFetched |= UserProperties.Name;
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.StreetAddress))
            {
                // The address fields read their mapped attribute through the string helper and are
                // null when absent or null.
                finalUser.StreetAddress = GetUserPropertyFromDictionary(userPropertiesCaseInsensitive, UserProperties.StreetAddress);
                finalUser.PropertiesFetched |= UserProperties.StreetAddress;
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.City))
            {
                finalUser.City = GetUserPropertyFromDictionary(userPropertiesCaseInsensitive, UserProperties.City);
                finalUser.PropertiesFetched |= UserProperties.City;
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.State))
            {
                finalUser.State = GetUserPropertyFromDictionary(userPropertiesCaseInsensitive, UserProperties.State);
                finalUser.PropertiesFetched |= UserProperties.State;
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.Country))
            {
                finalUser.Country = GetUserPropertyFromDictionary(userPropertiesCaseInsensitive, UserProperties.Country);
                finalUser.PropertiesFetched |= UserProperties.Country;
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.Mail))
            {
                userPropertiesCaseInsensitive.TryGetValue("Email", out object mail);
                // Same pattern as PrincipalName: the direct key and the mapped key are both
                // "Email", so the fallback only converts a non-string value with ToString.
                finalUser.Mail = mail is string ? mail.ToString() : GetUserPropertyFromDictionary(userPropertiesCaseInsensitive, UserProperties.Mail);
                finalUser.PropertiesFetched |= UserProperties.Mail;
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.TelephoneNumber))
            {
                userPropertiesCaseInsensitive.TryGetValue("WorkPhone", out object telephoneNumber);
                // "WorkPhone" is both the direct and the mapped key, so a non-string value falls
                // through to its ToString.
                finalUser.TelephoneNumber = telephoneNumber is string ? telephoneNumber.ToString() : GetUserPropertyFromDictionary(userPropertiesCaseInsensitive, UserProperties.TelephoneNumber);
                finalUser.PropertiesFetched |= UserProperties.TelephoneNumber;
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.HomePhone))
            {
                // HomePhone has no direct read, only the mapped "HomePhone" attribute, and is null
                // when absent.
                finalUser.HomePhone = GetUserPropertyFromDictionary(userPropertiesCaseInsensitive, UserProperties.HomePhone);
                finalUser.PropertiesFetched |= UserProperties.HomePhone;
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.Mobile))
            {
                userPropertiesCaseInsensitive.TryGetValue("MobilePhone", out object telephone);
                // "MobilePhone" is read directly and through the map, with the same string-first
                // rule.
                finalUser.Mobile = telephone is string ? telephone.ToString() : GetUserPropertyFromDictionary(userPropertiesCaseInsensitive, UserProperties.Mobile);
                finalUser.PropertiesFetched |= UserProperties.Mobile;
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.Disabled))
            {
                // Inverted like the machine case because the attribute is "IsAccountEnabled". A
                // missing or unparsable value makes IsDisabled true.
                bool.TryParse(GetUserPropertyFromDictionary(userPropertiesCaseInsensitive, UserProperties.Disabled), out bool isDisabled);
                finalUser.IsDisabled = !isDisabled;
                finalUser.PropertiesFetched |= UserProperties.Disabled;
            }

            if (propertiesToRetrieve.HasFlag(UserProperties.Locked))
            {
                // "IsAccountLocked" is used as is; missing or unparsable gives false.
                bool.TryParse(GetUserPropertyFromDictionary(userPropertiesCaseInsensitive, UserProperties.Locked), out bool isLocked);
                finalUser.IsLocked = isLocked;
                finalUser.PropertiesFetched |= UserProperties.Locked;
            }

            return finalUser;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Get the user property value in the form of object from properties dictionary
        /// </summary>
        /// <param name="dictionary">CWC Entity Property Dictionary</param>
        /// <param name="propertyKey">FMA user property</param>
        /// <returns>Property value in the form of object</returns>
        private static object GetUserPropertyObjectFromDictionary(IDictionary<string, object> dictionary, UserProperties propertyKey)
        {
            // Returns null when the flag has no map entry, the attribute is missing, or it is
            // present with a null value. The value keeps its original type, so callers can test
            // for bool or string.
            FmaUserPropertiesToCwcEntityPropMap.TryGetValue(propertyKey, out var cwcPropertyName);

            object propertyValue = null;

            if (!string.IsNullOrEmpty(cwcPropertyName))
            {
                propertyValue = dictionary.TryGetValue(cwcPropertyName, out var userProperty) ? userProperty : null;
            }

            return propertyValue;
        }
        /// <summary>
        /// Get the user property value from properties dictionary
        /// </summary>
        /// <param name="dictionary">CWC Entity Property Dictionary</param>
        /// <param name="propertyKey">FMA user property</param>
        /// <returns>Property value in the form of string</returns>
        private static string GetUserPropertyFromDictionary(IDictionary<string, object> dictionary, UserProperties propertyKey)
        {
            // Unlike the machine helper, every absent case returns null rather than an empty
            // string. Present values go through ToString, so a number or bool becomes its text.
            FmaUserPropertiesToCwcEntityPropMap.TryGetValue(propertyKey, out var cwcPropertyName);

            string propertyValue = null;

            if (!string.IsNullOrEmpty(cwcPropertyName) &&
                dictionary.TryGetValue(cwcPropertyName, out var userProperty) &&
                userProperty != null)
            {
                propertyValue = userProperty.ToString();
            }

            return propertyValue;
        }

        /// <summary>
        /// Get the machine property value from properties dictionary
        /// </summary>
        /// <param name="dictionary">CWC Entity Property Dictionary</param>
        /// <param name="propertyKey">FMA machine property</param>
        /// <returns>Property value in the form of string</returns>
        private static string GetMachinePropertyFromDictionary(IDictionary<string, object> dictionary, MachineProperties propertyKey)
        {
            // Absent, unmapped or null values give string.Empty, so machine string properties
            // filled through this helper, such as DnsName, are never null.
            FmaMachinePropertiesToCwcEntityPropMap.TryGetValue(propertyKey, out var cwcPropertyName);

            var propertyValue = string.Empty;

            if (!string.IsNullOrEmpty(cwcPropertyName) &&
                dictionary.TryGetValue(cwcPropertyName, out var machineProperty) &&
                machineProperty != null)
            {
                propertyValue = machineProperty.ToString();
            }

            return propertyValue;
        }
        #endregion
    }
}
