using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Management.Automation;
using System.ServiceModel;

using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Configuration.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// AddRegisteredServiceInstanceMetadata Command
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "ConfigRegisteredServiceInstanceMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Metadata))]
    public class AddConfigRegisteredServiceInstanceMetadataCommand : LoggingCmdletBase
    {

        #region Parameters

        /// <summary>
        /// Gets or sets the GUID of the Service being modified.
        /// </summary>
        [Parameter(Mandatory = true, Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ById")]
        [Parameter(Mandatory = true, Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ByIdMap")]
        public Guid ServiceInstanceUid { get; set; }

        /// <summary>
        /// Gets or sets one or more Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance
        /// instances for the service instances to be modified.
        /// </summary>
        [Parameter(Mandatory = true, Position = 1, ValueFromPipeline = true,
            ParameterSetName = "ByInputObject")]
        [Parameter(Mandatory = true, Position = 1, ValueFromPipeline = true,
            ParameterSetName = "ByInputObjectMap")]
        public ServiceInstance[] InputObject { get; set; }

        /// <summary>
        /// Gets or sets the name of the Metadata property, in the selected object, to be added or updated.
        /// </summary>
        [Parameter(Mandatory = true,
            ParameterSetName = "ById")]
        [Parameter(Mandatory = true,
            ParameterSetName = "ByInputObject")]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        [ValidateLength(1, 64)]
        [Alias("Property")]
        public String Name { get; set; }

        /// <summary>
        /// Gets or sets the value of the Metadata property, in the selected object, to be added or updated.
        /// </summary>
        [Parameter(Mandatory = true,
            ParameterSetName = "ById")]
        [Parameter(Mandatory = true,
            ParameterSetName = "ByInputObject")]
        [ValidateLength(1, 1000)]
        [AllowEmptyString]
        public String Value { get; set; }

        /// <summary>
        /// Gets or sets a Map of name/value from a single Metadata object to be added to, or updated,
        /// in the selected target.
        /// </summary>
        [Parameter(Mandatory = true,
            ParameterSetName = "ByIdMap",
            ValueFromPipeline = true)]
        [Parameter(Mandatory = true,
            ParameterSetName = "ByInputObjectMap",
            ValueFromPipeline = true)]
        public PSObject Map { get; set; }
        #endregion Parameters

        #region Cmdlet Overrides
        //---------------------------------------------------
        protected override ReturnRecord Process()
        {
            // This make sure that the classic single item 
            // processing stuff is handled as effectively 
            // a single item collection.
            System.Collections.Generic.List<System.Guid> ids = new System.Collections.Generic.List<System.Guid>();
            // Input objects take precedence; otherwise the single ServiceInstanceUid becomes a
            // one-element list.
            if(this.InputObject != null)
            {
                // Duplicate input objects produce duplicate ids, which are all passed to the
                // service as given.
                ids.AddRange(this.InputObject.Select(x => { return x.ServiceInstanceUid; }));
            }
            else
            {
                ids.Add(this.ServiceInstanceUid);
            }

            // There will always be a dictionary that is ready to go.
            System.Collections.Generic.Dictionary<string, string> values;
            if (this.Map != null)
            {
                // A Map that cannot become a string dictionary ends the command with a terminating
                // BadParameterValue error.
                values = PSObjectToStringDictionaryConverter.Convert(this.Map);
                if (values == null)
                {
                    this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.BadParameterValue, ErrorCategory.InvalidArgument, null));
                }
            }
            else
            {
                // In the non-map parameter sets, Name and Value form the only entry; an empty
                // Value is allowed.
                values = new System.Collections.Generic.Dictionary<string, string> { { this.Name, this.Value } };
            }

            System.Collections.Generic.Dictionary<string, string> outputValues;

            // All ids and values go in one call, so one failure affects the whole batch; the false
            // flag is passed as given.
            var returnValue = this.Proxy.SetConfigServiceInstanceMetadata(out outputValues, ids.ToArray(), null, values, false, this.LoggingId);
            if (returnValue.IsSuccess)
            {
                // Output is the set of pairs the service returns, one Metadata object each, not
                // the input values.
                outputValues.ToList().ForEach(x => 
                { 
                    WriteObject(
                        new Metadata() 
                        { 
                            Property = x.Key, 
                            Value = x.Value 
                        }); 
                });
            }

            // On failure nothing is written and the service's record is returned.
            return returnValue;

        }
        #endregion Cmdlet Overrides
    }
}
