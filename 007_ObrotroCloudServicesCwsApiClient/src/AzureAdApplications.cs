/*
 * Names the Azure AD applications the client tells apart, with Undefined set to Int32.MaxValue.
 */
using System;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public enum AzureAdApplications
    {
        CcPlatform = 0,
        CcGroup = 1,
        CcDirectory = 2,
        CcXme = 3,
        CcXmeDirectory = 4,
        Undefined = Int32.MaxValue
    }
}
