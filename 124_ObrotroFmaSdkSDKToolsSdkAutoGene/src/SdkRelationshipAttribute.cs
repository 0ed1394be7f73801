/*
 * Repeatable class attribute describing one relationship. It records the relationship's name,
 * related type and multiplicity, and which add, remove and move operations to produce, with
 * optional custom names and parameter types.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class SdkRelationshipAttribute : Attribute
    {
        /// <summary>
        /// Starts true. Every other member has no initializer, so the other operation flags start
        /// false and the strings and types start null.
        /// </summary>
        private bool getFilterWanted = true;

        public string Name { get; set; }

        public Type RelatedSdkObjectType { get; set; }

        /// <summary>
        /// When unset, this reads ZeroToOne, the first SdkMultiplicity member.
        /// </summary>
        public SdkMultiplicity NumberOfRelatedObjects { get; set; }

        public string PublicName { get; set; }

        public bool GetFilterWanted
        {
            get
            {
                return this.getFilterWanted;
            }

            set
            {
                this.getFilterWanted = value;
            }
        }

        public bool MoveOperationWanted { get; set; }

        public bool AddOperationWanted { get; set; }

        public bool AddOperationAllSourceObjectsMustBeInScope { get; set; }

        public string AddOperationSourceCustomName { get; set; }

        public string AddOperationTargetCustomName { get; set; }

        public Type AddOperationParams { get; set; }

        public bool RemoveOperationWanted { get; set; }

        public string RemoveOperationSourceCustomName { get; set; }

        public string RemoveOperationTargetCustomName { get; set; }

        public Type RemoveOperationParams { get; set; }
        /// <summary>
        /// Null unless set, like the property of the same name on SdkObjectAttribute.
        /// </summary>
        public string[] ForceSwitchForVerbs { get; set; }
    }
}
