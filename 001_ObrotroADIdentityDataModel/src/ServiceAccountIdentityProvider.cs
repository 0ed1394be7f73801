/*
 * Plain holder, not a data contract, pairing an identity provider's uid with its type and
 * identifier.
 */
using System;

namespace Obrotro.ADIdentity.DataModel
{
    public class ServiceAccountIdentityProvider
    {
        public Guid IdentityProviderUid { get; set; }

        public string IdentityProviderType { get; set; }

        public string IdentityProviderIdentifier { get; set; }
    }
}
