/*
 * Enumerates kinds of user identity with explicit values 0 to 2, and marks the enum with the DAL's
 * SqlDefine attribute.
 */
using System.ComponentModel;
using Obrotro.Fma.Sdk.Dal;

namespace Obrotro.DelegatedAdmin.Logic
{
    [SqlDefine("UIT")]
    [Description("thumbprint=EEPgT1Rf9vgU0lVd3A3KrC2xZ7OdmPFE8scUc109UCI=")]
    public enum UserIdentityType
    {
        Sid = 0,
        ObviNexIdentity = 1,
        ObrotroMultiTenantServiceIdentity = 2
    }
}
