using System;
using System.Globalization;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    /// <summary>
    /// Gets the components for specified catalog
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "VusComponents")]
    [OutputType(typeof(CatalogComponent))]
    public class GetVusComponentsCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Gets or sets Entity Uid.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUid")]
        public int CatalogUid { get; set; }

        /// <summary>
        /// Gets or sets Entity UUID.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUuid")]
        public string CatalogUuid
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets Entity name
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SearchByName")]
        public string CatalogName { get; set; }

        /// <summary>
        /// Each parameter set maps to the key name the service expects: "EntityUid", "EntityUUID"
        /// or "EntityName". CatalogUid is formatted with the invariant culture.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Stays null if no branch matches or the service returns nothing. It is still written
            // below.
            CatalogComponent returnValue = null;
            if (ParameterSetName.Equals("SearchByUid", StringComparison.Ordinal))
            {
                // The return value of the proxy call is discarded. Success is reported regardless
                // of what the service returned.
                this.Proxy.GetVusComponents(out returnValue, "EntityUid", CatalogUid.ToString(CultureInfo.InvariantCulture));
            }
            else if (ParameterSetName.Equals("SearchByUuid", StringComparison.Ordinal))
            {
                this.Proxy.GetVusComponents(out returnValue, "EntityUUID", CatalogUuid);
            }
            else if (ParameterSetName.Equals("SearchByName", StringComparison.Ordinal))
            {
                this.Proxy.GetVusComponents(out returnValue, "EntityName", CatalogName);
            }

            // With enumeration on, a CatalogComponent that is enumerable is written one item at a
            // time. Otherwise it is written as a single object.
            this.WriteObject(returnValue, true);
            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }
    }
}
