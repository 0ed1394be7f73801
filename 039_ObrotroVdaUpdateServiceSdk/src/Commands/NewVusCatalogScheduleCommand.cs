/*
 * Creates an upgrade schedule for one catalog from PowerShell and writes the resulting
 * CatalogUpgrade object to the pipeline. The parameter attributes define 24 parameter sets, built
 * from three ways to name the catalog (integer uid, uuid string or name), two ways to time the
 * upgrade (an explicit UTC start or an immediate start) and four ways to give component choices
 * (typed arrays, or XML text for includes, excludes or both). PowerShell binds the arguments and
 * settles on exactly one set before Process runs. Process then maps that set name to one of two
 * Proxy calls, passing a key that says how to read the catalog identifier, the identifier as text,
 * a start time and the shared options. The CatalogUpgrade that comes back through the out argument
 * is written out, and the proxy's ReturnRecord is returned.
 */
using System;
using System.Globalization;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    /// <summary>
    /// Exposed to PowerShell as New-VusCatalogSchedule. OutputType names CatalogUpgrade, which
    /// matches the object Process writes; that object is null if the set name matches no branch.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "VusCatalogSchedule")]
    [OutputType(typeof(CatalogUpgrade))]
    public class NewVusCatalogScheduleCommand : LoggingCmdletBase
    {
        #region Cmdlet Parameters
        /// <summary>
        /// Mandatory in the eight Uid sets and absent from all others, so supplying it steers
        /// binding into a Uid set and rules out CatalogUuid and CatalogName. Process turns it into
        /// text with the invariant culture, so 42 always reaches the proxy as "42" and a negative
        /// sign does not depend on the session culture.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidFuture")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidNow")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidFutureXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidFutureXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidNowXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidNowXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidFutureXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidNowXmlIncludeExclude")]
        public int CatalogUid { get; set; }

        /// <summary>
        /// Mandatory in the eight Uuid sets only, so it cannot be combined with CatalogUid or
        /// CatalogName. Process passes the string as it is, with no parsing or format check,
        /// alongside the key "EntityUUID".
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidFuture")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidNow")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidFutureXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidFutureXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidNowXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidNowXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidFutureXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidNowXmlIncludeExclude")]
        public string CatalogUuid { get; set; }

        /// <summary>
        /// Mandatory in the eight Name sets only; the attributes are listed in a different order
        /// from the other identifiers, but the set membership follows the same pattern. Process
        /// passes the name as it is, with the key "EntityName".
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameFuture")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameNow")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameFutureXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameFutureXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameNowXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameNowXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameFutureXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameNowXmlIncludeExclude")]
        public string CatalogName { get; set; }

        /// <summary>
        /// Mandatory in the twelve Future sets and missing from every Now set, so it cannot be
        /// combined with UpgradeNow; giving both leaves no matching set and binding fails. The
        /// bound value goes to the proxy unchanged, with no conversion to UTC and no check of its
        /// DateTimeKind.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidFuture")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidFuture")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameFuture")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidFutureXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidFutureXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidFutureXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidFutureXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameFutureXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameFutureXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidFutureXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidFutureXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameFutureXmlIncludeExclude")]
        public DateTime ScheduledTimeInUtc { get; set; }

        /// <summary>
        /// A mandatory switch in the twelve Now sets, so passing -UpgradeNow is what selects a Now
        /// set. In those sets ScheduledTimeInUtc is not bound, and Process computes the start time
        /// itself.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidNow")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidNow")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameNow")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidNowXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidNowXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidNowXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidNowXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameNowXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameNowXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidNowXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidNowXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameNowXmlIncludeExclude")]
        public SwitchParameter UpgradeNow { get; set; }

        /// <summary>
        /// Mandatory in the XmlInclude and XmlIncludeExclude sets (twelve in all). In the
        /// XmlExclude sets it is not bound, stays null, and that null is what
        /// NewVusCatalogScheduleXml receives. None of its sets allow the typed
        /// IncludeAdditionalComponents or ExcludeComponents arrays, so the XML and array forms can
        /// never be mixed in one call.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidFutureXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidFutureXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameFutureXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidNowXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidNowXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameNowXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidFutureXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidFutureXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameFutureXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidNowXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidNowXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameNowXmlIncludeExclude")]
        public string IncludeAdditionalComponentsXml { get; set; }

        /// <summary>
        /// Mirror of IncludeAdditionalComponentsXml. It is mandatory in the XmlExclude and
        /// XmlIncludeExclude sets, and in the XmlInclude sets it stays null when passed to
        /// NewVusCatalogScheduleXml.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidFutureXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidFutureXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameFutureXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidNowXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidNowXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameNowXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidFutureXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidFutureXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameFutureXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidNowXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidNowXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameNowXmlIncludeExclude")]
        public string ExcludeComponentsXml { get; set; }

        /// <summary>
        /// Mandatory in all 24 sets. ValidateRange rejects any value below 1 or above
        /// Constants.MaxScheduleDurationInHours during binding, before Process runs; for example, 0
        /// fails binding. Because every set requires it, the Int32.MinValue initializer is always
        /// replaced by a bound value before Process reads it.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidFuture")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidFuture")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameFuture")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidNow")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidNow")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameNow")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidFutureXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidFutureXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidFutureXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidFutureXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameFutureXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameFutureXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidNowXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidNowXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidNowXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidNowXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameNowXmlInclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameNowXmlExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidFutureXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidFutureXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameFutureXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidNowXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidNowXmlIncludeExclude")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameNowXmlIncludeExclude")]
        [ValidateRange(1, Constants.MaxScheduleDurationInHours)]
        public int DurationInHours { get; set; } = Int32.MinValue;

        /// <summary>
        /// Optional, and only in the six sets without XML, so using it rules out every Xml set. Its
        /// empty-array default means an omitted parameter reaches NewVusCatalogSchedule as an empty
        /// array rather than null.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNow")]
        public ComponentSelection[] IncludeAdditionalComponents { get; set; } = Array.Empty<ComponentSelection>();

        /// <summary>
        /// Mirror of IncludeAdditionalComponents. It belongs only to the six non-XML sets and
        /// defaults to an empty array, so NewVusCatalogSchedule gets an empty array when the
        /// parameter is omitted.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNow")]
        public ComponentSelection[] ExcludeComponents { get; set; } = Array.Empty<ComponentSelection>();

        /// <summary>
        /// Optional in all 24 sets and passed unchanged to both proxy methods. The empty-array
        /// default means the proxy gets an empty array, not null, when no features are named.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFutureXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFutureXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFutureXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFutureXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFutureXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFutureXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNowXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNowXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNowXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNowXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNowXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNowXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFutureXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFutureXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFutureXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNowXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNowXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNowXmlIncludeExclude")]
        public string[] Features { get; set; } = Array.Empty<string>();

        /// <summary>
        /// Optional in every set, with no range validation here; when omitted it is 0. Process
        /// forwards the number as it is, so the proxy decides what 0 or a negative value means.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFutureXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFutureXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFutureXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFutureXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFutureXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFutureXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNowXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNowXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNowXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNowXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNowXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNowXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFutureXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFutureXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFutureXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNowXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNowXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNowXmlIncludeExclude")]
        public int ConcurrencyLevel { get; set; }

        /// <summary>
        /// Optional in every set, unvalidated, and 0 when omitted. In every proxy call it is passed
        /// before ConcurrencyLevel, which is the reverse of the declaration order here, so keep
        /// that argument order when editing the calls.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFutureXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFutureXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFutureXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFutureXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFutureXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFutureXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNowXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNowXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNowXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNowXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNowXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNowXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFutureXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFutureXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFutureXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNowXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNowXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNowXmlIncludeExclude")]
        public int FailureThreshold { get; set; }

        /// <summary>
        /// Optional in every set and null when omitted. The string is forwarded without any URI
        /// parsing or format check.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFutureXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFutureXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFutureXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFutureXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFutureXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFutureXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNowXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNowXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNowXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNowXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNowXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNowXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFutureXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFutureXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFutureXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNowXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNowXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNowXmlIncludeExclude")]
        public string VdaWorkstationPackageUri { get; set; }

        /// <summary>
        /// Same binding and handling as VdaWorkstationPackageUri. It is the last argument in every
        /// proxy call.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFutureXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFutureXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFutureXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFutureXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFutureXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFutureXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNowXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNowXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNowXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNowXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNowXmlInclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNowXmlExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFutureXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFutureXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFutureXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNowXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNowXmlIncludeExclude")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNowXmlIncludeExclude")]
        public string VdaServerPackageUri { get; set; }
        #endregion Cmdlet Parameters

        /// <summary>
        /// Runs the schedule request for whichever set PowerShell bound. It computes an immediate
        /// start time, then walks an if/else chain on ParameterSetName, writes the out result and
        /// returns the proxy's record. Each of the 24 set names has a branch: the six non-XML sets
        /// each get their own branch calling NewVusCatalogSchedule, and the eighteen Xml sets are
        /// grouped three to a branch calling NewVusCatalogScheduleXml. At most one proxy call is
        /// made per invocation.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Starts as ProtocolError so that a set name matching none of the branches returns an
            // error code instead of an empty success. Every branch overwrites it with the record
            // the proxy returns.
            var returnRec = ReturnRecord.CreateRecord(ReturnCode.ProtocolError);
            // Stays null until a proxy call assigns it through its out argument. On the
            // fall-through path it remains null, and null is what gets written.
            CatalogUpgrade resultItem = null;

            // default(DateTime) is DateTime.MinValue. Only the Now branches read this variable,
            // and the Future branches pass ScheduledTimeInUtc instead.
            var now = default(DateTime);
            // IsPresent is true when the switch was given on the command line. That is always the
            // case in a Now set, because the switch is mandatory there.
            if (UpgradeNow.IsPresent)
            {
                // Sets the start one minute past the current UTC time; for example, a call at
                // 09:59:30Z produces 10:00:30Z. DateTime.UtcNow has Kind Utc, and AddMinutes keeps
                // that Kind.
                now = DateTime.UtcNow.AddMinutes(1);
            }

#pragma warning disable CA1310 // Specify StringComparison for correctness
            if (ParameterSetName.Equals("NewByUidFuture"))
            {
                // The Uid path with an explicit start: the key "EntityUid", the uid as invariant
                // text, the user-given UTC time and the typed component arrays.
                returnRec = Proxy.NewVusCatalogSchedule(
                                 out resultItem,
                                 "EntityUid",
                                 CatalogUid.ToString(CultureInfo.InvariantCulture),
                                 ScheduledTimeInUtc,
                                 DurationInHours,
                                 IncludeAdditionalComponents,
                                 ExcludeComponents,
                                 Features,
                                 FailureThreshold,
                                 ConcurrencyLevel,
                                 VdaWorkstationPackageUri,
                                 VdaServerPackageUri);
            }
            else if (ParameterSetName.Equals("NewByUuidFuture"))
            {
                // The key "EntityUUID" capitalizes differently from "EntityUid". The keys are
                // passed as literal strings, so keep their exact spelling and case when copying a
                // branch.
                returnRec = Proxy.NewVusCatalogSchedule(
                                 out resultItem,
                                 "EntityUUID",
                                 CatalogUuid,
                                 ScheduledTimeInUtc,
                                 DurationInHours,
                                 IncludeAdditionalComponents,
                                 ExcludeComponents,
                                 Features,
                                 FailureThreshold,
                                 ConcurrencyLevel,
                                 VdaWorkstationPackageUri,
                                 VdaServerPackageUri);
            }
            else if (ParameterSetName.Equals("NewByNameFuture"))
            {
                // The name path with an explicit start; the name goes out exactly as the user
                // typed it.
                returnRec = Proxy.NewVusCatalogSchedule(
                                 out resultItem,
                                 "EntityName",
                                 CatalogName,
                                 ScheduledTimeInUtc,
                                 DurationInHours,
                                 IncludeAdditionalComponents,
                                 ExcludeComponents,
                                 Features,
                                 FailureThreshold,
                                 ConcurrencyLevel,
                                 VdaWorkstationPackageUri,
                                 VdaServerPackageUri);
            }
            else if (ParameterSetName.Equals("NewByUidNow"))
            {
                // The Now branches pass the computed now in place of ScheduledTimeInUtc, which is
                // not bound in these sets. The other arguments match the Future Uid branch.
                returnRec = Proxy.NewVusCatalogSchedule(
                                 out resultItem,
                                 "EntityUid",
                                 CatalogUid.ToString(CultureInfo.InvariantCulture),
                                 now,
                                 DurationInHours,
                                 IncludeAdditionalComponents,
                                 ExcludeComponents,
                                 Features,
                                 FailureThreshold,
                                 ConcurrencyLevel,
                                 VdaWorkstationPackageUri,
                                 VdaServerPackageUri);
            }
            else if (ParameterSetName.Equals("NewByUuidNow"))
            {
                // Same as the Future Uuid branch, except that the start time is the computed now.
                returnRec = Proxy.NewVusCatalogSchedule(
                                 out resultItem,
                                 "EntityUUID",
                                 CatalogUuid,
                                 now,
                                 DurationInHours,
                                 IncludeAdditionalComponents,
                                 ExcludeComponents,
                                 Features,
                                 FailureThreshold,
                                 ConcurrencyLevel,
                                 VdaWorkstationPackageUri,
                                 VdaServerPackageUri);
            }
            else if (ParameterSetName.Equals("NewByNameNow"))
            {
                // Same as the Future Name branch, except that the start time is the computed now.
                returnRec = Proxy.NewVusCatalogSchedule(
                                 out resultItem,
                                 "EntityName",
                                 CatalogName,
                                 now,
                                 DurationInHours,
                                 IncludeAdditionalComponents,
                                 ExcludeComponents,
                                 Features,
                                 FailureThreshold,
                                 ConcurrencyLevel,
                                 VdaWorkstationPackageUri,
                                 VdaServerPackageUri);
            }
            else if (ParameterSetName.Equals("NewByUidFutureXmlInclude") || ParameterSetName.Equals("NewByUidFutureXmlExclude") ||
                     ParameterSetName.Equals("NewByUidFutureXmlIncludeExclude"))
            {
                // Three set names share this branch because they differ only in which XML strings
                // are bound. The unbound one arrives as null, so NewVusCatalogScheduleXml receives
                // one or both XML strings and no arrays, since the array parameters are not part
                // of these sets.
                returnRec = Proxy.NewVusCatalogScheduleXml(
                                 out resultItem,
                                 "EntityUid",
                                 CatalogUid.ToString(CultureInfo.InvariantCulture),
                                 ScheduledTimeInUtc,
                                 DurationInHours,
                                 IncludeAdditionalComponentsXml,
                                 ExcludeComponentsXml,
                                 Features,
                                 FailureThreshold,
                                 ConcurrencyLevel,
                                 VdaWorkstationPackageUri,
                                 VdaServerPackageUri);
            }
            else if (ParameterSetName.Equals("NewByUuidFutureXmlInclude") || ParameterSetName.Equals("NewByUuidFutureXmlExclude") ||
                     ParameterSetName.Equals("NewByUuidFutureXmlIncludeExclude"))
            {
                // The Uuid variant of the XML path with an explicit start; otherwise the same
                // arguments as the Uid XML branch above.
                returnRec = Proxy.NewVusCatalogScheduleXml(
                                 out resultItem,
                                 "EntityUUID",
                                 CatalogUuid,
                                 ScheduledTimeInUtc,
                                 DurationInHours,
                                 IncludeAdditionalComponentsXml,
                                 ExcludeComponentsXml,
                                 Features,
                                 FailureThreshold,
                                 ConcurrencyLevel,
                                 VdaWorkstationPackageUri,
                                 VdaServerPackageUri);
            }
            else if (ParameterSetName.Equals("NewByNameFutureXmlInclude") || ParameterSetName.Equals("NewByNameFutureXmlExclude") ||
                     ParameterSetName.Equals("NewByNameFutureXmlIncludeExclude"))
            {
                // The Name variant of the XML path with an explicit start, keyed by "EntityName".
                returnRec = Proxy.NewVusCatalogScheduleXml(
                                 out resultItem,
                                 "EntityName",
                                 CatalogName,
                                 ScheduledTimeInUtc,
                                 DurationInHours,
                                 IncludeAdditionalComponentsXml,
                                 ExcludeComponentsXml,
                                 Features,
                                 FailureThreshold,
                                 ConcurrencyLevel,
                                 VdaWorkstationPackageUri,
                                 VdaServerPackageUri);
            }
            else if (ParameterSetName.Equals("NewByUidNowXmlInclude") || ParameterSetName.Equals("NewByUidNowXmlExclude") ||
                     ParameterSetName.Equals("NewByUidNowXmlIncludeExclude"))
            {
                // The XML path with an immediate start: now replaces ScheduledTimeInUtc, and the
                // component choices come from the XML strings.
                returnRec = Proxy.NewVusCatalogScheduleXml(
                                 out resultItem,
                                 "EntityUid",
                                 CatalogUid.ToString(CultureInfo.InvariantCulture),
                                 now,
                                 DurationInHours,
                                 IncludeAdditionalComponentsXml,
                                 ExcludeComponentsXml,
                                 Features,
                                 FailureThreshold,
                                 ConcurrencyLevel,
                                 VdaWorkstationPackageUri,
                                 VdaServerPackageUri);
            }
            else if (ParameterSetName.Equals("NewByUuidNowXmlInclude") || ParameterSetName.Equals("NewByUuidNowXmlExclude") ||
                     ParameterSetName.Equals("NewByUuidNowXmlIncludeExclude"))
            {
                // The Uuid variant of the immediate-start XML path.
                returnRec = Proxy.NewVusCatalogScheduleXml(
                                 out resultItem,
                                 "EntityUUID",
                                 CatalogUuid,
                                 now,
                                 DurationInHours,
                                 IncludeAdditionalComponentsXml,
                                 ExcludeComponentsXml,
                                 Features,
                                 FailureThreshold,
                                 ConcurrencyLevel,
                                 VdaWorkstationPackageUri,
                                 VdaServerPackageUri);
            }
            else if (ParameterSetName.Equals("NewByNameNowXmlInclude") || ParameterSetName.Equals("NewByNameNowXmlExclude") ||
                     ParameterSetName.Equals("NewByNameNowXmlIncludeExclude"))
            {
                // The Name variant of the immediate-start XML path. It is the last branch; a set
                // name matched by none of these leaves the initial ProtocolError record in place.
                returnRec = Proxy.NewVusCatalogScheduleXml(
                                 out resultItem,
                                 "EntityName",
                                 CatalogName,
                                 now,
                                 DurationInHours,
                                 IncludeAdditionalComponentsXml,
                                 ExcludeComponentsXml,
                                 Features,
                                 FailureThreshold,
                                 ConcurrencyLevel,
                                 VdaWorkstationPackageUri,
                                 VdaServerPackageUri);
            }
#pragma warning restore CA1310 // Specify StringComparison for correctness

            // write output
            WriteObject(resultItem);
            // resultItem has already been passed to WriteObject whether or not the proxy call
            // succeeded, so the output object and the status are reported separately. This
            // ReturnRecord goes back to the caller of Process.
            return returnRec;
        }
    }
}
