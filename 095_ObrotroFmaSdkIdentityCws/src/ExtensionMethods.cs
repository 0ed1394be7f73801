/*
 * Converts results from the identity service API into the SDK's Domain, Container, User, Machine
 * and Site objects. It also maps directory contexts between the two client models and builds trace
 * strings for logging the results. For non-null input, each ConvertTo method copies only the
 * fields whose flag is set in the requested properties mask and records each copied field in
 * PropertiesFetched; most return an object flagged as a possible lookup failure for null input.
 * Some conversions call back into CwsHelper or ObjectDetailsProvider for extra lookups, such as
 * domain controllers or a domain's NetBIOS name. ConvertToXdUserModel relies on
 * ConvertToXdDirectoryContext, GetXdIdentityClaims and GetPropertyFromClaim to turn a directory
 * user model and its claim dictionaries into an SDK User.
 */
#region Using Directives

using Obrotro.CloudServices.Identity.Api;
using Obrotro.Fma.Sdk.Identity.Interface;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Trust.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Security.Principal;
using System.Text;
using DirectoryContext = Obrotro.Fma.Sdk.Identity.Interface.DirectoryContext;
using BaseApi = Obrotro.CloudServices.Identity.Api.AdBaseCoreObject;
using Machine = Obrotro.Fma.Sdk.Identity.Interface.Machine;
using StaticLogHelper = Obrotro.Fma.Sdk.Utilities.Logging.StaticLogHelper<Obrotro.Fma.Sdk.Utilities.StaticFmaLogBuilder>;

#endregion Using Directives

namespace Obrotro.Fma.Sdk.Identity.Cws
{
    /// <summary>
    /// Extension methods.
    /// </summary>
    internal static class ExtensionMethods
    {
        #region Methods

        /// <summary>
        /// ApiGetUsersResult trace string.
        /// </summary>
        /// <param name="obj">ApiGetUsersResult instance.</param>
        /// <returns>ApiGetUsersResult trace string.</returns>
        public static string Trace(this ApiGetUsersResult obj)
        {
            // The returned text has the form
            // "ApiGetUsersResult[AccountName=a,CanonicalName=b,...,WorkPhone=w]". A null result,
            // or one without a SecurityId, gives "ApiGetUsersResult[**Failed**]".
            var userTraceString = new StringBuilder();
            userTraceString.Append("ApiGetUsersResult[");
            // BuildUserTrace appends into the same builder and hands it back, so this reassignment
            // leaves userTraceString pointing at the same instance.
            userTraceString = BuildUserTrace(obj, ref userTraceString);
            userTraceString.Append(']');

            return userTraceString.ToString();
        }

        /// <summary>
        /// Appends a comma-separated list of Name=value pairs for a user's fields to userTrace and
        /// returns that builder. Both user Trace overloads share it, so they print the same user
        /// fields in the same order.
        /// </summary>
        private static StringBuilder BuildUserTrace(ApiGetUsersResult user, ref StringBuilder userTrace)
        {
            // A missing SecurityId is treated like a null result: no fields are written, only the
            // failure marker.
            if (user != null &&
                user.SecurityId != null)
            {
                userTrace.Append("AccountName=" + user.AccountName + ",");
                // The casts read CanonicalName, DistinguishedName, Guid and Name as declared on
                // AdBaseCoreObject, and DomainName and ForestName as declared on AdBaseObject,
                // rather than any same-named members of the result type itself.
                userTrace.Append("CanonicalName=" + ((BaseApi)user).CanonicalName + ",");
                userTrace.Append("City=" + user.City + ",");
                userTrace.Append("Country=" + user.Country + ",");
                userTrace.Append("DaysUntilPasswordExpiry=" + user.DaysUntilPasswordExpiry.ToString() + ",");
                userTrace.Append("DisplayName=" + user.DisplayName + ",");
                userTrace.Append("DistinguishedName=" + ((BaseApi)user).DistinguishedName + ",");
                userTrace.Append("DomainName=" + ((AdBaseObject)user).DomainName + ",");
                userTrace.Append("Email=" + user.Email + ",");
                userTrace.Append("ForestName=" + ((AdBaseObject)user).ForestName + ",");
                userTrace.Append("GroupScope=" + user.GroupScope + ",");
                userTrace.Append("Guid=" + ((BaseApi)user).Guid.ToString() + ",");
                userTrace.Append("HomePhone=" + user.HomePhone + ",");
                userTrace.Append("IsGroup=" + user.IsGroup.ToString() + ",");
                userTrace.Append("IsSecurityGroup=" + user.IsSecurityGroup.ToString() + ",");
                userTrace.Append("MobilePhone=" + user.MobilePhone + ",");
                userTrace.Append("Name=" + ((BaseApi)user).Name + ",");
                userTrace.Append("PasswordNeverExpires=" + user.PasswordNeverExpires.ToString() + ",");
                userTrace.Append("SecurityId=" + user.SecurityId + ",");
                userTrace.Append("State=" + user.State + ",");
                userTrace.Append("StreetAddress=" + user.StreetAddress + ",");
                // The group list is written only when present. Its entries are joined with the
                // same comma used between fields, so two groups read "UserGroupList=g1,g2," and
                // cannot be told apart from fields by separator alone.
                if (user.UserGroupList != null)
                    userTrace.Append("UserGroupList=" + string.Join(",", user.UserGroupList) + ",");
                userTrace.Append("UserPrincipalName=" + user.UserPrincipalName + ",");
                // The last field has no trailing comma, so the caller can close the bracket or
                // append more entries starting with its own comma.
                userTrace.Append("WorkPhone=" + user.WorkPhone);
            }
            else
            {
                userTrace.Append("**Failed**");
            }
            return userTrace;
        }

        /// <summary>
        /// Builds the same user trace as the ApiGetUsersResult overload, because the authenticate
        /// result is passed straight to BuildUserTrace. It then adds the deny-only SID list just
        /// before the closing bracket.
        /// </summary>
        public static string Trace(this ApiAuthenticateUserResult obj)
        {
            var userTraceString = new StringBuilder();
            userTraceString.Append("ApiGetUsersResult[");

            userTraceString = BuildUserTrace(obj, ref userTraceString);

            // This check is separate from the one in BuildUserTrace. A result with no SecurityId
            // but with a deny list therefore yields "**Failed**,DenySecurityIdList=..." inside the
            // brackets.
            if (obj != null && obj.DenySecurityIdList != null)
            {
                // The leading comma separates this entry from WorkPhone, the last field
                // BuildUserTrace writes. The SIDs themselves are comma-joined, for example
                // ",DenySecurityIdList=s1,s2".
                userTraceString.Append(",DenySecurityIdList=" + string.Join(",", obj.DenySecurityIdList));
            }

            userTraceString.Append(']');

            return userTraceString.ToString();
        }
        /// <summary>
        /// ApiGetComputersResult trace string.
        /// </summary>
        /// <param name="obj">ApiGetComputersResult instance.</param>
        /// <returns>ApiGetComputersResult trace string.</returns>
        public static string Trace(this ApiGetComputersResult obj)
        {
            var computerTraceString = new StringBuilder();
            computerTraceString.Append("ApiGetComputersResult[");
            // Same rule as for users: a null result or a null SecurityId writes "**Failed**" in
            // place of the fields.
            if (obj != null &&
                obj.SecurityId != null)
            {
                computerTraceString.Append("AccountName=" + obj.AccountName + ",");
                // The casts pick the base-class declarations of the naming and identity
                // properties, as in BuildUserTrace.
                computerTraceString.Append("CanonicalName=" + ((BaseApi)obj).CanonicalName + ",");
                computerTraceString.Append("DistinguishedName=" + ((BaseApi)obj).DistinguishedName + ",");
                computerTraceString.Append("DnsHostName=" + obj.DnsHostName + ",");
                computerTraceString.Append("DomainName=" + ((AdBaseObject)obj).DomainName + ",");
                computerTraceString.Append("ForestName=" + ((AdBaseObject)obj).ForestName + ",");
                computerTraceString.Append("Guid=" + ((BaseApi)obj).Guid.ToString() + ",");
                computerTraceString.Append("Name=" + ((BaseApi)obj).Name + ",");

                // Service principal names are optional. When present, they are joined with commas,
                // the same separator used between fields.
                if (obj.ServicePrincipalNames != null)
                {
                    computerTraceString.Append("ServicePrincipalNames=" + string.Join(",", obj.ServicePrincipalNames) + ",");
                }

                // SecurityId comes last with no trailing comma, so a successful trace ends
                // "...,SecurityId=s]".
                computerTraceString.Append("SecurityId=" + obj.SecurityId);
            }
            else
            {
                computerTraceString.Append("**Failed**");
            }
            computerTraceString.Append(']');

            return computerTraceString.ToString();
        }

        /// <summary>
        /// ApiGetDomainsResult trace string.
        /// </summary>
        /// <param name="obj">ApiGetDomainsResult instance.</param>
        /// <returns>ApiGetDomainsResult trace string.</returns>
        public static string Trace(this ApiGetDomainsResult obj)
        {
            var domainTraceString = new StringBuilder();
            domainTraceString.Append("ApiGetDomainsResult[");

            // A domain result without a SecurityId is traced as failed, just like a null one.
            if (obj != null &&
                obj.SecurityId != null)
            {
                domainTraceString.Append("CanonicalName=" + ((BaseApi)obj).CanonicalName + ",");
                // Child domain names appear only when the list is present, comma-joined, for
                // example "Children=c1,c2,".
                if (obj.Children != null)
                {
                    domainTraceString.Append("Children=" + string.Join(",", obj.Children) + ",");
                }
                domainTraceString.Append("DistinguishedName=" + ((BaseApi)obj).DistinguishedName + ",");
                domainTraceString.Append("DomainMode=" + obj.DomainMode + ",");
                domainTraceString.Append("DomainName=" + ((AdBaseObject)obj).DomainName + ",");
                domainTraceString.Append("ForestName=" + ((AdBaseObject)obj).ForestName + ",");
                domainTraceString.Append("Guid=" + ((BaseApi)obj).Guid.ToString() + ",");
                domainTraceString.Append("Name=" + ((BaseApi)obj).Name + ",");
                domainTraceString.Append("NetBiosName=" + obj.NetBiosName + ",");
                domainTraceString.Append("Parent=" + obj.Parent + ",");
                // SecurityId is the final entry, written without a trailing comma before the
                // closing bracket.
                domainTraceString.Append("SecurityId=" + obj.SecurityId);
            }
            else
            {
                domainTraceString.Append("**Failed**");
            }
            domainTraceString.Append(']');

            return domainTraceString.ToString();
        }

        /// <summary>
        /// apiGetContainersResult trace string.
        /// </summary>
        /// <param name="obj">ApiGetContainersResult instance.</param>
        /// <returns>ApiGetContainersResult trace string.</returns>
        public static string Trace(this ApiGetContainersResult obj)
        {
            var containerTraceString = new StringBuilder();
            containerTraceString.Append("ApiGetDomainsResult[");
            // Unlike the user, computer and domain traces, this one needs only a non-null result;
            // there is no SecurityId check before the fields are written.
            if (obj != null)
            {
                containerTraceString.Append("CanonicalName=" + ((BaseApi)obj).CanonicalName + ",");
                containerTraceString.Append("DistinguishedName=" + ((BaseApi)obj).DistinguishedName + ",");
                containerTraceString.Append("DomainName=" + ((AdBaseObject)obj).DomainName + ",");
                containerTraceString.Append("ForestName=" + ((AdBaseObject)obj).ForestName + ",");
                containerTraceString.Append("Guid=" + ((BaseApi)obj).Guid.ToString() + ",");
                containerTraceString.Append("Name=" + ((BaseApi)obj).Name + ",");
            }
            else
            {
                containerTraceString.Append("**Failed**");
            }
            containerTraceString.Append(']');

            return containerTraceString.ToString();
        }

        /// <summary>
        /// Convert a conrolplane ApiGetDomainsResult to a SDK Domain
        /// </summary>
        /// <param name="domainDetails">The controlplane result.</param>
        /// <param name="propertiesToRetrieve">The SDK properties to retrieve.</param>
        /// <param name="cwsHelper">CWS helper instance.</param>
        /// <param name="adminUserName">The administrator user name.</param>
        /// <param name="adminPassword">The administrator password.</param>
        /// <returns>A SDK object.</returns>
        public static Interface.Domain ConvertToDomainIdentity(this ApiGetDomainsResult domainDetails, DomainProperties propertiesToRetrieve, CwsHelper cwsHelper, string adminUserName, SecureString adminPassword)
        {
            // A null result still yields a Domain object, flagged as a possible lookup failure
            // with no properties fetched, so callers never receive null from this method.
            if (domainDetails == null)
            {
                return new Interface.Domain { PossibleLookupFailure = true };
            }

            var result = new Interface.Domain
            {
                PossibleLookupFailure = false,
            };

            // Each block below follows the same pattern: test one flag of the requested mask, copy
            // the value, and set that flag in PropertiesFetched. For example, a mask of Forest |
            // Name copies ForestName and DomainName and leaves PropertiesFetched equal to Forest |
            // Name.
            if ((DomainProperties.Forest & propertiesToRetrieve) == DomainProperties.Forest)
            {
                result.Forest = domainDetails.ForestName;
                result.PropertiesFetched |= DomainProperties.Forest;
            }

            if ((DomainProperties.Parent & propertiesToRetrieve) == DomainProperties.Parent)
            {
                // Parent is copied as the result holds it, with no lookup of the parent domain.
                result.Parent = domainDetails.Parent;
                result.PropertiesFetched |= DomainProperties.Parent;
            }

            if ((DomainProperties.Name & propertiesToRetrieve) == DomainProperties.Name)
            {
                // The SDK Name is taken from DomainName, not from the base Name property that the
                // controller lookups below use.
                result.Name = domainDetails.DomainName;
                result.PropertiesFetched |= DomainProperties.Name;
            }

            if ((DomainProperties.Children & propertiesToRetrieve) == DomainProperties.Children)
            {
                // Children is assigned directly from the result, so a null list on the result
                // becomes a null list here while the flag is still set.
                result.Children = domainDetails.Children;
                result.PropertiesFetched |= DomainProperties.Children;
            }

            // SecurityIdentifier parses the text form, and Value gives it back in canonical form.
            // If parsing throws, the error is logged, Sid stays unset and the Sid flag is not
            // added, so callers can detect the gap from PropertiesFetched.
            if ((DomainProperties.Sid & propertiesToRetrieve) == DomainProperties.Sid)
            {
                try
                {
                    result.Sid = new SecurityIdentifier(domainDetails.SecurityId).Value;
                    result.PropertiesFetched |= DomainProperties.Sid;
                }
                catch (Exception ex)
                {
                    StaticLogHelper.TraceErr("ExtensionMethods.ConvertToDomainIdentity: Failed while converting SID from text form, Input was '{0}', Exception: {1}", domainDetails.SecurityId, ex);
                }
            }

            if ((DomainProperties.Guid & propertiesToRetrieve) == DomainProperties.Guid)
            {
                result.Guid = domainDetails.Guid;
                result.PropertiesFetched |= DomainProperties.Guid;
            }

            if ((DomainProperties.NetBiosName & propertiesToRetrieve) == DomainProperties.NetBiosName)
            {
                result.NetBiosName = domainDetails.NetBiosName;
                result.PropertiesFetched |= DomainProperties.NetBiosName;
            }

            if ((DomainProperties.DistinguishedName & propertiesToRetrieve) == DomainProperties.DistinguishedName)
            {
                result.DistinguishedName = domainDetails.DistinguishedName;
                result.PropertiesFetched |= DomainProperties.DistinguishedName;
            }

            if ((DomainProperties.UpnSuffixes & propertiesToRetrieve) == DomainProperties.UpnSuffixes)
            {
                // UPN suffixes come straight from the result, with the same flag-and-copy pattern.
                result.UpnSuffixes = domainDetails.UpnSuffixes;
                result.PropertiesFetched |= DomainProperties.UpnSuffixes;
            }

            if ((DomainProperties.TrustedDomains & propertiesToRetrieve) == DomainProperties.TrustedDomains)
            {
                // Trusted domains are not read from the result. The request is answered with an
                // empty array and is still marked as fetched.
                result.TrustedDomains = Array.Empty<string>();
                result.PropertiesFetched |= DomainProperties.TrustedDomains;
            }

            // Controller lookups need the helper. With a null cwsHelper, both DefaultController
            // and Controllers are left unset and their flags are not added.
            if ((null != cwsHelper) && ((DomainProperties.DefaultController & propertiesToRetrieve) == DomainProperties.DefaultController))
            {
                // This is a separate service call using the admin credentials, keyed by the forest
                // name and the base Name of the domain result.
                var resultPrimary = cwsHelper.CallGetForestDomainPrimaryServer(domainDetails.ForestName, domainDetails.Name, adminUserName, adminPassword);

                // When no primary server comes back, DefaultController stays unset and its flag is
                // not added.
                if (null != resultPrimary)
                {
                    result.DefaultController = resultPrimary.Name;
                    result.PropertiesFetched |= DomainProperties.DefaultController;
                }
            }

            if ((null != cwsHelper) && ((DomainProperties.Controllers & propertiesToRetrieve) == DomainProperties.Controllers))
            {
                // Fetches every server of the domain, again using the admin credentials supplied
                // by the caller.
                var resultController = cwsHelper.CallGetForestDomainServersV2(domainDetails.ForestName, domainDetails.Name, adminUserName, adminPassword);

                // The array is sized from Items.Count() and then filled in enumeration order, so
                // Items is enumerated twice. For example, three servers named s1, s2 and s3 give
                // the array [s1, s2, s3].
                result.Controllers = new string[resultController.Items.Count()];

                var index = 0;
                foreach (ApiGetServerResult serverResult in resultController.Items)
                {
                    result.Controllers[index] = serverResult.Name;
                    index++;
                }

                result.PropertiesFetched |= DomainProperties.Controllers;
            }

            return result;
        }

        /// <summary>
        /// Convert a conrolplane ApiGetContainersResult to a SDK Container
        /// </summary>
        /// <param name="containerDetails">The controlplane result.</param>
        /// <param name="propertiesToRetrieve">The SDK properties to retrieve.</param>
        /// <returns>A SDK object.</returns>
        public static Interface.Container ConvertToContainerIdentity(this ApiGetContainersResult containerDetails, ContainerProperties propertiesToRetrieve)
        {
            // Null input gives a Container marked as a possible lookup failure with an empty
            // PropertiesFetched.
            if (containerDetails == null)
            {
                return new Interface.Container
                {
                    PossibleLookupFailure = true,
                };
            }

            var result = new Interface.Container
            {
                PossibleLookupFailure = false
            };

            // Each of the six container properties uses the flag-and-copy pattern. Fields not
            // requested keep their defaults and are absent from PropertiesFetched.
            if ((ContainerProperties.Guid & propertiesToRetrieve) == ContainerProperties.Guid)
            {
                result.Guid = containerDetails.Guid;
                result.PropertiesFetched |= ContainerProperties.Guid;
            }

            if ((ContainerProperties.CanonicalName & propertiesToRetrieve) == ContainerProperties.CanonicalName)
            {
                result.CanonicalName = containerDetails.CanonicalName;
                result.PropertiesFetched |= ContainerProperties.CanonicalName;
            }

            if ((ContainerProperties.Name & propertiesToRetrieve) == ContainerProperties.Name)
            {
                result.Name = containerDetails.Name;
                result.PropertiesFetched |= ContainerProperties.Name;
            }

            if ((ContainerProperties.DistinguishedName & propertiesToRetrieve) == ContainerProperties.DistinguishedName)
            {
                result.DistinguishedName = containerDetails.DistinguishedName;
                result.PropertiesFetched |= ContainerProperties.DistinguishedName;
            }

            if ((ContainerProperties.ForestName & propertiesToRetrieve) == ContainerProperties.ForestName)
            {
                result.ForestName = containerDetails.ForestName;
                result.PropertiesFetched |= ContainerProperties.ForestName;
            }

            if ((ContainerProperties.DomainName & propertiesToRetrieve) == ContainerProperties.DomainName)
            {
                result.DomainName = containerDetails.DomainName;
                result.PropertiesFetched |= ContainerProperties.DomainName;
            }
            return result;
        }

        /// <summary>
        /// Convert a conrolplane ApiGetUsersResult to a SDK User
        /// </summary>
        /// <param name="userDetails">The controlplane result.</param>
        /// <param name="propertiesToRetrieve">The SDK properties to retrieve.</param>
        /// <param name="objectDetailsProvider">object details provider instance.</param>
        /// <returns>A SDK object.</returns>
        public static Interface.User ConvertToUserIdentity(this ApiGetUsersResult userDetails, UserProperties propertiesToRetrieve, ObjectDetailsProvider objectDetailsProvider)
        {
            // Null input gives a User marked as a possible lookup failure, with nothing fetched.
            if (userDetails == null)
            {
                return new Interface.User { PossibleLookupFailure = true };
            }

            // DenyOnlySids starts as an empty array, and PasswordCanExpire is always set as the
            // inverse of PasswordNeverExpires, whatever the mask holds; neither adds a flag here.
            var result = new Interface.User
            {
                PossibleLookupFailure = false,
                DenyOnlySids = Array.Empty<string>(),
                PasswordCanExpire = !userDetails.PasswordNeverExpires
            };

            if ((UserProperties.SamName & propertiesToRetrieve) == UserProperties.SamName)
            {
                // SamName starts as the bare account name. It is domain-qualified below only when
                // both the domain name and the account name are non-empty.
                result.SamName = userDetails.AccountName;
                if (!string.IsNullOrEmpty(userDetails.DomainName) && !string.IsNullOrEmpty(userDetails.AccountName))
                {
                    var forestDomainResult = objectDetailsProvider.CallLocateForestDomain(
                        DomainLookupType.Name,
                        userDetails.DomainName);
                    result.SamName = forestDomainResult != null ?
 $"{forestDomainResult.NetBiosName}\\{userDetails.AccountName}" : $"{userDetails.DomainName}\\{userDetails.AccountName}";
                }
                result.PropertiesFetched |= UserProperties.SamName;
            }

            if ((UserProperties.SamAccountName & propertiesToRetrieve) == UserProperties.SamAccountName)
            {
                // SamAccountName is always the bare account name, never domain-qualified.
                result.SamAccountName = userDetails.AccountName;
                result.PropertiesFetched |= UserProperties.SamAccountName;
            }

            if ((UserProperties.CommonName & propertiesToRetrieve) == UserProperties.CommonName)
            {
                // The SDK CommonName is filled from the result's DisplayName.
                result.CommonName = userDetails.DisplayName;
                result.PropertiesFetched |= UserProperties.CommonName;
            }

            if ((UserProperties.CanonicalName & propertiesToRetrieve) == UserProperties.CanonicalName)
            {
                result.CanonicalName = userDetails.CanonicalName;
                result.PropertiesFetched |= UserProperties.CanonicalName;
            }

            if ((UserProperties.DistinguishedName & propertiesToRetrieve) == UserProperties.DistinguishedName)
            {
                result.DistinguishedName = userDetails.DistinguishedName;
                result.PropertiesFetched |= UserProperties.DistinguishedName;
            }

            if ((UserProperties.PrincipalName & propertiesToRetrieve) == UserProperties.PrincipalName)
            {
                // PrincipalName comes from UserPrincipalName.
                result.PrincipalName = userDetails.UserPrincipalName;
                result.PropertiesFetched |= UserProperties.PrincipalName;
            }

            if ((UserProperties.DomainName & propertiesToRetrieve) == UserProperties.DomainName)
            {
                result.DomainName = userDetails.DomainName;
                result.PropertiesFetched |= UserProperties.DomainName;
            }

            if ((UserProperties.ForestName & propertiesToRetrieve) == UserProperties.ForestName)
            {
                result.ForestName = userDetails.ForestName;
                result.PropertiesFetched |= UserProperties.ForestName;
            }

            if ((UserProperties.Sid & propertiesToRetrieve) == UserProperties.Sid)
            {
                try
                {
                    // Same SID parsing as for domains: a parse failure is logged, and both Sid and
                    // its flag stay unset.
                    result.Sid = new SecurityIdentifier(userDetails.SecurityId).Value;
                    result.PropertiesFetched |= UserProperties.Sid;
                }
                catch (Exception ex)
                {
                    StaticLogHelper.TraceErr("ExtensionMethods.ConvertToUserIdentity: Failed while converting SID from text form, Input was '{0}', Exception: {1}", userDetails.SecurityId, ex);
                }
            }

            if ((UserProperties.Guid & propertiesToRetrieve) == UserProperties.Guid)
            {
                result.Guid = userDetails.Guid;
                result.PropertiesFetched |= UserProperties.Guid;
            }

            if ((UserProperties.GroupSids & propertiesToRetrieve) == UserProperties.GroupSids)
            {
                // A missing group list becomes an empty list, so GroupSids is never null once its
                // flag is set.
                result.GroupSids = userDetails.UserGroupList ?? new List<string>();
                result.PropertiesFetched |= UserProperties.GroupSids;
            }

            if ((UserProperties.DenyOnlySids & propertiesToRetrieve) == UserProperties.DenyOnlySids)
            {
                // DenyOnlySids stays an empty array, as already set above. This block does not add
                // the DenyOnlySids flag to PropertiesFetched.
                result.DenyOnlySids = Array.Empty<string>();
            }

            if ((UserProperties.PasswordExpiry & propertiesToRetrieve) == UserProperties.PasswordExpiry)
            {
                // Days until expiry is copied as the result holds it. PasswordCanExpire was
                // already set above, independent of this flag.
                result.DaysUntilPasswordExpiry = userDetails.DaysUntilPasswordExpiry;
                result.PropertiesFetched |= UserProperties.PasswordExpiry;
            }

            if ((UserProperties.IsBuiltIn & propertiesToRetrieve) == UserProperties.IsBuiltIn)
            {
                // A user counts as built in when IsAccountSid returns false for its SID. A null
                // SecurityId skips the block, and a parse failure is logged; in both cases
                // IsBuiltIn and its flag stay unset.
                if (null != userDetails.SecurityId)
                {
                    try
                    {
                        var sid = new SecurityIdentifier(userDetails.SecurityId);
                        result.IsBuiltIn = !sid.IsAccountSid();
                        result.PropertiesFetched |= UserProperties.IsBuiltIn;
                    }
                    catch (Exception ex)
                    {
                        StaticLogHelper.TraceErr("ExtensionMethods.ConvertToUserIdentity: Failed while converting SID from text form, Input was '{0}', Exception: {1}", userDetails.SecurityId, ex);
                    }
                }
            }

            if ((UserProperties.IsGroup & propertiesToRetrieve) == UserProperties.IsGroup)
            {
                result.IsGroup = userDetails.IsGroup;
                result.PropertiesFetched |= UserProperties.IsGroup;
            }

            if ((UserProperties.Name & propertiesToRetrieve) == UserProperties.Name)
            {
                result.Name = userDetails.Name;
                result.PropertiesFetched |= UserProperties.Name;
            }

            if ((UserProperties.StreetAddress & propertiesToRetrieve) == UserProperties.StreetAddress)
            {
                result.StreetAddress = userDetails.StreetAddress;
                result.PropertiesFetched |= UserProperties.StreetAddress;
            }

            if ((UserProperties.City & propertiesToRetrieve) == UserProperties.City)
            {
                result.City = userDetails.City;
                result.PropertiesFetched |= UserProperties.City;
            }

            if ((UserProperties.State & propertiesToRetrieve) == UserProperties.State)
            {
                result.State = userDetails.State;
                result.PropertiesFetched |= UserProperties.State;
            }

            if ((UserProperties.Country & propertiesToRetrieve) == UserProperties.Country)
            {
                result.Country = userDetails.Country;
                result.PropertiesFetched |= UserProperties.Country;
            }

            if ((UserProperties.Mail & propertiesToRetrieve) == UserProperties.Mail)
            {
                // Mail is filled from the result's Email property.
                result.Mail = userDetails.Email;
                result.PropertiesFetched |= UserProperties.Mail;
            }

            if ((UserProperties.TelephoneNumber & propertiesToRetrieve) == UserProperties.TelephoneNumber)
            {
                // The SDK TelephoneNumber is the result's WorkPhone; HomePhone and Mobile are
                // mapped separately below.
                result.TelephoneNumber = userDetails.WorkPhone;
                result.PropertiesFetched |= UserProperties.TelephoneNumber;
            }

            if ((UserProperties.HomePhone & propertiesToRetrieve) == UserProperties.HomePhone)
            {
                result.HomePhone = userDetails.HomePhone;
                result.PropertiesFetched |= UserProperties.HomePhone;
            }

            if ((UserProperties.Mobile & propertiesToRetrieve) == UserProperties.Mobile)
            {
                result.Mobile = userDetails.MobilePhone;
                result.PropertiesFetched |= UserProperties.Mobile;
            }

            if ((UserProperties.Disabled & propertiesToRetrieve) == UserProperties.Disabled)
            {
                // IsDisabled inverts IsEnabled, so an enabled account gives false.
                result.IsDisabled = !userDetails.IsEnabled;
                result.PropertiesFetched |= UserProperties.Disabled;
            }

            if ((UserProperties.Locked & propertiesToRetrieve) == UserProperties.Locked)
            {
                // IsLocked takes IsAccountLocked directly, with no inversion.
                result.IsLocked = userDetails.IsAccountLocked;
                result.PropertiesFetched |= UserProperties.Locked;
            }

            return result;
        }

        /// <summary>
        /// Convert a conrolplane ApiGetComputersResult to a SDK Machine
        /// </summary>
        /// <param name="machineDetails">The controlplane result.</param>
        /// <param name="propertiesToRetrieve">The SDK properties to retrieve.</param>
        /// <param name="objectDetailsProvider">object details provider instance.</param>
        /// <returns>A SDK object.</returns>
        public static Machine ConvertToMachineIdentity(this ApiGetComputersResult machineDetails, MachineProperties propertiesToRetrieve, ObjectDetailsProvider objectDetailsProvider)
        {
            // Null input gives a Machine marked as a possible lookup failure.
            if (machineDetails == null)
            {
                return new Machine
                {
                    PossibleLookupFailure = true,
                };
            }

            var result = new Machine();

            if ((MachineProperties.Sid & propertiesToRetrieve) == MachineProperties.Sid)
            {
                try
                {
                    // Parses the SID text into canonical form. A failure is logged, and the Sid
                    // flag is then left out.
                    result.Sid = new SecurityIdentifier(machineDetails.SecurityId).Value;
                    result.PropertiesFetched |= MachineProperties.Sid;
                }
                catch (Exception ex)
                {
                    StaticLogHelper.TraceErr("ExtensionMethods.ConvertToMachineIdentity: Failed while converting SID from text form, Input was '{0}', Exception: {1}", machineDetails.SecurityId, ex);
                }
            }

            if ((MachineProperties.DistinguishedName & propertiesToRetrieve) == MachineProperties.DistinguishedName)
            {
                result.DistinguishedName = machineDetails.DistinguishedName;
                result.PropertiesFetched |= MachineProperties.DistinguishedName;
            }

            if ((MachineProperties.Guid & propertiesToRetrieve) == MachineProperties.Guid)
            {
                result.Guid = machineDetails.Guid;
                result.PropertiesFetched |= MachineProperties.Guid;
            }

            if ((MachineProperties.CanonicalName & propertiesToRetrieve) == MachineProperties.CanonicalName)
            {
                result.CanonicalName = machineDetails.CanonicalName;
                result.PropertiesFetched |= MachineProperties.CanonicalName;
            }


            if ((MachineProperties.SamName & propertiesToRetrieve) == MachineProperties.SamName)
            {
                // As for users, SamName becomes NetbiosName\AccountName, or DomainName\AccountName
                // when the lookup returns null. Only DomainName is tested for emptiness here, not
                // AccountName.
                result.SamName = machineDetails.AccountName;
                if (!string.IsNullOrEmpty(machineDetails.DomainName))
                {
                    var forestDomainResult = objectDetailsProvider.CallLocateForestDomain(
                        DomainLookupType.Name,
                        machineDetails.DomainName);
                    result.SamName = forestDomainResult != null ?
 $"{forestDomainResult.NetBiosName}\\{machineDetails.AccountName}" : $"{machineDetails.DomainName}\\{machineDetails.AccountName}";
                }
                result.PropertiesFetched |= MachineProperties.SamName;
            }

            if ((MachineProperties.SamAccountName & propertiesToRetrieve) == MachineProperties.SamAccountName)
            {
                // SamAccountName is the bare account name without any domain prefix.
                result.SamAccountName = machineDetails.AccountName;
                result.PropertiesFetched |= MachineProperties.SamAccountName;
            }

            if ((MachineProperties.DnsName & propertiesToRetrieve) == MachineProperties.DnsName)
            {
                // The SDK DnsName is filled from DnsHostName.
                result.DnsName = machineDetails.DnsHostName;
                result.PropertiesFetched |= MachineProperties.DnsName;
            }

            if ((MachineProperties.ServicePrincipalNames & propertiesToRetrieve) == MachineProperties.ServicePrincipalNames)
            {
                result.ServicePrincipalNames = machineDetails.ServicePrincipalNames;
                result.PropertiesFetched |= MachineProperties.ServicePrincipalNames;
            }

            if ((MachineProperties.DomainName & propertiesToRetrieve) == MachineProperties.DomainName)
            {
                result.DomainName = machineDetails.DomainName;
                result.PropertiesFetched |= MachineProperties.DomainName;
            }

            if ((MachineProperties.ForestName & propertiesToRetrieve) == MachineProperties.ForestName)
            {
                result.ForestName = machineDetails.ForestName;
                result.PropertiesFetched |= MachineProperties.ForestName;
            }

            if ((MachineProperties.Disabled & propertiesToRetrieve) == MachineProperties.Disabled)
            {
                // IsDisabled is the inverse of IsEnabled; IsLocked below is copied directly.
                result.IsDisabled = !machineDetails.IsEnabled;
                result.PropertiesFetched |= MachineProperties.Disabled;
            }

            if ((MachineProperties.Locked & propertiesToRetrieve) == MachineProperties.Locked)
            {
                result.IsLocked = machineDetails.IsAccountLocked;
                result.PropertiesFetched |= MachineProperties.Locked;
            }

            if ((MachineProperties.UserCertificate & propertiesToRetrieve) == MachineProperties.UserCertificate)
            {
                // The certificate is taken from the result's UserCertificate, with the same
                // flag-and-copy pattern.
                result.UserCertificate = machineDetails.UserCertificate;
                result.PropertiesFetched |= MachineProperties.UserCertificate;
            }

            return result;
        }

        /// <summary>
        /// Convert a conrolplane ApiCreateComputerResult to a SDK Machine
        /// </summary>
        /// <param name="machineDetails">The controlplane result.</param>
        /// <param name="propertiesToRetrieve">The SDK properties to retrieve.</param>
        /// <param name="objectDetailsProvider">object details provider instance.</param>
        /// <returns>A SDK object.</returns>
        public static Machine ConvertToNewMachineIdentity(
            this ApiCreateComputerResult machineDetails,
            MachineProperties propertiesToRetrieve,
            ObjectDetailsProvider objectDetailsProvider)
        {
            // The null check comes first, so a null creation result gives a lookup-failure Machine
            // without calling the shared conversion.
            if (machineDetails == null)
            {
                return new Machine
                {
                    PossibleLookupFailure = true,
                };
            }
            // The creation result is accepted as an ApiGetComputersResult, so every shared
            // property follows the same rules as ConvertToMachineIdentity. Only DirectoryServer is
            // added on top.
            var result = ConvertToMachineIdentity(machineDetails, propertiesToRetrieve, objectDetailsProvider);

            if ((MachineProperties.DirectoryServer & propertiesToRetrieve) == MachineProperties.DirectoryServer)
            {
                // DirectoryServer is the Server field reported by the creation call.
                result.DirectoryServer = machineDetails.Server;
                result.PropertiesFetched |= MachineProperties.DirectoryServer;
            }

            return result;
        }

        /// <summary>
        /// Convert a conrolplane ApiGetSiteResult to a SDK Site
        /// </summary>
        /// <param name="siteDetails">The controlplane result.</param>
        /// <param name="propertiesToRetrieve">The SDK properties to retrieve.</param>
        /// <param name="objectDetailsProvider">object details provider instance.</param>
        /// <returns>A SDK object.</returns>
        public static Interface.Site ConvertToSiteIdentity(this ApiGetSiteResult siteDetails, SiteProperties propertiesToRetrieve, ObjectDetailsProvider objectDetailsProvider)
        {
            // Null input gives a Site marked as a possible lookup failure.
            if (siteDetails == null)
            {
                return new Interface.Site { PossibleLookupFailure = true };
            }

            var result = new Interface.Site();

            // Guid and Name use the same flag-and-copy pattern as the other conversions.
            if ((SiteProperties.Guid & propertiesToRetrieve) == SiteProperties.Guid)
            {
                result.Guid = siteDetails.Guid;
                result.PropertiesFetched |= SiteProperties.Guid;
            }

            if ((SiteProperties.Name & propertiesToRetrieve) == SiteProperties.Name)
            {
                result.Name = siteDetails.Name;
                result.PropertiesFetched |= SiteProperties.Name;
            }

            if ((SiteProperties.Subnets & propertiesToRetrieve) == SiteProperties.Subnets)
            {
                // Each subnet contributes only its Guid and Name to a new SDK Subnet. The list
                // becomes an array in the source order, so two subnets give a two-element array.
                var subnets = new List<Interface.Subnet>();
                foreach (var subnet in siteDetails.Subnets)
                {
                    subnets.Add(new Interface.Subnet
                    {
                        Guid = subnet.Guid,
                        Name = subnet.Name
                    });
                }

                result.Subnets = subnets.ToArray();
                result.PropertiesFetched |= SiteProperties.Subnets;
            }
            return result;
        }

        /// <summary>
        /// Convert a conrolplane IDirectoryContext to a SDK DirectoryContext
        /// </summary>
        /// <param name="ccDirectoryContext">The controlplane result.</param>
        /// <returns>A SDK object.</returns>
        public static DirectoryContext ConvertToXdDirectoryContext(this CloudServices.Directory.Api.Client.IDirectoryContext ccDirectoryContext)
        {
            // Chooses the SDK context by the runtime type of the client context. The AD arm copies
            // Forest and Domain, Azure AD copies TenantId, Okta copies Domain, and Google copies
            // nothing beyond the provider. Any other implementation throws
            // InvalidOperationException naming its IdentityProvider.
            return ccDirectoryContext switch
            {
                CloudServices.Directory.Api.Client.DirectoryContextAd ccDirectoryContextAd => new DirectoryContext
                {
                    IdentityProvider = IdentityProviderType.AD,
                    Forest = ccDirectoryContextAd.Forest,
                    Domain = ccDirectoryContextAd.Domain,
                },

                CloudServices.Directory.Api.Client.DirectoryContextAzureAd ccDirectoryContextAd => new DirectoryContext
                {
                    IdentityProvider = IdentityProviderType.AzureAD,
                    TenantId = ccDirectoryContextAd.TenantId,
                },

                CloudServices.Directory.Api.Client.DirectoryContextOkta ccDirectoryContextOkta => new DirectoryContext
                {
                    IdentityProvider = IdentityProviderType.Okta,
                    Domain = ccDirectoryContextOkta.Domain
                },

                CloudServices.Directory.Api.Client.DirectoryContextGoogle ccDirectoryContextOkta => new DirectoryContext
                {
                    IdentityProvider = IdentityProviderType.Google,
                },

                _ => throw new InvalidOperationException($"Invalid IdentityProvider:{ccDirectoryContext.IdentityProvider}"),
            };
        }

        /// <summary>
        /// Convert a SDK DirectoryContext to a  conrolplane IDirectoryContext to a.
        /// </summary>
        /// <param name="xdDirectoryContext">The controlplane object.</param>
        /// <returns>A SDK result.</returns>
        public static CloudServices.Directory.Api.Client.IDirectoryContext ConvertToCcDirectoryContext(this DirectoryContext xdDirectoryContext)
        {
            // The reverse of ConvertToXdDirectoryContext: the SDK provider enum chooses which
            // client context type to build and which fields it gets.
            switch (xdDirectoryContext.IdentityProvider)
            {
                case IdentityProviderType.AD:
                    // The AD client context gets its provider, forest and domain.
                    return new CloudServices.Directory.Api.Client.DirectoryContextAd
                    {
                        IdentityProvider = CloudServices.Directory.Api.Client.Models.IdentityProvider.AD,
                        Forest = xdDirectoryContext.Forest,
                        Domain = xdDirectoryContext.Domain,
                    };

                case IdentityProviderType.AzureAD:
                    // The Azure AD client context carries only the tenant id, besides its
                    // provider.
                    return new CloudServices.Directory.Api.Client.DirectoryContextAzureAd
                    {
                        IdentityProvider = CloudServices.Directory.Api.Client.Models.IdentityProvider.AzureAD,
                        TenantId = xdDirectoryContext.TenantId,
                    };

                case IdentityProviderType.Okta:
                    return new CloudServices.Directory.Api.Client.DirectoryContextOkta
                    {
                        IdentityProvider = CloudServices.Directory.Api.Client.Models.IdentityProvider.Okta,
                        Domain = xdDirectoryContext.Domain
                    };
                case IdentityProviderType.Google:
                    // The Google client context is built with no fields, and its IdentityProvider
                    // is not assigned here.
                    return new CloudServices.Directory.Api.Client.DirectoryContextGoogle();

                default:
                    // Any other SDK provider value throws InvalidOperationException with the value
                    // in the message.
                    throw new InvalidOperationException($"Invalid IdentityProvider:{xdDirectoryContext.IdentityProvider}");
            };
        }

        /// <summary>
        /// Create an XD IdentityClaims instance from a CD UserModel.
        /// </summary>
        /// <param name="ccUser">The user model.</param>
        /// <returns>A new XD IdentityClaims instance or null.</returns>
        public static IdentityClaims? GetXdIdentityClaims(this CloudServices.Directory.Api.Client.Models.UserModel ccUser)
        {
            var xdIdentityClaims = new IdentityClaims();

            // Claim keys are matched case-insensitively, so "OID" counts as "oid". When several
            // keys match the same claim this way, the last one enumerated wins.
            foreach (var kvp in ccUser.Identity)
            {
                if (kvp.Key.Equals("oid", StringComparison.OrdinalIgnoreCase))
                {
                    xdIdentityClaims.Oid = kvp.Value;
                }
                else if (kvp.Key.Equals("sid", StringComparison.OrdinalIgnoreCase))
                {
                    xdIdentityClaims.Sid = kvp.Value;
                }

                // The upn and email tests run independently of the oid/sid chain. Since a key can
                // match only one name, each key still sets at most one claim.
                if (kvp.Key.Equals("upn", StringComparison.OrdinalIgnoreCase))
                {
                    xdIdentityClaims.Upn = kvp.Value;
                }

                if (kvp.Key.Equals("email", StringComparison.OrdinalIgnoreCase))
                {
                    xdIdentityClaims.Email = kvp.Value;
                }
            }

            // Without an oid claim, no claims object is returned, even if sid, upn or email were
            // found. An oid key whose value is null also leads to null.
            if (xdIdentityClaims.Oid == null)
            {
                return null;
            }
            return xdIdentityClaims;
        }

        /// <summary>
        /// Convert a cloudcommon user model to an XD User.
        /// </summary>
        /// <param name="ccUser">The user model.</param>
        /// <param name="objectDetailsProvider">The object details provider.</param>
        /// <returns>A new User Instance.</returns>
        public static Interface.User ConvertToXdUserModel(this CloudServices.Directory.Api.Client.Models.UserModel ccUser,
                                                          ObjectDetailsProvider objectDetailsProvider)
        {
            // ConvertToXdDirectoryContext throws for an unknown provider, so such users fail here.
            // IdentityClaims may be null when the user has no oid claim, which the code below
            // allows for with null-conditional access.
            var xdUser = new Interface.User()
            {
                PossibleLookupFailure = false,
                DirectoryContext = ccUser.DirectoryContext.ConvertToXdDirectoryContext(),
                IdentityClaims = ccUser.GetXdIdentityClaims(),
            };

            // The first pass fills provider-specific identity fields from the context and the
            // claims. The PropertiesEx pass further down may overwrite some of these values.
            switch (xdUser.DirectoryContext.IdentityProvider)
            {
                case IdentityProviderType.AD:
                    // The AD SID is the text after the last slash of the sid claim; the Sid flag
                    // is not added here.
                    xdUser.Sid = GetPropertyFromClaim(xdUser.IdentityClaims?.Sid);

                    // Domain and forest come from the AD directory context, and both flags are set
                    // even if the values are null.
                    xdUser.DomainName = xdUser.DirectoryContext?.Domain;
                    xdUser.PropertiesFetched |= UserProperties.DomainName;

                    xdUser.ForestName = xdUser.DirectoryContext?.Forest;
                    xdUser.PropertiesFetched |= UserProperties.ForestName;
                    break;

                case IdentityProviderType.AzureAD:
                    // For Azure AD, the tenant id stands in as the forest name.
                    xdUser.ForestName = xdUser.DirectoryContext?.TenantId;
                    xdUser.PropertiesFetched |= UserProperties.ForestName;
                    break;

                case IdentityProviderType.Okta:
                    // For Okta, the context's domain is used as the forest name.
                    xdUser.ForestName = xdUser.DirectoryContext?.Domain;
                    xdUser.PropertiesFetched |= UserProperties.ForestName;
                    break;

                case IdentityProviderType.Google:
                    // Google users get the fixed forest name "Google".
                    xdUser.ForestName = "Google";
                    // The Google oid claim is split on ':' and its last part is used as both the
                    // account name and the principal name. For example, "x:y:12345" gives "12345".
                    // A user with no oid claim has no IdentityClaims, and both names stay null.
                    xdUser.SamAccountName = xdUser.PrincipalName = xdUser.IdentityClaims?.Oid.Split(':').Last();
                    // The three flags are set even when the oid is missing and both names stay
                    // null.
                    xdUser.PropertiesFetched |= UserProperties.ForestName;
                    xdUser.PropertiesFetched |= UserProperties.SamAccountName;
                    xdUser.PropertiesFetched |= UserProperties.PrincipalName;
                    break;
            }

            // IsGroup is true only when the directory object type equals Group.
            xdUser.IsGroup = ccUser.Type.Equals(CloudServices.Directory.Api.Client.DirectoryObjectType.Group);

            // Both group lists are created only when Groups is present. Otherwise they keep
            // whatever the User type gives them by default.
            if (ccUser.Groups != null)
            {
                xdUser.GroupOidClaims = new List<string>();
                xdUser.GroupSids = new List<string>();

                // Each group is a set of claim pairs. A group with both an oid and a sid adds one
                // entry to each list, and a sid "x/y/z" adds "z". The lists stay aligned by index
                // only if every group has both claims.
                foreach (var group in ccUser.Groups)
                {
                    foreach (var kvp in group)
                    {
                        if (kvp.Key.Equals("oid", StringComparison.OrdinalIgnoreCase))
                        {
                            xdUser.GroupOidClaims.Add(kvp.Value);
                        }

                        if (kvp.Key.Equals("sid", StringComparison.OrdinalIgnoreCase))
                        {
                            xdUser.GroupSids.Add(GetPropertyFromClaim(kvp.Value));
                        }
                    }
                }
            }

            // PropertiesEx is taken from the model as is. The provider loops below only read it,
            // and each of them skips entries whose value is null.
            xdUser.PropertiesEx = ccUser.PropertiesEx;

            if (xdUser.PropertiesEx != null)
            {
                switch (xdUser.DirectoryContext.IdentityProvider)
                {
                    case IdentityProviderType.AD:
                        // AD keys are matched case-insensitively, and values are cast directly, so
                        // each must already hold the cast type (string, bool, bool? or long?) or
                        // the cast throws InvalidCastException.
                        foreach (var kvpValue in xdUser.PropertiesEx)
                        {
                            if (kvpValue.Value != null)
                            {
                                if (kvpValue.Key.Equals("AccountName", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.SamAccountName = (string)kvpValue.Value;

                                    if (!string.IsNullOrEmpty(xdUser.DirectoryContext.Domain))
                                    {
                                        var forestDomainResult = objectDetailsProvider.CallLocateForestDomain(
                                            DomainLookupType.Name,
                                            xdUser.DirectoryContext.Domain);
                                        xdUser.SamName = forestDomainResult != null ? $"{forestDomainResult.NetBiosName}\\{xdUser.SamAccountName}" : $"{xdUser.DirectoryContext.Domain}\\{xdUser.SamAccountName}";
                                    }
                                    else
                                    {
                                        // With no domain in the context, SamName is just the bare
                                        // account name.
                                        xdUser.SamName = xdUser.SamAccountName;
                                    }

                                    xdUser.PropertiesFetched |= UserProperties.SamName;
                                    xdUser.PropertiesFetched |= UserProperties.SamAccountName;
                                }
                                else if (kvpValue.Key.Equals("UserPrincipalName", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.PrincipalName = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.PrincipalName;
                                }
                                else if (kvpValue.Key.Equals("DisplayName", StringComparison.OrdinalIgnoreCase))
                                {
                                    // One DisplayName entry sets both CommonName and DisplayName,
                                    // but only the CommonName flag.
                                    xdUser.CommonName = xdUser.DisplayName = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.CommonName;
                                }
                                else if (kvpValue.Key.Equals("IsAccountEnabled", StringComparison.OrdinalIgnoreCase))
                                {
                                    // IsAccountEnabled true gives IsDisabled false.
                                    xdUser.IsDisabled = !((bool)kvpValue.Value);
                                    xdUser.PropertiesFetched |= UserProperties.Disabled;
                                }
                                else if (kvpValue.Key.Equals("IsAccountLocked", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.IsLocked = (bool)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.Locked;
                                }
                                else if (kvpValue.Key.Equals("IsSecurityGroup", StringComparison.OrdinalIgnoreCase))
                                {
                                    // IsSecurityGroup is recorded without any PropertiesFetched
                                    // flag.
                                    xdUser.IsSecurityGroup = (bool?)kvpValue.Value;
                                }
                                else if (kvpValue.Key.Equals("DaysUntilPasswordExpiry", StringComparison.OrdinalIgnoreCase))
                                {
                                    // This and PasswordNeverExpires both set the single
                                    // PasswordExpiry flag.
                                    xdUser.DaysUntilPasswordExpiry = (long?)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.PasswordExpiry;
                                }
                                else if (kvpValue.Key.Equals("PasswordNeverExpires", StringComparison.OrdinalIgnoreCase))
                                {
                                    // The value is inverted: PasswordNeverExpires true gives
                                    // PasswordCanExpire false, and false gives true.
                                    xdUser.PasswordCanExpire = ((bool?)kvpValue.Value).HasValue ? !((bool?)kvpValue.Value).Value : null;
                                    xdUser.PropertiesFetched |= UserProperties.PasswordExpiry;
                                }
                                else if (kvpValue.Key.Equals("Email", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.Mail = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.Mail;
                                }
                                else if (kvpValue.Key.Equals("StreetAddress", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.StreetAddress = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.StreetAddress;
                                }
                                else if (kvpValue.Key.Equals("City", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.City = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.City;
                                }
                                else if (kvpValue.Key.Equals("State", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.State = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.State;
                                }
                                else if (kvpValue.Key.Equals("Country", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.Country = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.Country;
                                }
                                else if (kvpValue.Key.Equals("WorkPhone", StringComparison.OrdinalIgnoreCase))
                                {
                                    // WorkPhone maps to TelephoneNumber, matching
                                    // ConvertToUserIdentity.
                                    xdUser.TelephoneNumber = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.TelephoneNumber;
                                }
                                else if (kvpValue.Key.Equals("HomePhone", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.HomePhone = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.HomePhone;
                                }
                                else if (kvpValue.Key.Equals("MobilePhone", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.Mobile = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.Mobile;
                                }
                            }
                        }
                        break;

                    case IdentityProviderType.AzureAD:
                        // Azure AD uses camelCase key names, matched case-insensitively. Values
                        // are cast to string or bool in the same way.
                        foreach (var kvpValue in xdUser.PropertiesEx)
                        {
                            if (kvpValue.Value != null)
                            {
                                if (kvpValue.Key.Equals("displayName", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.CommonName = xdUser.DisplayName = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.CommonName;
                                }
                                else if (kvpValue.Key.Equals("userPrincipalName", StringComparison.OrdinalIgnoreCase))
                                {
                                    // userPrincipalName fills both PrincipalName and
                                    // SamAccountName, since no separate account name key is read
                                    // for Azure AD.
                                    xdUser.PrincipalName = (string)kvpValue.Value;
                                    xdUser.SamAccountName = xdUser.PrincipalName;
                                    xdUser.PropertiesFetched |= UserProperties.PrincipalName;
                                    xdUser.PropertiesFetched |= UserProperties.SamAccountName;
                                }
                                else if (kvpValue.Key.Equals("mobilePhone", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.Mobile = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.Mobile;
                                }
                                else if (kvpValue.Key.Equals("mail", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.Mail = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.Mail;
                                }
                                else if (kvpValue.Key.Equals("city", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.City = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.City;
                                }
                                else if (kvpValue.Key.Equals("country", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.Country = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.Country;
                                }
                                else if (kvpValue.Key.Equals("state", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.State = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.State;
                                }
                                else if (kvpValue.Key.Equals("streetAddress", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.StreetAddress = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.StreetAddress;
                                }
                                else if (kvpValue.Key.Equals("accountEnabled", StringComparison.OrdinalIgnoreCase))
                                {
                                    // accountEnabled true gives IsDisabled false.
                                    xdUser.IsDisabled = !(bool)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.Disabled;
                                }
                            }
                        }

                        break;

                    case IdentityProviderType.Okta:
                        foreach (var kvpValue in xdUser.PropertiesEx)
                        {
                            if (kvpValue.Value != null)
                            {
                                // Okta Login becomes SamAccountName, and Email becomes
                                // PrincipalName.
                                if (kvpValue.Key.Equals("Login", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.SamAccountName = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.SamAccountName;
                                }
                                else if (kvpValue.Key.Equals("Email", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.PrincipalName = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.PrincipalName;
                                }
                                else if (kvpValue.Key.Equals("Name", StringComparison.OrdinalIgnoreCase))
                                {
                                    // Name fills Name, CommonName and DisplayName at once, with
                                    // flags only for Name and CommonName.
                                    xdUser.Name = xdUser.CommonName = xdUser.DisplayName = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.Name;
                                    xdUser.PropertiesFetched |= UserProperties.CommonName;
                                }
                                else if (kvpValue.Key.Equals("MobilePhone", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.Mobile = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.Mobile;
                                }
                            }

                            // This runs after every entry, inside the loop. For example, the
                            // entries Name "Ann Lee" then Login "alee" set SamAccountName to "Ann
                            // Lee" first and then to "alee", because Login assigns
                            // unconditionally. PrincipalName stays "Ann Lee" unless an Email entry
                            // follows.
                            if (!string.IsNullOrEmpty(xdUser.Name))
                            {
                                xdUser.SamAccountName = string.IsNullOrEmpty(xdUser.SamAccountName) ? xdUser.Name : xdUser.SamAccountName;
                                xdUser.PrincipalName = string.IsNullOrEmpty(xdUser.PrincipalName) ? xdUser.Name : xdUser.PrincipalName;
                                xdUser.PropertiesFetched |= UserProperties.SamAccountName;
                                xdUser.PropertiesFetched |= UserProperties.PrincipalName;
                            }
                        }
                        break;
                    case IdentityProviderType.Google:
                        // Records whether any first or last name entry was seen, so a combined
                        // name can be built after the loop.
                        bool usedFirstLast = false;

                        foreach (var kvpValue in xdUser.PropertiesEx)
                        {
                            if (kvpValue.Value != null)
                            {
                                if (kvpValue.Key.Equals("FirstName", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.FirstName = (string)kvpValue.Value;
                                    usedFirstLast = true;
                                }
                                else if (kvpValue.Key.Equals("LastName", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.LastName = (string)kvpValue.Value;
                                    usedFirstLast = true;
                                }
                                else if (kvpValue.Key.Equals("Phone", StringComparison.OrdinalIgnoreCase))
                                {
                                    // The Google Phone entry fills Mobile.
                                    xdUser.Mobile = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.Mobile;
                                }
                                else if (kvpValue.Key.Equals("Name", StringComparison.OrdinalIgnoreCase))
                                {
                                    xdUser.Name = (string)kvpValue.Value;
                                    xdUser.PropertiesFetched |= UserProperties.Name;
                                }
                            }
                        }

                        // The combined name only fills an empty Name, so an explicit Name entry
                        // wins. FirstName "Ann" with no LastName gives "Ann ", which Trim turns
                        // into "Ann".
                        if (usedFirstLast)
                        {
                            var combinedFirstLast = (xdUser.FirstName + " " + xdUser.LastName).Trim();

                            if (string.IsNullOrEmpty(xdUser.Name))
                            {
                                xdUser.Name = combinedFirstLast;
                                xdUser.PropertiesFetched |= UserProperties.Name;
                            }
                        }

                        if (!string.IsNullOrEmpty(xdUser.Name))
                        {
                            // A non-empty Name becomes CommonName, DisplayName, SamAccountName and
                            // PrincipalName, replacing the oid-derived values set earlier. With no
                            // name at all, those oid-based values stay.
                            xdUser.CommonName = xdUser.DisplayName = xdUser.Name;
                            xdUser.PropertiesFetched |= UserProperties.CommonName;

                            xdUser.SamAccountName = xdUser.PrincipalName = xdUser.Name;
                        }

                        break;
                }
            }

            return xdUser;
        }

        /// <summary>
        /// Convert a claims property string.
        /// </summary>
        /// <param name="claim">The claim to convert.</param>
        /// <returns>The converted claim string.</returns>
        internal static string? GetPropertyFromClaim(string? claim)
        {
            // A null claim leaves lastIndex null, and the claim is returned as null. With no
            // slash, LastIndexOf gives -1, so Substring(0) returns the whole string. "a/b/c" gives
            // index 3 and returns "c", and a trailing slash returns an empty string.
            var lastIndex = claim?.LastIndexOf("/", StringComparison.CurrentCultureIgnoreCase);
            if (!lastIndex.HasValue)
            {
                return claim;
            }
            return claim.Substring(lastIndex.Value + 1);
        }

        /// <summary>
        /// Format a given udirectoryobject search string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="patternMatchType">The pattern match type.</param>
        /// <returns>A formatted search string.</returns>
        public static string? SearchPattern(this string value, PatternMatchType patternMatchType)
        {
            // Prefixes the value with a filter operator. Contains gives "co", StartsWith "sw", In
            // "in" with brackets, and Equals "eq". For example, "abc" with StartsWith gives "sw
            // abc".
            switch (patternMatchType)
            {
                case PatternMatchType.Contains:
                    return $"co {value}";

                case PatternMatchType.StartsWith:
                    return $"sw {value}";

                case PatternMatchType.In:
                    // A set-membership filter. For example, value "corp" becomes "in [corp]".
                    return $"in [{value}]";

                case PatternMatchType.Equals:
                default:
                    // Equals and any unlisted match type land here. A lone "*" returns null rather
                    // than a filter, and any other value, for example "abc", gives "eq abc".
                    return value == "*" ? null : $"eq {value}";
            }
        }

        /// <summary>
        /// Safely format a string to a SecurityIdentifier.
        /// </summary>
        /// <param name="value">The string value to format.</param>
        /// <returns>The SecurityIdentifier.</returns>
        public static SecurityIdentifier ToSid(this string value)
        {
            // Returns the parsed SecurityIdentifier, or null when the constructor throws for any
            // reason. The failure is logged as a trace message, so callers must check for null.
            try
            {
                return new SecurityIdentifier(value);
            }
            catch (Exception)
            {
                // A null input is logged as the text "null".
                StaticLogHelper.TraceMsg("ExtensionMethods.ToSid supplied value '{0}' is not a sid", value ?? "null");
            }
            return null;
        }

        /// <summary>
        /// Determines whether the two objects are equal.
        /// </summary>
        /// <typeparam name="TKey">Key type.</typeparam>
        /// <typeparam name="TValue">Value type.</typeparam>
        /// <param name="first">First obejct.</param>
        /// <param name="second">Second object.</param>
        /// <returns>True if both objects are equal and false otherwise.</returns>
        public static bool IsEqual<TKey, TValue>(this Dictionary<TKey, TValue> first, Dictionary<TKey, TValue> second)
        {
            // Either argument being null gives false, even when both are null.
            if (first == null || second == null)
            {
                return false;
            }

            // Must have the same count
            if (first.Count != second.Count)
            {
                return false;
            }

            // Ignore the order.
            foreach (var kvp in first)
            {
                TValue value;

                // Every key of first must appear in second. With equal counts, this means the key
                // sets match, so {a:1,b:2} and {b:2,a:1} compare equal in any order.
                if (!second.TryGetValue(kvp.Key, out value))
                {
                    return false;
                }

                // Values are compared with the default equality comparer, so types with an Equals
                // override use it and two nulls count as equal. {a:1} against {a:2} returns false
                // here.
                if (!EqualityComparer<TValue>.Default.Equals(kvp.Value, value))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion Methods
    }
}
