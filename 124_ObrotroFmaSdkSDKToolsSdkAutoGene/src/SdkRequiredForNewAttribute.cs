/*
 * Repeatable property attribute. Each instance adds a ParameterSet name, a command-line position
 * and optional admin scope provider settings.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class SdkRequiredForNewAttribute : Attribute
    {
        /// <summary>
        /// Has no initializer, so an unset position reads 0.
        /// </summary>
        public int CommandLinePosition { get; set; }

        /// <summary>
        /// The single and array forms are separate auto-properties with no shared storage, unlike
        /// AdminScopeType and AdminScopeTypes on SdkCustomOperationAttribute.
        /// </summary>
        public
            Type
            AdminScopeProvider
        { get; set; }
        public
            Type[]
            AdminScopesProvider
        { get; set; }
        public
            string
            AdminScopeProviderConverter
        { get; set; }
        public bool AdminQualifierProvider { get; set; }

        public bool AllowValueFromPipeline { get; set; }
        public
            string
            ParameterSet
        {
            get; set;
        }
    }
}
