#pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended." when an extension property name is the same as a generated type name in the service model
#pragma warning disable 114 // Disable "CS0114 '{derivedDto}.RaisePropertyChanged(String)' hides inherited member 'dtoBase.RaisePropertyChanged(String)'. To make the current member override that implementation, add the override keyword. Otherwise add the new keyword." when an extension property name is the same as a generated type name in the service model
#pragma warning disable 472 // Disable "CS0472 The result of the expression is always 'false' since a value of type 'Int32' is never equal to 'null' of type 'Int32?' for when c# generator generates
#pragma warning disable 1573 // Disable "CS1573: Parameter '...' has no matching param tag in the XML comment for ...
#pragma warning disable 1591 // Disable "CS1591: Missing XML comment for publicly visible type or member ..."

namespace Obrotro.Xaxd.Cloud.AclStore
{
    using System = global::System;
    using Microsoft.Extensions.Logging;
    using Obrotro.Xaxd.Rest.Client.Interfaces;
    using Obrotro.Xaxd.Signer.Client;
    using System.Runtime.Serialization;
    /// <summary>
    /// Supported ACL Permissions
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public enum AclPermission
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Read")]
        Read = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"Write")]
        Write = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"Delete")]
        Delete = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"Flush")]
        Flush = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"Create")]
        Create = 4,
        [System.Runtime.Serialization.EnumMember(Value = @"Remove")]
        Remove = 5,
        [System.Runtime.Serialization.EnumMember(Value = @"Update")]
        Update = 6,
        [System.Runtime.Serialization.EnumMember(Value = @"Clear")]
        Clear = 7,
        [System.Runtime.Serialization.EnumMember(Value = @"Enumerate")]
        Enumerate = 8,
        [System.Runtime.Serialization.EnumMember(Value = @"Search")]
        Search = 9,
        [System.Runtime.Serialization.EnumMember(Value = @"Associate")]
        Associate = 10,
        [System.Runtime.Serialization.EnumMember(Value = @"Dissociate")]
        Dissociate = 11,
        [System.Runtime.Serialization.EnumMember(Value = @"Enqueue")]
        Enqueue = 12,
        [System.Runtime.Serialization.EnumMember(Value = @"Dequeue")]
        Dequeue = 13,
        [System.Runtime.Serialization.EnumMember(Value = @"Lease")]
        Lease = 14,
        [System.Runtime.Serialization.EnumMember(Value = @"Alias_Read")]
        Alias_Read = 15,
        [System.Runtime.Serialization.EnumMember(Value = @"Alias_Create")]
        Alias_Create = 16,
        [System.Runtime.Serialization.EnumMember(Value = @"Alias_Remove")]
        Alias_Remove = 17,
        [System.Runtime.Serialization.EnumMember(Value = @"Alias_Enumeration")]
        Alias_Enumeration = 18,
        [System.Runtime.Serialization.EnumMember(Value = @"Setting_Read")]
        Setting_Read = 19,
        [System.Runtime.Serialization.EnumMember(Value = @"Setting_Write")]
        Setting_Write = 20,
        [System.Runtime.Serialization.EnumMember(Value = @"Setting_Remove")]
        Setting_Remove = 21,
        [System.Runtime.Serialization.EnumMember(Value = @"Audit_Read")]
        Audit_Read = 22,
        [System.Runtime.Serialization.EnumMember(Value = @"Policy_Enumerate")]
        Policy_Enumerate = 23,
        [System.Runtime.Serialization.EnumMember(Value = @"Policy_Read")]
        Policy_Read = 24,
        [System.Runtime.Serialization.EnumMember(Value = @"Policy_Write")]
        Policy_Write = 25,
        [System.Runtime.Serialization.EnumMember(Value = @"Policy_Delete")]
        Policy_Delete = 26,
        [System.Runtime.Serialization.EnumMember(Value = @"Policy_Attach")]
        Policy_Attach = 27,
        [System.Runtime.Serialization.EnumMember(Value = @"Policy_Detach")]
        Policy_Detach = 28,
        [System.Runtime.Serialization.EnumMember(Value = @"Policy_Association_Enumerate")]
        Policy_Association_Enumerate = 29,
        [System.Runtime.Serialization.EnumMember(Value = @"Policy_Association_Read")]
        Policy_Association_Read = 30,
        [System.Runtime.Serialization.EnumMember(Value = @"Enable")]
        Enable = 31,
        [System.Runtime.Serialization.EnumMember(Value = @"Disable")]
        Disable = 32,
        [System.Runtime.Serialization.EnumMember(Value = @"Script_Execute")]
        Script_Execute = 33,
    }
}

#pragma warning restore 1591
#pragma warning restore 1573
#pragma warning restore 472
#pragma warning restore 114
#pragma warning restore 108
