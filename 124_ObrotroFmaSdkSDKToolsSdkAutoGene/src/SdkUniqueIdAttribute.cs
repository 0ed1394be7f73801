/*
 * Property attribute, allowed once per property. The preprocessor string reads null and chunking
 * reads false until they are set.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class SdkUniqueIdAttribute : Attribute
    {
        public string UidArrayPreprocessor { get; set; }
        public bool ChunkGetOperations { get; set; }
    }
}
