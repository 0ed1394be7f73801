/*
 * Defines the profile kinds and the authentication status codes that the proxy reports.
 */
using System.ComponentModel;

#nullable disable

namespace Obrotro.Sdk.Proxy.Cmdlets.Base
{
    /// <summary>
    /// Shares numeric values with ProfileType, so a cast between the two keeps its meaning;
    /// ProfileType.CloudServiceKey (5) has no counterpart here.
    /// </summary>
    public enum SDKProfileType
    {
        [Description("OnPrem")]
        OnPrem = ProfileType.OnPrem,
        [Description("CloudMC")]
        CloudMC = ProfileType.CloudMC,
        [Description("CloudAPI")]
        CloudApi = ProfileType.CloudApi,
        [Description("CloudToken")]
        CloudToken = ProfileType.CloudToken
    };

    public enum ProfileType
    {
        OnPrem = 1,
        CloudMC = 2,
        CloudApi = 3,
        CloudToken = 4,
        CloudServiceKey = 5
    };

    public enum AuthStatus
    {
        /// <summary>
        /// Later members count up from 0, so ExceptionThrown is 1 and NotSupported is 13.
        /// </summary>
        Success = 0,
        ExceptionThrown,
        AuthenticationFailed,
        ProxyFailed,
        UserNotFound,
        UserExists,
        CommunicationsError,
        InvalidParameters,
		ProviderNotFound,
        SettingsProviderNotFound,
        ProfileNotFound,
        UnknownError,
        TimedOut,
        NotSupported
    }
}
