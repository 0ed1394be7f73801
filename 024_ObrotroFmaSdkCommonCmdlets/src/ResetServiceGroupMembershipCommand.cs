/*
 * Cmdlet base that replaces service group membership, using service instances gathered from the
 * whole pipeline. Process only buffers each bound ConfigServiceInstance batch, which
 * PSObjectToServiceInstanceConverter may have built from PSObjects. EndProcessing then makes one
 * proxy call with everything collected and turns any failure into a terminating error.
 */
namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System;
    using System.Collections.Generic;
    using System.Management.Automation;
    using System.ServiceModel;

    using Obrotro.Fma.Sdk.Utilities.Logging;

    /// <summary>
    /// Resets the membership of our services to the service group specified.
    /// </summary>
    public abstract class ResetServiceGroupMembershipCommand : LoggingCommonCmdletBase
    {
        /// <summary>
        /// Accumulates instances across every Process call. It is read only once, in EndProcessing.
        /// </summary>
        private readonly List<ServiceInstance> providedConfigServiceInstances = new List<ServiceInstance>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ResetServiceGroupMembershipCommand" /> class.
        /// </summary>
        /// <param name="constants">The constants.</param>
        protected ResetServiceGroupMembershipCommand(IConstants constants)
            : base(constants)
        {
        }

        /// <summary>
        /// Gets or sets the service configuration in a service group
        /// </summary>
        [Parameter(Mandatory = true, Position = 1, ValueFromPipeline = true)]
        [PSObjectToServiceInstanceConverter]
        public ServiceInstance[] ConfigServiceInstance { get; set; }

        /// <inheritdoc />
        protected override ReturnRecord Process()
        {
            if (this.ConfigServiceInstance != null)
            {
                // Each piped record binds one item or batch, and appending here means three piped
                // instances reach the proxy as one three-element array.
                this.providedConfigServiceInstances.AddRange(this.ConfigServiceInstance);
            }

            // Reports success for each record, because nothing has been sent to the service yet.
            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        /// <inheritdoc />
        protected override void EndProcessing()
        {
            try
            {
                var result = this.Proxy.ResetServiceGroupMembership(this.providedConfigServiceInstances.ToArray(), this.LoggingId);
                if (!result.IsSuccess)
                {
                    // A failed ReturnRecord becomes a terminating error, so base.EndProcessing is
                    // skipped.
                    this.ThrowTerminatingError(this.CreateErrorRecordForReturnRecord(result));
                }
            }
            catch (CommunicationException e)
            {
                // A CommunicationException maps to CommunicationError, and any other exception
                // maps to ExceptionThrown.
                this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(e, ReturnCode.CommunicationError, ErrorCategory.NotSpecified, null));
            }
            catch (Exception e)
            {
                this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(e, ReturnCode.ExceptionThrown, ErrorCategory.NotSpecified, null));
            }

            base.EndProcessing();
        }
    }
}
