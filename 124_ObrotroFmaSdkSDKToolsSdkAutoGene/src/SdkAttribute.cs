/*
 * Settings record for the whole assembly, allowed once per assembly. It holds only
 * auto-properties, with no logic or validation.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public sealed class SdkAttribute : Attribute
    {
        public string GuidString { get; set; }
        public int MajorVersion { get; set; }
        public string Namespace { get; set; }
        public
            string WcfServiceName
        {
            get; set;
        }
        public
            string RestServiceName
        {
            get; set;
        }
        public string PowerShellSnapInName { get; set; }
        /// <summary>
        /// None of these auto-properties has an initializer, so unset bools read false, unset
        /// strings read null and MajorVersion reads zero.
        /// </summary>
        public bool UseAuthorisation { get; set; }
        public bool UseConfigLogging { get; set; }
        public string AuthorisationNounNameTransform { get; set; }
        public string Prefix { get; set; }
        public string ErrorPrefix { get; set; }
        /// <summary>
        /// HideOperations and the two Extra*Operations values are single strings, not arrays; this
        /// class does not define or check any list format inside them.
        /// </summary>
        public string HideOperations { get; set; }
        public string ExtraReadOperations { get; set; }
        public string ExtraWriteOperations { get; set; }
        public bool UsePowershellConventionForDeleteOperationNames { get; set; }
        public string VirtualSiteContext { get; set; }
        public bool ConfigSyncSupport { get; set; }
        public bool ConfigSyncRelationshipSupport { get; set; }
    }
}
