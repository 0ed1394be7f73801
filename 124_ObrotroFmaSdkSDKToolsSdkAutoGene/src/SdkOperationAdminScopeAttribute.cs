/*
 * Repeatable class attribute that pairs a non-relational SdkOperation with an admin scope Type.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class SdkOperationAdminScopeAttribute : Attribute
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
                // Same guard as on the qualifiers attribute. If SdkOperation is never assigned,
                // the field stays 0 and the check never runs; 0 & IsRelation = 0 would have passed
                // it anyway.
                if ((value & SdkOperation.IsRelation) != 0)
                {
                    throw new ArgumentException("Must not be a relational operation");
                }

                this.sdkOperation = value;
            }
        }

        public
            Type
            AdminScope
        {
            get; set;
        }
    }
}
