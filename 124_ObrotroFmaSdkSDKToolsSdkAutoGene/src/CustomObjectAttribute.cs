/*
 * Marker attribute for classes, allowed once per class. Its only data is a WideFormat string,
 * which is how it implements IPowerShellDisplayable.
 */
namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    using System;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class CustomObjectAttribute : Attribute, IPowerShellDisplayable
    {
        /// <summary>
        /// Starts as an empty string rather than null, so WideFormat returns a string even when it
        /// was never set.
        /// </summary>
        private string wideFormat = string.Empty;
        public string WideFormat
        {
            get
            {
                return this.wideFormat;
            }
            set
            {
                this.wideFormat = value;
            }
        }
    }
}
