using Microsoft.AspNetCore.DataProtection;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;

namespace Obrotro.Sdk.Proxy.Cmdlets.Base
{
    /// <summary>
    /// The credentials of a stored profile as the XD cmdlets show and pass them: the API and secret
    /// keys are held protected (Decrypt gives them back), the rest as stored.
    /// </summary>
    public sealed class XDCredentials
    {
        private static readonly IDataProtector Protector =
            DataProtectionProvider.Create("Obrotro.Sdk.Proxy").CreateProtector(typeof(XDCredentials).FullName);

        public string ProfileName { get; set; }
        public ProfileType ProfileType { get; set; }
        public string CustomerId { get; set; }
        public string ApiKey { get; set; }
        public string SecretKey { get; set; }
        public string ServiceKeyV2 { get; set; }
        public string ServiceName { get; set; }
        public string InstanceId { get; set; }
        public string StoreName { get; set; }

        public static string Decrypt(string value)
        {
            return string.IsNullOrEmpty(value) ? string.Empty : Protector.Unprotect(value);
        }

        private static string Encrypt(string value)
        {
            return string.IsNullOrEmpty(value) ? value : Protector.Protect(value);
        }

        public static XDCredentials FromAuthProfile(ObviNexAuthenticationProfile profile)
        {
            // ObviNexProfileType names the same members as ProfileType; None and the service-only
            // types have no XD counterpart and come back as the default (0).
            System.Enum.TryParse(profile.ProfileType.ToString(), out ProfileType type);
            return new XDCredentials
            {
                ProfileName = profile.ProfileName,
                ProfileType = type,
                CustomerId = profile.CustomerId,
                ApiKey = Encrypt(profile.ApiKey),
                SecretKey = Encrypt(profile.SecretKey),
                ServiceKeyV2 = profile.ServiceKey,
                ServiceName = profile.ServiceName,
                InstanceId = profile.InstanceId,
                StoreName = profile.StoreName
            };
        }
    }
}
