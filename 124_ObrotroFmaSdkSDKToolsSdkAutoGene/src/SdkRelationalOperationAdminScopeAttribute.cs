/*
 * Repeatable class attribute that ties a relationship name and a relational SdkOperation to an
 * admin scope Type.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class SdkRelationalOperationAdminScopeAttribute : Attribute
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
                // Only values with IsRelation pass, for example AddTarget (16390). If SdkOperation
                // is never assigned, the field keeps 0 without the check running, so 0 can still
                // be read back.
                if ((value & SdkOperation.IsRelation) == 0)
                {
                    throw new ArgumentException("Must be a relational operation");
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
