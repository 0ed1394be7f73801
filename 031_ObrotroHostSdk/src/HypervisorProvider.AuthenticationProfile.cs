/*
 * Builds a customer's authentication profile: a service-key profile when the session holds stored
 * credentials of that type, otherwise a token-based one, both kept in memory only.
 */
using System;
using System.Management.Automation;
using System.Management.Automation.Provider;
using System.Linq.Expressions;
using System.Management.Automation.Runspaces;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;
using ProviderCmdlet = Obrotro.Fma.Sdk.CommonCmdlets.ProviderCmdlet;

namespace Obrotro.Host.Sdk
{
    public partial class HypervisorProvider : NavigationCmdletProvider, IVerboseWriter
    {
        protected ObviNexAuthenticationProfile GetAuthenticationProfile(string customerId)
        {
            dynamic credential = SessionState.PSVariable.GetValue("XDStoredCredentials");
            // The int casts let a stored ProfileType of any enum or numeric type match; a missing
            // variable falls through to the token path.
            if ((credential != null) && ((int) (credential.ProfileType) == (int)ObviNexProfileType.CloudServiceKey))
            {
                // Each field prefers the top-level value, else the nested Credentials; InstanceId
                // follows the ServiceKey test, so both come from one object.
                return new ObviNexAuthenticationProfile() { ProfileType = ObviNexProfileType.CloudServiceKey, CustomerId = customerId, ServiceName = (!String.IsNullOrEmpty(credential.ServiceName) ? credential.ServiceName : credential.Credentials.ServiceName), ServiceKey = (!String.IsNullOrEmpty(credential.ServiceKey) ? credential.ServiceKey : credential.Credentials.ServiceKeyV2), InstanceId = (!String.IsNullOrEmpty(credential.ServiceKey) ? credential.InstanceId : credential.Credentials.InstanceId), InMemoryOnly = true };
            }
            var token = GetAuthToken();
            // The token from GetAuthToken is carried as ProfileName.
            return new ObviNexAuthenticationProfile() { ProfileType = ObviNexProfileType.CloudToken, CustomerId = customerId, ProfileName = token, InMemoryOnly = true };
        }
    }
}
