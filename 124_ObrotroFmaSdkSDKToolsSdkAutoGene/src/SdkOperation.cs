/*
 * Flag-coded operations. The high bits mark custom, relation, source and read, and OpField (4095)
 * masks the low operation number.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [Flags]
    public enum SdkOperation
    {
        IsCustom = 32768,
        IsRelation = 16384,
        IsSource = 8192,
        IsRead = 4096,
        OpField = 4095,
        /// <summary>
        /// Values combine these parts. For example, Get = IsRead | 1 = 4097, and AddSource =
        /// IsRelation | IsSource | 6 = 16384 + 8192 + 6 = 24582.
        /// </summary>
        Get = 4097,
        Group = 4098,
        Set = 3,
        New = 4,
        Delete = 5,
        AddTarget = 16390,
        AddSource = 24582,
        RemoveTarget = 16391,
        RemoveSource = 24583,
        NameAvailable = 8,
        SetMetadata = 10,
        DeleteMetadata = 11
    }
}
