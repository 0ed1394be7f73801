/*
 * Sends a batch of services with one zone in a single SetConfigService request. Each Process call
 * turns the bound Service objects, uids or machine names into references and appends them to a
 * shared list. EndProcessing, which PowerShell runs once after all input, sends that list with the
 * zone reference and logging id, and turns a failed record into a terminating error.
 */
namespace Obrotro.Configuration.Sdk.Management.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Management.Automation;
    using System.ServiceModel;

    using Obrotro.Configuration.Sdk.Utilities;
    using Obrotro.Fma.Sdk.CommonCmdlets;

    [Cmdlet(VerbsCommon.Set, "ConfigService")]
    public class SetConfigServiceCommand : LoggingCmdletBase
    {
        /// <summary>
        /// This list grows across Process calls, so services piped as many records go out together
        /// in one request instead of one request per record.
        /// </summary>
        readonly List<SdkObjectReference> servicesFromPipeline = new List<SdkObjectReference>();

        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true, Position = 1, ValueFromPipeline = true)]
        [ServiceAdapter]
        public Service[] InputObject { get; set; }

        [Parameter(ParameterSetName = "ById", Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true)]
        public Int32[] Uid { get; set; }

        [Parameter(ParameterSetName = "ByName", Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true)]
        public String[] MachineName { get; set; }

        [Parameter(Mandatory = true, Position = 2)]
        public Zone Zone { get; set; }

        protected override ReturnRecord Process()
        {
            // Each parameter set binds only one of the three arrays. Uids and machine names become
            // bare Service objects with just that field assigned, so uids 4 and 9 give two
            // Services carrying Uid 4 and Uid 9.
            var uidCol = new List<Service>();
            if (InputObject != null)
            {
                uidCol.AddRange(InputObject);
            }
            else if (Uid != null)
            {
                uidCol.AddRange(Uid.Select(i => new Service { Uid = i }));
            }
            else if (MachineName != null)
            {
                uidCol.AddRange(MachineName.Select(i => new Service { MachineName = i }));
            }

            // Nothing is sent here; the Success returned below only means this record's input was
            // collected.
            servicesFromPipeline.AddRange(uidCol.Select(s => s.GenerateSdkObjectReference()));

            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        protected override void EndProcessing()
        {
            try
            {
                var zoneIdent = ((IReferenceableSdkObject)this.Zone).GenerateSdkObjectReference();
                ReturnRecord returnRecord = Proxy.SetConfigService(servicesFromPipeline.ToArray(), zoneIdent, LoggingId);
                if (!returnRecord.IsSuccess)
                {
                    // With format items a and b, the message names a, and Data gets keys
                    // Unresolved:a and Unresolved:b, one per item.
                    if (returnRecord.Matches(ConfigurationStatus.ServiceNotFound) && returnRecord.FormatItems != null)
                    {
                        var ex = new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Failed to resolve service '{0}'", returnRecord.FormatItems[0]));
                        foreach (string dataID in returnRecord.FormatItems)
                        {
                            ex.Data.Add("Unresolved:" + dataID, string.Format(CultureInfo.InvariantCulture, "Could not resolve service '{0}'", dataID));
                        }

                        ThrowTerminatingError(
                            SdkErrorRecord.CreateErrorRecord(ex, ConfigurationStatus.ServiceNotFound, ErrorCategory.InvalidArgument));
                    }
                    else
                    {
                        ThrowTerminatingError(CreateErrorRecordForReturnRecord(returnRecord));
                    }
                }
            }
            catch (CommunicationException ex)
            {
                // This handler comes before the general one so that connection failures get their
                // own WcfServiceNotAvailable code.
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.WcfServiceNotAvailable));
            }
            catch (Exception ex)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.Exception));
            }

            base.EndProcessing();
        }
    }
}
