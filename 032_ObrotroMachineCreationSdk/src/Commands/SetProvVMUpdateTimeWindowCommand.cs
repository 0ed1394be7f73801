namespace Obrotro.MachineCreation.Sdk.Commands
{
    using System;
    using System.Globalization;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    /// The Set-ProvVMUpdateTimeWindow cmdlet. This cmdlet sets the start time and duration (in minutes) of the provisioned Virtual machine's update window.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "ProvVMUpdateTimeWindow")]
    public class SetProvVMUpdateTimeWindowCommand : RequestProvVMUpdateCommand
    {
        /// <summary>
        /// Gets or sets the UTC time that the time window starts.
        /// Must be specified in ISO 8601 format: yyyy-mm-ddThh:mm:ssZ
        /// See reference documentation for additional details.
        /// https://msdn.microsoft.com/en-us/library/az4se3k1(v=vs.110).aspx#Roundtrip
        /// </summary>
        [Parameter(Mandatory = false)]
        public string StartTimeInUTC { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the window should start immediately.
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter StartsNow { get; set; }

        /// <summary>
        /// Gets or sets the duration of the update window, in minutes.
        /// </summary>
        [Parameter(Mandatory = false)]
        public int? DurationInMinutes { get; set; }

        /// <inheritdoc/>
        protected override ReturnRecord Process()
        {
            this.TracingWriter(
                space: TracingSpace.Cmdlet,
                methodName: "Process",
                state: ProgramState.Enter,
                messageIdentifier: 0,
                formatArgs: string.Empty);

            // StartsNow and an explicit start time exclude each other; both together are rejected
            // before any parsing, and the record names both parameters for the error text.
            if (this.StartsNow && !string.IsNullOrEmpty(this.StartTimeInUTC))
            {
                var conflictingParametersResult = ReturnRecord.CreateRecord(MachineCreationStatus.ParametersInConflict);
                conflictingParametersResult.FormatItems = new[] { nameof(this.StartTimeInUTC), nameof(this.StartsNow) };
                return conflictingParametersResult;
            }

            // With neither given, the window also starts now. An explicit time is read as UTC when
            // it has no zone and converted to UTC when it has one, so "2020-01-01T10:00:00" and
            // "2020-01-01T10:00:00Z" give the same instant. An unparsable string throws here.
            DateTime validTimeInUtc = (this.StartsNow || string.IsNullOrEmpty(this.StartTimeInUTC))
                ? DateTime.UtcNow
                : DateTime.Parse(this.StartTimeInUTC, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);

            this.VerboseWriter($"Time window starts at {validTimeInUtc} UTC");

            // DurationInMinutes may be null and is passed through; the service decides the
            // default.
            return this.Proxy.SetProvVMUpdateTimeWindow(this.ProvisioningSchemeName, this.ProvisioningSchemeUid, this.VMName, validTimeInUtc, this.DurationInMinutes, this.LoggingId);
        }
    }
}
