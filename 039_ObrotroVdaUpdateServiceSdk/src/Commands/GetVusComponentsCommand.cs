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
            // Stays null if no branch matches or the service returns nothing.
            CatalogComponent returnValue = null;
            var rc = ReturnRecord.CreateRecord(ReturnCode.Success);
            if (ParameterSetName.Equals("SearchByUid", StringComparison.Ordinal))
            {
                rc = this.Proxy.GetVusComponents(out returnValue, "EntityUid", CatalogUid.ToString(CultureInfo.InvariantCulture));
            }
            else if (ParameterSetName.Equals("SearchByUuid", StringComparison.Ordinal))
            {
                rc = this.Proxy.GetVusComponents(out returnValue, "EntityUUID", CatalogUuid);
            }
            else if (ParameterSetName.Equals("SearchByName", StringComparison.Ordinal))
            {
                rc = this.Proxy.GetVusComponents(out returnValue, "EntityName", CatalogName);
            }

            // The components are written only when the call succeeds; on failure only the return
            // record is passed back. With enumeration on, a CatalogComponent that is enumerable is
            // written one item at a time. Otherwise it is written as a single object.
            if (rc.IsSuccess)
            {
                this.WriteObject(returnValue, true);
            }
            return rc;
        }
    }
}
