/*
 * Lists the identity provider kinds, with Undefined at Int32.MaxValue.
 */
using System;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public enum CwsIdentityProvider
    {
        AD = 0,
        CAS = 1,
        AZUREAD = 2,
        OKTA = 3,
        Undefined = Int32.MaxValue
    }
}
