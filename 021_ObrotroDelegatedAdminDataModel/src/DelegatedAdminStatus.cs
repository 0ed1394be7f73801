/*
 * Result codes for delegated-admin operations, exchanged through data contracts. Success is 0 and
 * every later member takes the value before it plus one, so inserting or reordering members shifts
 * the numbers of all members after it.
 */
namespace Obrotro.DelegatedAdmin.DataModel
{
    using System.Runtime.Serialization;

    [DataContract]
    [System.ComponentModel.Description("thumbprint=hQ+6Zb/LbFru8MJva5NmtTx8ukr6SlIHgziCAcfLHog=")]
    public enum DelegatedAdminStatus
    {
        /// <summary>
        /// Every member carries EnumMember, because a data contract serializer throws when it
        /// writes an enum value that lacks it.
        /// </summary>
        [EnumMember]
        Success = 0,
        [EnumMember]
        Failure,
        [EnumMember]
        SingleFileRequired,
        [EnumMember]
        AdminNotFound,
        [EnumMember]
        OperationNotFound,
        [EnumMember]
        PermissionNotFound,
        [EnumMember]
        RoleNotFound,
        [EnumMember]
        LastFullAdmin,
        [EnumMember]
        AdminAlreadyExists,
        [EnumMember]
        RoleAlreadyExists,
        [EnumMember]
        ScopeAlreadyExists,
        [EnumMember]
        ObjectInUse,        
        [EnumMember]
        InvalidPath,
        [EnumMember]
        FullAdminMustUseAllScope,
        [EnumMember]
        CannotModifyBuiltInRole,
        [EnumMember]
        CannotModifyBuiltInScope,
        [EnumMember]
        CannotModifyNonTenantScope,
        [EnumMember]
        CannotModifyBuiltInAdministrator,
        [EnumMember]
        CloudUserIdentityUnknown,
        [EnumMember]
        InvalidRoleConfigFileVersion,
        [EnumMember]
        MinIntervalNotReached,
        /// <summary>
        /// Counting up from Success = 0 in declaration order, this last member has the value 21.
        /// </summary>
        [EnumMember]
        SyncAlreadyInProgress
    }
}
