using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using System.Security;
using System.ServiceModel;
using Obrotro.ADIdentity.DataModel;
using Obrotro.ADIdentity.Logic.Utilities;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.StringInterpolation;
using Obrotro.Xaxd.Authentication.Interfaces;

namespace Obrotro.ADIdentity.Sdk.Commands
{
    /// <summary>
    ///     Set user certs for ad machine accounts.
    ///     Do user cert set persists the changes to AD and changes the governance manager DB.
    ///     <para>
    ///         You can specify a collection of Account input with the parameters.
    ///         (Parameter set "ByPoolNameAndAccountName") -IdentityPoolName and -ADAccountName
    ///         (Parameter set "ByPoolNameAndAccountSid") -IdentityPoolName and -ADAccountSid
    ///         (Parameter set "ByPoolNameAndAllAccount") -IdentityPoolName and -AllAccounts
    ///     </para>
    ///     <para>
    ///         Or, specify the input using PSObjects.
    ///         (Parameter set "ByPoolUidAndAccountName") -IdentityPoolUid and -ADAccountName
    ///         (Parameter set "ByPoolUidAndAccountSid") -IdentityPoolUid and -ADAccountSid
    ///         (Parameter set "ByPoolUidAndAllAccount") -IdentityPoolUid and -AllAccounts
    ///     </para>
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "AcctADAccountUserCert", DefaultParameterSetName = "")]
    [OutputType(typeof(AccountOperationDetailedSummary))]
    public class SetAcctADAccountUserCertCommand : LoggingCmdletBase
    {
        #region inputs

        // All the Parameter set names
        private const string ByPoolNameAndAccountName = "ByPoolNameAndAccountName";
        private const string ByPoolNameAndAccountSid = "ByPoolNameAndAccountSid";
        private const string ByPoolNameAndAllAccount = "ByPoolNameAndAllAccount";
        private const string ByPoolUidAndAccountName = "ByPoolUidAndAccountName";
        private const string ByPoolUidAndAccountSid = "ByPoolUidAndAccountSid";
        private const string ByPoolUidAndAllAccount = "ByPoolUidAndAllAccount";

        /// <summary>
        ///     Specifies the identity pool name that the account belongs to.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = ByPoolNameAndAccountName, Position = 1)]
        [Parameter(Mandatory = true, ParameterSetName = ByPoolNameAndAccountSid, Position = 1)]
        [Parameter(Mandatory = true, ParameterSetName = ByPoolNameAndAllAccount, Position = 1)]
        [ValidateLength(1, 64)]
        public string IdentityPoolName { get; set; }

        /// <summary>
        ///     Specifies the identity pool uid that the account belongs to.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = ByPoolUidAndAccountName, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = ByPoolUidAndAccountSid, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = ByPoolUidAndAllAccount, ValueFromPipelineByPropertyName = true)]
        public Guid IdentityPoolUid { get; set; }

        /// <summary>
        ///     Specifies the name of the account on which to set user certificates.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = ByPoolNameAndAccountName)]
        [Parameter(Mandatory = true, ParameterSetName = ByPoolUidAndAccountName)]
        [PSObjectToADAccountNameConverter]
        public string[] ADAccountName { get; set; }

        /// <summary>
        ///     Specifies the SID of the account on which to set user certificates.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = ByPoolNameAndAccountSid,
            ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = ByPoolUidAndAccountSid,
            ValueFromPipelineByPropertyName = true)]
        [PSObjectToADAccountSidConverter]
        public string[] ADAccountSid { get; set; }

        /// <summary>
        ///     Specifies the batch size of accounts for which the user certificate to be set simultaneously.
        /// </summary>
        [Parameter]
        [ValidateRange(1, 100)]
        public int BatchSize { get; set; } = 50;

        /// <summary>
        ///     UAll account option . The parameter could have two inputs:
        ///     <param>"AllAccounts" that means to set user certificates for all AD machine accounts in the identity pool.</param>
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = ByPoolNameAndAllAccount)]
        [Parameter(Mandatory = true, ParameterSetName = ByPoolUidAndAllAccount)]
        public SwitchParameter AllAccounts { get; set; }

        /// <summary>
        ///     ADUserName used to update AD object.
        /// </summary>
        [Parameter]
        public string ADUserName { get; set; }

        /// <summary>
        ///     ADPassword used to update AD object.
        /// </summary>
        [Parameter]
        public SecureString ADPassword { get; set; }

        /// <summary>
        ///     Set user certificates even if the device is not found in DC for the particular account.
        /// </summary>
        [Parameter]
        public SwitchParameter Force { get; set; }

        /// <summary>
        ///     Use service account to set user certificates.
        /// </summary>
        [Parameter]
        public SwitchParameter UseServiceAccount { get; set; }


        #endregion inputs

        #region outputs

        #endregion outputs

        #region internal properties

        internal List<string> AccumulatedNames { get; set; }

        #endregion internal properties

        #region Metadata info

        private string paramSetName;
        private string adAccountName;
        private string adAccountSid;

        internal string ParamSetName
        {
            // An explicitly assigned set name takes priority. Otherwise the name PowerShell bound
            // for this invocation is used, so every switch below follows the same value.
            get { return !string.IsNullOrEmpty(paramSetName) ? paramSetName : ParameterSetName; }
            set { paramSetName = value; }
        }

        #endregion Metadata info

        #region Command methods

        protected override void BeginProcessing()
        {
            // The list is created once per invocation because Process runs once for each pipeline
            // record. Names from all records gather here and are handled together in
            // EndProcessing.
            AccumulatedNames = new List<string>();
            base.BeginProcessing();
        }

        protected override ReturnRecord Process()
        {
            switch (ParamSetName)
            {
                case ByPoolNameAndAccountName:
                case ByPoolUidAndAccountName:
                    // The AllAccounts sets add nothing, so the list stays empty for them, and
                    // validation then selects the accounts from the pool itself.
                    AccumulatedNames.AddRange(ADAccountName);
                    break;

                case ByPoolNameAndAccountSid:
                case ByPoolUidAndAccountSid:
                    AccumulatedNames.AddRange(ADAccountSid);
                    break;
            }

            // Success here only means the input was collected. No directory or service work
            // happens until EndProcessing.
            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        protected override void EndProcessing()
        {
            ReturnRecord returnRecord = null;

            // This logger adds a fixed prefix to support traces. Full exception details go to Log
            // separately.
            tsLog = Log.WithPrefix("ADIDENTITY: ");

            // Preparing for logging.
            adAccountName = ADAccountName != null ? string.Join(", ", ADAccountName) : "";
            // An empty string stands in when the other parameter set was used, so the log lines
            // keep one shape for every set.
            adAccountSid = ADAccountSid != null ? string.Join(", ", ADAccountSid) : "";

            try
            {
                tsLog.TraceSupportInfo(
                    $"Setting ADAccount User Certificate: Started. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}.");

                // Exceptions from any step, including an error returned by the service-account
                // batch call, end up in the catches below as terminating errors.
                returnRecord = ProcessAll();

                tsLog.TraceSupportInfo(
                    $"Setting ADAccount User Certificate: Finished. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}.");
            }
            catch (CommunicationException ex)
            {
                tsLog.TraceSupportError(
                    $"Setting ADAccount User Certificate: Failed with Communication Exception. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}. CommunicationException: {ex.Message}.");

                Log.TraceErr(
                    $"Setting ADAccount User Certificate: Failed with Communication Exception. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}. CommunicationException: {ex}.");

                // ThrowTerminatingError does not return, so the status check below is reached only
                // when ProcessAll finished without throwing.
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.CommunicationError));
            }
            catch (Exception ex)
            {
                tsLog.TraceSupportError(
                    $"Setting ADAccount User Certificate: Failed with Exception. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}. Exception: {ex.Message}.");

                Log.TraceErr(
                    $"Setting ADAccount User Certificate: Failed with Exception. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}. Exception: {ex}.");

                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.UnexpectedError));
            }

            // A non-success record from ProcessAll ends the command after any output it already
            // wrote. That covers a missing pool, failed validation or a missing service account.
            if (returnRecord != null && !returnRecord.IsSuccess)
            {
                // Some error happened and can not continue. Stop now.
                tsLog.TraceSupportError(
                    $"Setting ADAccount User Certificate: Failed. ReturnRecord: {returnRecord}. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}.");

                ThrowTerminatingError(CreateErrorRecordForReturnRecord(returnRecord));
            }

            base.EndProcessing();
        }

        /// <summary>
        ///     To Set account User certificate when all the parameters are valid. Used by EndProcessing().
        /// </summary>
        protected ReturnRecord ProcessAll()
        {
            // We need to locate the IdentityPool associated with this ADAccountName/Sid first.
            tsLog.TraceSupportInfo(
                $"Getting IdentityPool for Setting User Certificate: ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}.");

            // The pool is found by name or by uid, whichever the parameter set supplied. Its
            // TenantId, ServiceAccountUid and WorkgroupMachine flag are all used later.
            var result = Proxy.GetIdentityPool(out var identityPool, IdentityPoolName, IdentityPoolUid, LoggingId);
            if (!result.Matches(AdIdentityStatus.Success))
            {
                Log.TraceSupportError(
                    $"Getting IdentityPool for Setting User Certificate: Failed to locate Identity Pool. ReturnRecord: {result}. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}.");

                VerboseWriter($"Failed to locate Identity Pool, result : {result}");
                // Nothing has been written to the pipeline yet, so a missing pool produces no
                // summary.
                return result;
            }

            // Set up to aggregate multiple failures into one report.
            var accountErrors = new List<AccountError>();

            // First, validate the account and get all the details. The accounts returned in this step also means they have been processed by validation business logic cmdlets.
            // Afterwards, we only deal with valid accounts.
            VerboseWriter("Validating accounts for user certificate set.");

            tsLog.TraceSupportInfo(
                $"Validating Accounts for Setting User Certificate: ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}.");

            // The boolean tells validation whether the gathered strings are SIDs rather than
            // names. It is true only for the two Sid parameter sets.
            result = Proxy.ValidateAccountsForUserCertSetList(out var returnedAccounts, IdentityPoolName,
                IdentityPoolUid, ParamSetName == ByPoolNameAndAccountSid || ParamSetName == ByPoolUidAndAccountSid,
                AccumulatedNames.ToArray(),
                Force, AllAccounts.IsPresent, LoggingId);
            if (!result.Matches(AdIdentityStatus.Success))
            {
                Log.TraceSupportError(
                    $"Validating Accounts for Setting User Certificate: Failed. ReturnRecord: {result}. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}.");

                VerboseWriter("Validation accounts for user certificate set fails.");
                // Only a failure of the whole call stops here. Failures of single accounts come
                // back inside returnedAccounts.
                return result;
            }

            // The validation already checks account's domain, device account on two conditions, whether it exists in Domain Controller, and whether it already has certificate.
            // For those failed validations, we put them into error summary list for failure report in the end . For the rest of validated valid accounts, we proceed to the next step to set user certificates.
            var accountDetailsWithError = returnedAccounts.Where(x => x.AccountError != null).ToArray();
            accountErrors.AddRange(accountDetailsWithError.Select(x => x.AccountError));
            // The remaining accounts are those with no validation error. Only they are sent on for
            // certificate generation.
            var validAccountDetails = returnedAccounts.Except(accountDetailsWithError).ToList();

            var afterGenerateAccountDetails = new List<AccountDetails>();
            ServiceAccount serviceAccount = null;

            // Get service account if UseServiceAccount is set to true
            if (UseServiceAccount)
            {
                VerboseWriter($"Locating IdentityPool's service account of IdentityProviderType: {IdentityProviderType.ActiveDirectory}");

                tsLog.TraceSupportInfo(
                    $"Locating IdentityPool's service account of IdentityProviderType: {IdentityProviderType.ActiveDirectory}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}.");

                // The service account is fetched only when UseServiceAccount is set. Its later
                // uses, the batch call and the health update, sit behind the same check.
                var serviceAccountTuple =
                    Proxy.SdkFilterServiceAccountByIdentityProviderType(identityPool.ServiceAccountUid,
                        IdentityProviderType.ActiveDirectory);
                if (!serviceAccountTuple.Item1.Matches(AdIdentityStatus.Success))
                {
                    VerboseWriter(string.Format(CultureInfo.InvariantCulture,
                        "Locating service account returned an unexpected status:{0}", serviceAccountTuple.Item1));
                    // This returns before any batch runs, so no certificate is set when the
                    // service account cannot be found.
                    return serviceAccountTuple.Item1;
                }

                serviceAccount = serviceAccountTuple.Item2;
            }

            // To set user certificate in batches.
            if (validAccountDetails.Count > 0)
            {
                if (UseServiceAccount)
                {
                    VerboseWriter("Using service account to set user certificate.");

                    VerboseWriter(
                        $"Setting user certificate for {validAccountDetails.Count} accounts in batches of {BatchSize}");

                    while (validAccountDetails.Count > 0)
                    {
                        // Each pass takes at most BatchSize accounts off the front of the list.
                        // For example, 120 accounts with a BatchSize of 50 give batches of 50, 50
                        // and 20.
                        var batchAccountDetails = validAccountDetails.Take(BatchSize).ToArray();
                        // Removing exactly as many items as were taken makes the list shrink every
                        // pass, which is what ends the loop.
                        validAccountDetails.RemoveRange(0, batchAccountDetails.Length);

                        Proxy.SetADAccountUserCertByServiceAccount(out var generatedAccounts, out var errorMessage,
                            IdentityPoolUid, IdentityPoolName, identityPool.TenantId, batchAccountDetails,
                            serviceAccount.ServiceAccountUid, LoggingId);

                        if (errorMessage != null)
                        {
                            // The throw aborts all remaining batches. Batches that already
                            // finished are not rolled back, and no summary is written.
                            throw errorMessage;
                        }

                        // Accounts come back with any error attached for each account. They are
                        // split into successes and failures after the loop.
                        afterGenerateAccountDetails.AddRange(generatedAccounts);
                    }
                }
                else
                {
                    // Generate certs for Non-Service Account Flow
                    while (validAccountDetails.Count > 0)
                    {
                        VerboseWriter(
                            $"Setting user certificate for {validAccountDetails.Count} accounts in batches of {BatchSize}");

                        // The batch is taken the same way as in the service-account flow, so the
                        // batch sizes match.
                        var batchAccountDetails = validAccountDetails.Take(BatchSize).ToArray();
                        validAccountDetails.RemoveRange(0, batchAccountDetails.Length);

                        var validADAccountName = string.Join(", ",
                            batchAccountDetails.ToList().Select(x => x.ADAccountName));
                        var validADAccountSid = string.Join(", ",
                            batchAccountDetails.ToList().Select(x => x.ADAccountSid));

                        tsLog.TraceSupportInfo(
                            $"Generating ADAccount User Certificate: ADAccountName: {validADAccountName}. ADAccountSid: {validADAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}.");

                        // The returned map pairs each account with its generated certificate blob.
                        // Accounts whose generation failed carry an AccountError instead.
                        result = Proxy.GenerateADAccountUserCert(out var hashToCert, IdentityPoolName, IdentityPoolUid,
                            batchAccountDetails, LoggingId);

                        foreach (var keyVal in hashToCert)
                        {
                            // If there is a failure when generating the user certificate blob, we will not process this account, and directly add them to account failure summary list.
                            var accountDetail = keyVal.Key;
                            var base64CertBlob = keyVal.Value;

                            // An account that failed generation keeps its error and skips the
                            // directory update, so no blob is written for it.
                            if (accountDetail.AccountError != null)
                            {
                                afterGenerateAccountDetails.Add(accountDetail);
                                continue;
                            }

                            // Check and update AD with actual userCertificate attribute.
                            tsLog.TraceSupportInfo(
                                $"Modifying Account Property in AD for Setting User Certificate: ADAccountName: {accountDetail.ADAccountName}. ADAccountGuid: {accountDetail.ADAccountGuid}. ADAccountSid: {accountDetail.ADAccountSid}. Domain: {accountDetail.Domain}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}.");

                            // The account name is passed without its domain qualifier. Domain and
                            // DomainControllerHint are supplied separately.
                            var adAccountDistinguishedName =
                                IdentityCommon.NonDomainQualifiedADAccountName(
                                    accountDetail.ADAccountName);
                            // The directory write uses ADUserName and ADPassword when they are
                            // given, so this flow can act with credentials other than the
                            // caller's.
                            var getResult = ComputerAccount.Abstraction.ModifyAccountProperty(
                                adAccountDistinguishedName,
                                accountDetail.Domain, accountDetail.DomainControllerHint,
                                "userCertificate",
                                base64CertBlob, VerboseWriter, ADUserName, ADPassword);
                            var adStatus = getResult.Status;
                            if (adStatus != AdIdentityStatus.Success)
                            {
                                tsLog.TraceSupportError(
                                    $"Modifying Account Property in AD for Setting User Certificate: Failed. Status: {getResult.Status}. ADAccountName: {accountDetail.ADAccountName}. ADAccountGuid: {accountDetail.ADAccountGuid}. ADAccountSid: {accountDetail.ADAccountSid}. Domain: {accountDetail.Domain}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}.");

                                VerboseWriter(
                                    $"The modify userCertificate property operation for account {accountDetail.ADAccountName} failed with result {adStatus}");

                                var accountError = new AccountError
                                {
                                    ADAccountName = accountDetail.ADAccountName,
                                    ADAccountSid = accountDetail.ADAccountSid,
                                    ErrorReason = adStatus
                                };
                                // The failing status becomes the account's error instead of
                                // stopping the loop, so one directory failure does not end the
                                // batch.
                                accountDetail.AccountError = accountError;
                            }

                            // Every account is recorded whether it succeeded or not. The split
                            // into successes and errors happens once, after all batches.
                            afterGenerateAccountDetails.Add(accountDetail);
                        }
                    }
                }
            }

            // The error list now holds validation failures from earlier plus failures from
            // generation or the directory. The summary reports both together.
            accountErrors.AddRange(afterGenerateAccountDetails.Where(x => x.AccountError != null)
                .Select(x => x.AccountError));

            // Organize the summary of processing for output (a.k.a. PSObject).
            var summaryPOSHObject = new AccountOperationDetailedSummary(
                afterGenerateAccountDetails.Where(x => x.AccountError == null), accountErrors);

            // Show "some accounts cannot have user certificate set"
            accountErrors.ForEach(x => VerboseWriter(
                $"Failed to set user certificate for account with name: {x.ADAccountName} and SID: {x.ADAccountSid} failed reason : {x.ErrorReason.ToString()}"));

            // Send Background health Update
            if (UseServiceAccount && !identityPool.WorkgroupMachine)
            {
                // Reasons are reduced to distinct names. When every account succeeded the array is
                // empty, and that is still sent as the health update.
                var errorReasons = accountErrors.Select(x => x.ErrorReason.ToString()).Distinct().ToArray();

                // The health update runs only with a service account and only for pools that are
                // not workgroup machines.
                Proxy.SetServiceAccountHealthStatusBySdk(serviceAccount.ServiceAccountUid, errorReasons);
            }

            // Write result as PSOBject for outpout.
            WriteObject(summaryPOSHObject);
            // The returned record is the last status assigned to result. In the service-account
            // flow that is the validation result, and in the other flow it is the status of the
            // last generation call.
            return result;
        }

        #endregion Command methods
    }
}
