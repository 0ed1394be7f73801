using System;
using System.Runtime.Serialization;
using System.Security;
using Obrotro.Xaxd.Utils.Strings;

namespace Obrotro.ADIdentity.DataModel
{
    /// <summary>
    /// Represents a service account with its secrets (e.g.: AccountSecret..)
    /// This should not be sent to whoever requests a service account.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ServiceAccountInternal : ServiceAccount
    {
        /// <summary>
        /// Excluded from binary serialization; the secret reaches the wire only through the
        /// AccountSecret data member.
        /// </summary>
        [NonSerialized]
        private PasswordContainer _passwordContainer;

        [DataMember]
        public char[] AccountSecret
        {
            // Returns null until a password has been set.
            get => _passwordContainer?.Password;
            set
            {
                // The previous container is disposed before it is replaced, so the old secret is
                // not left held.
                _passwordContainer?.Dispose();
                _passwordContainer = new PasswordContainer(value);
            }
        }

        /// <summary>
        /// Replaces the container without disposing the previous one, unlike the AccountSecret
        /// setter.
        /// </summary>
        public void SetPassword(SecureString rawPassword)
        {
            _passwordContainer = PasswordContainer.FromSecureString(rawPassword);
        }

        /// <summary>
        /// Create internal service account from its external representation
        /// </summary>
        /// <param name="serviceAccount">External representation of service account</param>
        /// <returns>Service account with secrets</returns>
        /// <remarks>AccountSecret remains null since we don't have the password in plain format</remarks>
        public static ServiceAccountInternal FromServiceAccount(ServiceAccount serviceAccount)
        {
            return new ServiceAccountInternal
            {
                ServiceAccountUid = serviceAccount.ServiceAccountUid,
                IdentityProviderType = serviceAccount.IdentityProviderType,
                IdentityProviderIdentifier = serviceAccount.IdentityProviderIdentifier,
                AccountId = serviceAccount.AccountId,
                SecretExpiryTime = serviceAccount.SecretExpiryTime,
                Capabilities = serviceAccount.Capabilities,
                IsHealthy = serviceAccount.IsHealthy,
                FailureReason = serviceAccount.FailureReason,

                TenantId = serviceAccount.TenantId,
                Scopes = serviceAccount.Scopes,
 
                DisplayName = serviceAccount.DisplayName,
                Description = serviceAccount.Description
            };
        }
    }
}
