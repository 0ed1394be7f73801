/*
 * Repeatable class attribute that pairs a non-relational SdkOperation with a Qualifiers string.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class SdkOperationAdminQualifiersAttribute : Attribute
    {
        private SdkOperation sdkOperation;

        public SdkOperation SdkOperation
        {
            get
            {
                return this.sdkOperation;
            }
            set
            {
                // Rejects any value with the IsRelation bit. AddTarget gives 16390 & 16384 =
                // 16384, which is nonzero and throws; Get gives 4097 & 16384 = 0 and passes. The
                // exception appears when reflection instantiates the attribute.
                if ((value & SdkOperation.IsRelation) != 0)
                {
                    throw new ArgumentException("Must not be a relational operation");
                }

                this.sdkOperation = value;
            }
        }

        public string Qualifiers { get; set; }
    }
}
