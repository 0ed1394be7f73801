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
    /// Supported rpc methods
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public enum RpcMethod
    {
        [System.Runtime.Serialization.EnumMember(Value = @"None")]
        None = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"GetAcls")]
        GetAcls = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"GetAcl")]
        GetAcl = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"DeleteAcls")]
        DeleteAcls = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"DeleteAcl")]
        DeleteAcl = 4,
    }
}

#pragma warning restore 1591
#pragma warning restore 1573
#pragma warning restore 472
#pragma warning restore 114
#pragma warning restore 108
