/*
 * Per-method settings for a custom operation, allowed once per method. It holds the admin check
 * kind, the admin scope types, write and config-change flags, and an optional affected type, log
 * type, verb and noun. Its defaults are Unscoped, write and config change.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class SdkCustomOperationAttribute : Attribute
    {
        private AdminCheckType adminCheckType = AdminCheckType.Unscoped;
        /// <summary>
        /// Backing store shared by AdminScopeType and AdminScopeTypes; it stays null until either
        /// one is set.
        /// </summary>
        private System.Type[] adminScopeTypes;
        private bool isWrite = true;
        private bool isConfigChange = true;

        public AdminCheckType AdminCheckType
        {
            get
            {
                return this.adminCheckType;
            }
            set
            {
                this.adminCheckType = value;
            }
        }

        /// <summary>
        /// Single-type view of the shared array. Setting it wraps the value in a one-element array
        /// and replaces any earlier array; getting it returns element 0. Reading it before any
        /// scope is set throws, because the array is null, and it also throws if AdminScopeTypes
        /// was given an empty array.
        /// </summary>
        public System.Type AdminScopeType
        {
            get
            {
                return this.adminScopeTypes[0];
            }
            set
            {
                this.adminScopeTypes = new[] { value };
            }
        }

        /// <summary>
        /// Whichever of the two scope properties is assigned last wins. For example, setting
        /// AdminScopeType = A and then AdminScopeTypes = {B, C} leaves AdminScopeType reading B.
        /// </summary>
        public System.Type[] AdminScopeTypes
        {
            get
            {
                return this.adminScopeTypes;
            }
            set
            {
                this.adminScopeTypes = value;
            }
        }

        public bool IsWrite
        {
            get
            {
                return this.isWrite;
            }
            set
            {
                this.isWrite = value;
            }
        }

        public bool IsConfigChange
        {
            get
            {
                return this.isConfigChange;
            }
            set
            {
                this.isConfigChange = value;
            }
        }

        public
            Type AffectedType
        { get; set; }
        public
            string
            LogOperationType
        {
            get; set;
        }
        public
            string
            Verb
        {
            get; set;
        }
        public
            string
            Noun
        {
            get; set;
        }
    }
}
