namespace Obrotro.MachineCreation.Sdk.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Management.Automation;
    using System.ServiceModel;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    /// The test-provschemenameavailable cmdlt.
    /// </summary>
    [Cmdlet(VerbsDiagnostic.Test, ObjectType.Prov + ObjectType.SchemeName + ObjectType.Available)]
    [OutputType(typeof(NameAvailability))]
    public class TestProvSchemeNameAvailableCommand : WcfCmdletBase
    {
        #region Properties
        /// <summary>
        /// Gets or sets the proposed provisioning scheme name.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [ValidateLength(MachineCreationStringLengths.MinNameLen, MachineCreationStringLengths.MaxNameLen)]
        [ValidateCharactersEnumerated(MachineCreationStringLengths.InvalidNameEntities)]
        public string[] ProvisioningSchemeName { get; set; }

        /// <summary>
        /// A list of the names to check.
        /// </summary>
        private List<string> names;

        #endregion Properties

        #region Protected Methods

        /// <inheritdoc/>
        protected override void BeginProcessing()
        {
            // The list is created per invocation because names arrive across pipeline records; it
            // must exist before the first Process call.
            this.names = new List<string>();
            base.BeginProcessing();
        }

        /// <inheritdoc/>
        protected override ReturnRecord Process()
        {
            // Process only collects names so that the service is called once in EndProcessing for
            // the whole pipeline.
            this.names.AddRange(this.ProvisioningSchemeName);

            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        /// <inheritdoc/>
        protected override void EndProcessing()
        {
            bool[] namesAvailable = null;
            ReturnRecord returnRecord = null;

            try
            {
                // A single call tests all collected names; the result array is expected to line up
                // by index with the names sent.
                returnRecord = this.Proxy.TestProvisioningSchemeNameAvailable(out namesAvailable, this.names.ToArray());
            }
            catch (CommunicationException exception)
            {
                // Communication failures get their own return code so they are reported apart from
                // other errors; both kinds end the pipeline.
                this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(exception, ReturnCode.CommunicationException));
            }
            catch (Exception exception)
            {
                this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(exception, ReturnCode.UnknownError));
            }

            if (returnRecord.Matches(MachineCreationStatus.Success))
            {
                var namesEnumerator = this.names.GetEnumerator();
                var availableEnumerator = namesAvailable.GetEnumerator();
                // Walking both lists together stops at the shorter one, so a short result array
                // drops trailing names rather than throwing.
                while (namesEnumerator.MoveNext() && availableEnumerator.MoveNext())
                {
                    var nameAvailability = new NameAvailability { Name = namesEnumerator.Current, Available = (bool)availableEnumerator.Current };
                    this.WriteObject(nameAvailability);
                }
            }
            else
            {
                // A non-success record is turned into a terminating error, so no partial results
                // are written.
                this.ThrowTerminatingError(this.CreateErrorRecordForReturnRecord(returnRecord));
            }

            base.EndProcessing();
        }

        /// <summary>
        /// Defines the properties of a name availability (name, whether it is available) result that are
        /// returned from the cmdlet.
        /// </summary>
        public sealed class NameAvailability
        {
            /// <summary>
            /// Gets or sets the name that was tested.
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// Gets or sets a value indicating whether the name is available for creation.
            /// </summary>
            public bool Available { get; set; }
        }
        #endregion Protected Methods
    }
}
