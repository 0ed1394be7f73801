/*
 * Holds a saved profile's name, type and encrypted credentials and turns them into an
 * ObviNexAuthenticationProfile. ToNewProfile maps the type, decrypts the secret and API keys and
 * removes their surrounding double quotes, then copies the remaining credential fields unchanged.
 */
using System;

using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;

namespace Obrotro.Sdk.Proxy.Cmdlets.Base
{
    public sealed class XDProfile
    {
        #region Properties

        public string ProfileName { get; set; }
        public ProfileType ProfileType { get; set; }
        public XDCredentials Credentials { get; set; }

        #endregion


        /// <summary>
        /// Credentials must be non-null before calling, since its members are read once the type is
        /// mapped; each call returns a new profile object.
        /// </summary>
        public ObviNexAuthenticationProfile ToNewProfile()
        {
            var np = new ObviNexAuthenticationProfile() { ProfileName = ProfileName };

            // ProfileType.CloudToken maps to CloudToken; any value outside the five known members
            // becomes None rather than failing.
            switch (ProfileType)
            {
                case ProfileType.OnPrem:
                    np.ProfileType = ObviNexProfileType.OnPrem;
                    break;
                case ProfileType.CloudApi:
                    np.ProfileType = ObviNexProfileType.CloudApi;
                    break;
                case ProfileType.CloudServiceKey:
                    np.ProfileType = ObviNexProfileType.CloudServiceKey;
                    break;
                case ProfileType.CloudToken:
                    np.ProfileType = ObviNexProfileType.CloudToken;
                    break;
                case ProfileType.CloudMC:
                    np.ProfileType = ObviNexProfileType.CloudMC;
                    break;
                default:
                    np.ProfileType = ObviNexProfileType.None;
                    break;
            }


            // Trim strips every leading and trailing double quote, so a decrypted value "abc"
            // becomes abc, while any quotes inside are kept.
            np.SecretKey = XDCredentials.Decrypt(Credentials.SecretKey).Trim('"');
            np.ApiKey = XDCredentials.Decrypt(Credentials.ApiKey).Trim('"');
            // Unlike the two keys above, these fields are copied without decryption or trimming.
            np.ServiceKey = Credentials.ServiceKeyV2;
            np.ServiceName = Credentials.ServiceName;
            np.InstanceId = Credentials.InstanceId;
            np.CustomerId = Credentials.CustomerId;

            return np;
        }
    }
}
