/*
 * Repeatable class attribute that ties a relationship name and a relational SdkOperation to a
 * Qualifiers string. It mirrors the non-relational qualifiers attribute with the opposite check.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class SdkRelationalOperationAdminQualifiersAttribute : Attribute
    {
        private SdkOperation sdkOperation;

        public
            string
            RelationshipName
        {
            get; set;
        }

        public SdkOperation SdkOperation
        {
            get
            {
                return this.sdkOperation;
            }
            set
            {
                // Requires the IsRelation bit. RemoveSource gives 24583 & 16384, which is nonzero
                // and passes; Set gives 3 & 16384 = 0 and throws ArgumentException.
                if ((value & SdkOperation.IsRelation) == 0)
                {
                    throw new ArgumentException("Must be a relational operation");
                }

                this.sdkOperation = value;
            }
        }

        public string Qualifiers { get; set; }
    }
}
