/*
 * Confirms a component selection for a catalog by calling the service proxy and writing the
 * resulting ConfirmVus object to the pipeline. The catalog is identified by a numeric uid, a uuid
 * string or a name. The chosen parameter set also decides how components are given: as
 * ComponentSelection arrays, or as XML strings for included and/or excluded components. Features
 * is optional in every set. Process maps the parameter set to one of two proxy calls, passing a
 * key string naming the identifier kind plus the identifier itself. It then returns the proxy's
 * return record.
 */
using System;
using System.Globalization;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;


namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    /// <summary>
    /// Confirms VUS selection by evaluating component dependencies
    /// Returns the final set of components which can be VDA updated, as well as the set of components which
    /// Are not applicable for the specified parameters and the set of components excluded by default settings.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Confirm, "VusSelection")]
    [OutputType(typeof(ConfirmVus))]
    public class ConfirmVusSelectionCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Gets or sets Indicates entityUid.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUid")]
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUidXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUidXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUidXmlIncludeExclude")]
        public int CatalogUid { get; set; }

        /// <summary>
        /// Gets or sets Indicates entityUUID.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUuid")]
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUuidXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUuidXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUuidXmlIncludeExclude")]
        public string CatalogUuid { get; set; }

        /// <summary>
        /// Gets or sets Indicates entityName
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SearchByName")]
        [Parameter(Mandatory = true, ParameterSetName = "SearchByNameXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "SearchByNameXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "SearchByNameXmlIncludeExclude")]
        public string CatalogName { get; set; }

        /// <summary>
        /// Gets or sets the user's selected components
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "SearchByUid")]
        [Parameter(Mandatory = false, ParameterSetName = "SearchByUuid")]
        [Parameter(Mandatory = false, ParameterSetName = "SearchByName")]
        public ComponentSelection[] SelectedComponents { get; set; } = Array.Empty<ComponentSelection>();

        /// <summary>
        /// Gets or sets the specified selected components serialized to xml
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUidXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUuidXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "SearchByNameXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUidXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUuidXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "SearchByNameXmlIncludeExclude")]
        public string SelectedComponentsXml { get; set; }

        /// <summary>
        /// Gets or sets the user's excluded components
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "SearchByUid")]
        [Parameter(Mandatory = false, ParameterSetName = "SearchByUuid")]
        [Parameter(Mandatory = false, ParameterSetName = "SearchByName")]
        public ComponentSelection[] ExcludedComponents { get; set; } = Array.Empty<ComponentSelection>();

        /// <summary>
        /// Gets or sets the specified excluded components serialized to xml
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUidXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUuidXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "SearchByNameXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUidXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUuidXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "SearchByNameXmlIncludeExclude")]
        public string ExcludedComponentsXml { get; set; }

        /// <summary>
        /// Gets or sets the user's requested features
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "SearchByUid")]
        [Parameter(Mandatory = false, ParameterSetName = "SearchByUuid")]
        [Parameter(Mandatory = false, ParameterSetName = "SearchByName")]
        [Parameter(Mandatory = false, ParameterSetName = "SearchByUidXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "SearchByUuidXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "SearchByNameXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "SearchByUidXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "SearchByUuidXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "SearchByNameXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "SearchByUidXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "SearchByUuidXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "SearchByNameXmlIncludeExclude")]
        public string[] Features { get; set; } = Array.Empty<string>();

        /// <summary>
        /// The twelve parameter sets collapse into six calls. The three array sets use
        /// ConfirmVusSelection, and the nine XML sets use ConfirmVusSelectionXml, grouped by
        /// identifier kind.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Every declared parameter set is matched by one branch below, so this default is
            // returned only for a set name none of the branches recognises.
            var returnValue = ReturnRecord.CreateRecord(ReturnCode.RESOURCE_NOT_FOUND);
            // Stays null if no branch runs or the proxy leaves it null.
            ConfirmVus confirmVus = null;

            // Ordinal comparison means the set name must match exactly, including case.
            if (ParameterSetName.Equals("SearchByUid", StringComparison.Ordinal))
            {
                // The uid is formatted with the invariant culture so the identifier text does not
                // depend on the current culture; uid 42 is sent as "42". Omitted
                // SelectedComponents, ExcludedComponents and Features arrive as empty arrays from
                // their property defaults, not null.
                returnValue = this.Proxy.ConfirmVusSelection(out confirmVus, "EntityUid", CatalogUid.ToString(CultureInfo.InvariantCulture), SelectedComponents, ExcludedComponents, Features);
            }
            else if (ParameterSetName.Equals("SearchByUuid", StringComparison.Ordinal))
            {
                // The uuid string is passed through unchanged under the "EntityUUID" key. The
                // component arrays and Features follow the same empty-array defaults as the uid
                // branch.
                returnValue = this.Proxy.ConfirmVusSelection(out confirmVus, "EntityUUID", CatalogUuid, SelectedComponents, ExcludedComponents, Features);
            }
            else if (ParameterSetName.Equals("SearchByName", StringComparison.Ordinal))
            {
                // The catalog name is passed as given under the "EntityName" key. No trimming or
                // case change is applied here.
                returnValue = this.Proxy.ConfirmVusSelection(out confirmVus, "EntityName", CatalogName, SelectedComponents, ExcludedComponents, Features);
            }
            else if (ParameterSetName.Equals("SearchByUidXmlInclude", StringComparison.Ordinal) || ParameterSetName.Equals("SearchByUidXmlExclude", StringComparison.Ordinal) || ParameterSetName.Equals("SearchByUidXmlIncludeExclude", StringComparison.Ordinal))
            {
                // The XML properties have no defaults. In an XmlInclude set only
                // SelectedComponentsXml is bound, so ExcludedComponentsXml is null, and in an
                // XmlExclude set the reverse holds. Only the IncludeExclude sets supply both
                // strings.
                returnValue = this.Proxy.ConfirmVusSelectionXml(out confirmVus, "EntityUid", CatalogUid.ToString(CultureInfo.InvariantCulture), SelectedComponentsXml, ExcludedComponentsXml, Features);
            }
            else if (ParameterSetName.Equals("SearchByUuidXmlInclude", StringComparison.Ordinal) || ParameterSetName.Equals("SearchByUuidXmlExclude", StringComparison.Ordinal) || ParameterSetName.Equals("SearchByUuidXmlIncludeExclude", StringComparison.Ordinal))
            {
                // Same XML handling as the uid branch, keyed by the uuid string. One of the two
                // XML strings may be null depending on the matched set.
                returnValue = this.Proxy.ConfirmVusSelectionXml(out confirmVus, "EntityUUID", CatalogUuid, SelectedComponentsXml, ExcludedComponentsXml, Features);
            }
            else if (ParameterSetName.Equals("SearchByNameXmlInclude", StringComparison.Ordinal) || ParameterSetName.Equals("SearchByNameXmlExclude", StringComparison.Ordinal) || ParameterSetName.Equals("SearchByNameXmlIncludeExclude", StringComparison.Ordinal))
            {
                // Same XML handling again, keyed by the catalog name.
                returnValue = this.Proxy.ConfirmVusSelectionXml(out confirmVus, "EntityName", CatalogName, SelectedComponentsXml, ExcludedComponentsXml, Features);
            }

            // The result is written as a single object, without enumeration, whatever the return
            // code. A failed call can therefore write null.
            WriteObject(confirmVus);
            // The proxy's record is passed back unchanged. The RESOURCE_NOT_FOUND default survives
            // only when no branch matched.
            return returnValue;
        }
    }
}
