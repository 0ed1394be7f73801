/*
 * Property marker, allowed once per property. Its only setting, GlobbingSupported, starts true,
 * unlike on SdkGetFilterableAttribute, where an unset value reads null.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class SdkNameAttribute : Attribute
    {
        private bool globbingSupported = true;

        public
            bool
            GlobbingSupported
        {
            get
            {
                return this.globbingSupported;
            }

            set
            {
                this.globbingSupported = value;
            }
        }
    }
}
