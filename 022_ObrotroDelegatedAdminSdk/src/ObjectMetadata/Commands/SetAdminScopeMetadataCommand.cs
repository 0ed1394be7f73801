/*
 * Sets metadata on one or more delegated-admin scopes in a single proxy call. A scope can be
 * picked by id, by name or by piped Scope objects. The metadata is either one Name/Value pair or a
 * Map converted to a string dictionary. Process gathers the scope ids and the dictionary, then
 * passes both and ScopeName to Proxy.SetAdminScopeMetadata and returns its record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.DelegatedAdmin.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// There are six parameter sets. ById, ByName and ByInputObject require Name (1 to 64
    /// characters) and Value. The three matching "Map" sets require Map instead. ById is the
    /// default set.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "AdminScopeMetadata",DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetAdminScopeMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Scope Id
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById",
            Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap",
            Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid ScopeId { get; set; }

        /// <summary>
        /// Scope Name
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByName",
            Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByNameMap",
               Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public string ScopeName { get; set; }

        /// <summary>
        /// Scope
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject",
            Position = 1, ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap",
              Position = 1, ValueFromPipeline = true)]
        public Scope[] InputObject { get; set; }

        /// <summary>
        /// Key
        /// </summary>
        [Parameter(Mandatory = true,
            ParameterSetName = "ById")]
        [Parameter(Mandatory = true,
            ParameterSetName = "ByName")]
        [Parameter(Mandatory = true,
            ParameterSetName = "ByInputObject")]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        [ValidateLength(1, 64)]
        public string Name { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        [Parameter(Mandatory = true,
            ParameterSetName = "ById")]
        [Parameter(Mandatory = true,
            ParameterSetName = "ByName")]
        [Parameter(Mandatory = true,
            ParameterSetName = "ByInputObject")]
        [AllowEmptyString]
        [ValidateLength(1, 1000)]
        public string Value { get; set; }

        /// <summary>
        /// Map
        /// </summary>
        [Parameter(Mandatory = true,
            ParameterSetName = "ByIdMap",
            ValueFromPipeline = true)]
        [Parameter(Mandatory = true,
            ParameterSetName = "ByNameMap",
            ValueFromPipeline = true)]
        [Parameter(Mandatory = true,
            ParameterSetName = "ByInputObjectMap",
            ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        #region Overrides
        /// <summary>
        /// The process block.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // InputObject takes precedence over ScopeId. In the name sets this list stays empty,
            // and the scope is identified only by ScopeName, which is passed separately.
            var objectIds = new List<Guid>();
            if (InputObject != null)
            {
                // Each piped scope contributes its Id; duplicates are kept as given.
                objectIds.AddRange(InputObject.Select(x => x.Id));
            }
            else if (ScopeId != Guid.Empty)
            {
                // An unbound ScopeId keeps its default Guid.Empty, so nothing is added in the name
                // sets.
                objectIds.Add(ScopeId);
            }

            // Convert PSObject to dictionary
            Dictionary<string, string> values = null;
            // A null Map means one of the pair sets is active, where Name and Value are both
            // mandatory.
            if (Map == null)
            {
                // Builds a one-entry dictionary; for example, Name "owner" and Value "ops" give {
                // owner: ops }.
                values = new Dictionary<string, string> { { Name, Value } };
            }
            else
            {
                values = PSObjectToStringDictionaryConverter.Convert(Map);
                // A null result means Map could not be read as a string dictionary.
                if (values == null)
                {
                    // ThrowTerminatingError throws, so the proxy call below never runs with null
                    // values.
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(
                            new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."),
                            ReturnCode.InvalidParameter,
                            ErrorCategory.InvalidArgument,
                            null));
                }
            }

            // The out dictionary from the proxy is discarded; this cmdlet writes nothing to the
            // pipeline itself.
            Dictionary<string, string> notUsedJustPassNull;
            var result = Proxy.SetAdminScopeMetadata(
                out notUsedJustPassNull,
                objectIds.ToArray(),
                ScopeName,
                values,
                true,
                LoggingId);
            // The proxy's record is returned unchanged for the base class to handle.
            return result;
        }
        #endregion
    }
}
