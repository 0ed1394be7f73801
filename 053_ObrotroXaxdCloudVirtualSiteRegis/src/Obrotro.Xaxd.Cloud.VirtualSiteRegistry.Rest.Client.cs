using Obrotro.Xaxd.Cloud.VirtualSiteRegistry;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization;

namespace Obrotro.Xaxd.Cloud.VirtualSiteRegistry
{
    #pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended."
    #pragma warning disable 114 // Disable "CS0114 '{derivedDto}.RaisePropertyChanged(String)' hides inherited 
    #pragma warning disable 472 // Disable "CS0472 The result of n expression is always 'true' since a value of type 'Int32' is always ... 
    #pragma warning disable 611 // Disable "CS0611 The array creation can be converted into a non-allocating array declaration"
    #pragma warning disable 1573 // Disable "CS1573: Parameter '...' has no matching param tag in the XML comment for ..."
    #pragma warning disable 1591 // Disable "CS1591: Missing XML comment for publicly visible type or member ..."
    #pragma warning disable 8073 // Disable "CS8073 The result of the expression is always 'false' since a value of type 'Int32' is never equal to 'null' of type 'Int32?'"
    #pragma warning disable 3016 // Disable "CS3016: Arrays as attribute arguments is not CLS-compliant"
    #pragma warning disable 8603 // Disable "CS8603: Possible null reference return"

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public enum ServiceInfoOperation
    {

        [System.Runtime.Serialization.EnumMember(Value = @"SERVICE_OP_UNKNOWN")]
        SERVICE_OP_UNKNOWN = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"SERVICE_OP_UPSERT")]
        SERVICE_OP_UPSERT = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"SERVICE_OP_REMOVE")]
        SERVICE_OP_REMOVE = 2,

    }
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public enum ServiceStatus
    {

        [System.Runtime.Serialization.EnumMember(Value = @"SERVICE_STATUS_UNKNOWN")]
        SERVICE_STATUS_UNKNOWN = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"SERVICE_STATUS_OFFLINE")]
        SERVICE_STATUS_OFFLINE = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"SERVICE_STATUS_ACTIVE")]
        SERVICE_STATUS_ACTIVE = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"SERVICE_STATUS_DRAINING")]
        SERVICE_STATUS_DRAINING = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"SERVICE_STATUS_OUTOFSERVICE")]
        SERVICE_STATUS_OUTOFSERVICE = 4,

    }
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public enum StatusCode
    {

        [System.Runtime.Serialization.EnumMember(Value = @"STATUS_CODE_NONE")]
        STATUS_CODE_NONE = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"STATUS_CODE_OK")]
        STATUS_CODE_OK = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"STATUS_CODE_NOT_FOUND")]
        STATUS_CODE_NOT_FOUND = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"STATUS_CODE_FORBIDDEN")]
        STATUS_CODE_FORBIDDEN = 3,

    }
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public enum TagOperation
    {

        [System.Runtime.Serialization.EnumMember(Value = @"TAG_OP_NONE")]
        TAG_OP_NONE = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"TAG_OP_UPSERT")]
        TAG_OP_UPSERT = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"TAG_OP_REMOVE")]
        TAG_OP_REMOVE = 2,

    }
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
    public enum VirtualSiteStatus
    {

        [System.Runtime.Serialization.EnumMember(Value = @"VIRTUAL_SITE_STATUS_UNKNOWN")]
        VIRTUAL_SITE_STATUS_UNKNOWN = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"VIRTUAL_SITE_STATUS_ACTIVE")]
        VIRTUAL_SITE_STATUS_ACTIVE = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"VIRTUAL_SITE_STATUS_EXPIRED")]
        VIRTUAL_SITE_STATUS_EXPIRED = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"VIRTUAL_SITE_STATUS_DECOMMISSIONED")]
        VIRTUAL_SITE_STATUS_DECOMMISSIONED = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"VIRTUAL_SITE_STATUS_OUTOFSERVICE")]
        VIRTUAL_SITE_STATUS_OUTOFSERVICE = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"VIRTUAL_SITE_STATUS_PENDING")]
        VIRTUAL_SITE_STATUS_PENDING = 5,

    }
}
#pragma warning restore  1591, 8073, 3016, 8603
