/*
 * Identifies a tenant by a tenant id, a virtual site id, or both, and TenantProperties records
 * which of them are meant to be set. The typed constructors store the value and OR in its flag.
 * IsValid then checks that each flagged value is present, and ToString prints only the flagged
 * values.
 */
using System;
using Obrotro.Fma.Sdk.Identity.Interface;
using Newtonsoft.Json;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public class TenantContext
    {
        public TenantContext()
        {
        }

        public TenantContext(Guid virtualSiteId)
        {
            this.VirtualSiteId = virtualSiteId;
            TenantProperties |= TenantProperties.VirtualSiteId;
        }

        public TenantContext(string tenantId)
        {
            this.TenantId = tenantId;
            TenantProperties |= TenantProperties.TenantId;
        }

        /// <summary>
        /// Bit-or'ed value of 'TenantProperties' with all the properties that need to be retrieved on the object
        /// </summary>
        public TenantProperties TenantProperties { get; set; }

        public string TenantId { get; set; }

        public Guid? VirtualSiteId { get; set; }

        /// <summary>
        /// Only a flag set without its value fails the check; a value set without its flag passes.
        /// The All check fails when either value is missing.
        /// </summary>
        public bool IsValid()
        {
            if(this.ContainsProperty(TenantProperties.TenantId) && string.IsNullOrEmpty(this.TenantId))
            {
                return false;
            }

            if(this.ContainsProperty(TenantProperties.VirtualSiteId) && !this.VirtualSiteId.HasValue)
            {
                return false;
            }

            if(this.ContainsProperty(TenantProperties.All) && (string.IsNullOrEmpty(this.TenantId) || !this.VirtualSiteId.HasValue))
            {
                return false;
            }

            return true;
        }

        public bool ContainsProperty(TenantProperties property)
        {
            // Returns true only when every bit of the argument is set, so a combined flag such as
            // All needs all of its bits.
            return (TenantProperties & property) == property;
        }

        public override string ToString()
        {
            var properties = new System.Text.StringBuilder();

            if (this.ContainsProperty(TenantProperties.TenantId))
            {
                properties.Append("TenantId=" + TenantId + ",");
            }

            if (this.ContainsProperty(TenantProperties.VirtualSiteId))
            {
                properties.Append("VirtualSiteId=" + VirtualSiteId + ",");
            }

            // With neither flag set the inner text is empty and the output starts with a comma:
            // TenantContext[,TenantProperties=(...)].
            return $"TenantContext[{properties.ToString().TrimEnd(',')},TenantProperties=({this.TenantProperties})]";
        }
    }
}
