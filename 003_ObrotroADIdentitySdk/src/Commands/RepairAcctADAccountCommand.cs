/*
 * Implements a PowerShell cmdlet that repairs Active Directory accounts known to the identity
 * service, identified by name or by SID. Process only collects identifiers from each pipeline
 * record. EndProcessing then runs ProcessAll once over the whole list, traces the run and turns
 * any exception into a terminating error. ProcessAll asks the service which validation call it
 * supports, validates the accounts, generates one new password and has ProcessRepair change it in
 * AD for each account that passed. Accounts that can be recorded are then written to the database
 * together, and a summary of successes and per-account errors is emitted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Management.Automation;
using Obrotro.ADIdentity.DataModel;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.StringInterpolation;
using Obrotro.Xaxd.Utils.SecretBuffer;

namespace Obrotro.ADIdentity.Sdk.Commands
{
    using System.Security;
    using Obrotro.ADIdentity.Logic.Utilities.ComputerAccount;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Xaxd.Utils.Strings;
    using Obrotro.Fma.Sdk.Utilities;
    
    /// <summary>
    /// At most one AccountOperationSummary is written per invocation, from ProcessAll, rather than
    /// one object per input.
    /// </summary>
    [Cmdlet(VerbsDiagnostic.Repair, "AcctADAccount", DefaultParameterSetName = "ByName")]
    [OutputType(typeof(AccountOperationSummary))]
    public class RepairAcctADAccountCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Holds an explicitly assigned parameter set name. While it is empty, the ParamSetName
        /// property falls back to the set PowerShell bound.
        /// </summary>
        private string paramSetName;
        /// <summary>
        /// These set names are compared against ParamSetName to decide whether the accumulated
        /// identifiers are names or SIDs.
        /// </summary>
        const string ByAccountName = "ByAccountName";
        const string ByAccountSid = "ByAccountSid";
        /// <summary>
        /// Comma-joined copies of the bound name and SID arrays, filled in EndProcessing and used
        /// only in log messages. Each is an empty string when its parameter was not bound.
        /// </summary>
        private string adAccountName;
        private string adAccountSid;

        [Parameter(Mandatory = true, ParameterSetName = ByAccountName)]
        [PSObjectToADAccountNameConverter]
        public string[] ADAccountName { get; set; }

        /// <summary>
        /// Only the SID set accepts pipeline input, so piped objects arrive through this parameter
        /// and Process runs once per object.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = ByAccountSid, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [PSObjectToADAccountSidConverter]
        public string[] ADAccountSid { get; set; }

        /// <summary>
        /// Optional original password in plain text. SecurePassword takes precedence when both are
        /// given; see GetOriginalPasswordToUse.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string Password { get; set; }

        [Parameter(Mandatory = false)]
        public SecureString SecurePassword { get; set; }

        // is SMAdmin Role if ADUserName present.
        [Parameter(Mandatory = false)]
        public string ADUserName { get; set; }

        // is SMAdmin Role if ADPassword present.
        [Parameter(Mandatory = false)]
        public SecureString ADPassword { get; set; }

        // repair even if its not excluded of missing.
        [Parameter(Mandatory = false)]
        public SwitchParameter Force { get; set; }

        // Only reset the password even if account is otherwise healthy.
        [Parameter(Mandatory = false)]
        public SwitchParameter ResetOnly { get; set; }

        // Use the service account for the commands.
        [Parameter(Mandatory = false)]
        public SwitchParameter UseServiceAccount { get; set; }

        /// <summary>
        /// Every name or SID received across all Process calls, in arrival order. Its count is the
        /// base for SuccessfulAccountsCount.
        /// </summary>
        internal List<string> AccumulatedNames { get; set; }

        /// <summary>
        /// Returns the explicitly set value when it is non-empty, otherwise PowerShell's
        /// ParameterSetName, so assigning null or empty restores the bound set.
        /// </summary>
        internal string ParamSetName
        {
            get
            {
                if (string.IsNullOrEmpty(this.paramSetName))
                {
                    return this.ParameterSetName;
                }
                else
                {
                    return this.paramSetName;
                }
            }
            set
            {
                this.paramSetName = value;
            }
        }

        /// <summary>
        /// The list must exist before the first Process call, which appends to it.
        /// </summary>
        protected override void BeginProcessing()
        {
            this.AccumulatedNames = new List<string>();
            base.BeginProcessing();
        }

        /// <summary>
        /// Collects only; no service call happens here. For example, piping three objects with a
        /// SID each leaves three entries for EndProcessing to handle in one batch.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Any set other than the name set is treated as the SID set.
            if (this.ParamSetName == ByAccountName)
            {
                this.AccumulatedNames.AddRange(this.ADAccountName);
            }
            else
            {
                this.AccumulatedNames.AddRange(this.ADAccountSid);
            }

            // Each record reports success; failures surface only from EndProcessing.
            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        protected override void EndProcessing()
        {
            ReturnRecord overallResult = null;
            this.adAccountName = this.ADAccountName != null ? string.Join(", ", this.ADAccountName) : "";
            this.adAccountSid = this.ADAccountSid != null ? string.Join(", ", this.ADAccountSid) : "";

            // The activity may be null, which is why every use below goes through the
            // null-conditional operator.
            using var activity = ADActivitySource.StartActivity("ResetADAccounts");
            try
            {
                activity?.AddTag("OperationType", "Resetting ADAccounts");
                // Tags the name count, falling back to the SID count and then to 0 when neither
                // array is bound.
                activity?.AddTag("NumberOfAccountsToCreate", this.ADAccountName?.Length ?? this.ADAccountSid?.Length ?? 0);
                tsLog.TraceSupportInfo($"Repairing ADAccount: Started. ADAccountName: {this.adAccountName}. ADAccountSid: {this.adAccountSid}.");
                // ProcessAll returns failure records for service-side errors. Exceptions from it,
                // including the fault rethrown by ProcessRepair, land in the catches below.
                overallResult = this.ProcessAll();
                tsLog.TraceSupportInfo($"Repairing ADAccount: Finished. ADAccountName: {this.adAccountName}. ADAccountSid: {this.adAccountSid}.");
            }
            catch (CommunicationException e)
            {
                // Communication failures with the service get their own return code. The support
                // log keeps only the message, while the error log keeps the whole exception.
                tsLog.TraceSupportError($"Repairing ADAccount: Failed with Communication Exception. ADAccountName: {this.adAccountName}. ADAccountSid: {this.adAccountSid}. CommunicationException: {e.Message}.");
                Log.TraceErr($"Repairing ADAccount: Failed with Communication Exception. ADAccountName: {this.adAccountName}. ADAccountSid: {this.adAccountSid}. CommunicationException: {e}.");
                ThrowTerminatingError(
                    SdkErrorRecord.CreateErrorRecord(e, ReturnCode.COM_CMagError_COMMUNICATION_ERROR));
            }
            catch (Exception e)
            {
                tsLog.TraceSupportError($"Repairing ADAccount: Failed with Exception. ADAccountName: {this.adAccountName}. ADAccountSid: {this.adAccountSid}. Exception: {e.Message}.");
                Log.TraceErr($"Repairing ADAccount: Failed with Exception. ADAccountName: {this.adAccountName}. ADAccountSid: {this.adAccountSid}. Exception: {e}.");
                // ThrowTerminatingError throws, so control never reaches the overallResult check
                // after a catch, where overallResult would still be null.
                ThrowTerminatingError(
                    SdkErrorRecord.CreateErrorRecord(e, ReturnCode.COM_CMagError_OPERATION_FAILED));
            }

            // A non-success record here can only come from the capability or validation steps. A
            // database repair failure is recorded per account, and ProcessAll still reports
            // success in that case.
            if (!overallResult.IsSuccess)
            {
                tsLog.TraceSupportError($"Repairing ADAccount: Failed with Exception. ReturnRecord: {overallResult}. ADAccountName: {this.adAccountName}. ADAccountSid: {this.adAccountSid}.");
                this.ThrowTerminatingError(this.CreateErrorRecordForReturnRecord(overallResult));
            }

            // No need to call StopProcessing as this was already done in PowerShell standard lifecycle.
            // Calling StopProcessing would prevent WriteWarning from working and causes POSH to time out.
            base.EndProcessing();
        }

        /// <summary>
        /// Accounts rejected at validation, failed in AD, or failed in the database each add an
        /// AccountError, so successes are counted as inputs minus errors. Returns a failure record
        /// only when the capability query or a validation call fails; otherwise it reports success
        /// and leaves per-account failures to the written summary.
        /// </summary>
        protected ReturnRecord ProcessAll()
        {
            List<AccountError> accountErrorsList = new List<AccountError>();

            // Captured before validation. For example, 5 inputs with 1 validation error, 1 AD
            // failure and a successful database write give SuccessfulAccountsCount 5 - 2 = 3.
            int numberOfAccountsInParameter = this.AccumulatedNames.Count;
            //Validate All the accounts
            this.VerboseWriter("Validating the accounts for repair.");

            string[] supportedCapability;
            List<AccountDetails> accountsFromAADList;

            tsLog.TraceSupportInfo($"Getting capabilities from service for Reparing ADAccount: ADAccountName: {this.adAccountName}. ADAccountSid: {this.adAccountSid}.");
            // The returned capability list decides which of the three validation calls below is
            // used, preferring the parameterized one.
            ReturnRecord result = this.Proxy.GetServiceAddedCapability(out supportedCapability);
            if (!result.Matches(AdIdentityStatus.Success))
            {
                tsLog.TraceSupportError($"Getting capabilities from service for Reparing ADAccount: Failed. ReturnRecord: {result}. ADAccountName: {this.adAccountName}. ADAccountSid: {this.adAccountSid}.");
                this.VerboseWriter("Unable to get capabilities from service:" + result);
                return result;
            }

            tsLog.TraceSupportInfo($"Validating ADAccount for Reparing: ADAccountName: {this.adAccountName}. ADAccountSid: {this.adAccountSid}.");
            // The parameterized call is the only one that forwards ResetOnly to the service.
            if (supportedCapability.Contains("ParameterizedValidateAccounts"))
            {
                this.VerboseWriter($"Validation of the accounts with parameterized ResetOnly {this.ResetOnly}.");
                var repairValidationParameters = new ValidateAccountsParameters
                {
                    // ParamSetName can keep changing between ByAccountSid and ByAccountName because the command processes objects from the pipeline one by one.
                    RepairBySid = this.ParamSetName == ByAccountSid,
                    Accounts = this.AccumulatedNames.ToArray(),
                    Force = this.Force,
                    ResetOnly = this.ResetOnly,
                    LoggingId = LoggingId
                };

                result = Proxy.ValidateAccountsForRepairListParameterized(out var validatedAccounts, repairValidationParameters);
                if (!result.Matches(AdIdentityStatus.Success))
                {
                    this.VerboseWriter("Validation of the accounts for repair failed validation.");
                    tsLog.TraceSupportError($"Validating ADAccount for Reparing: Failed to validate parameterized account list. ReturnRecord: {result}. ADAccountName: {this.adAccountName}. ADAccountSid: {this.adAccountSid}.");
                    return result;
                }

                accountsFromAADList = validatedAccounts.ToList();
            }
            else if (supportedCapability.Contains("ValidateRepairList"))
            {
                // Takes the same inputs as the parameterized call except ResetOnly, and returns
                // the validated accounts as a sequence.
                result = this.Proxy.ValidateAccountsForRepairList(out var validatedAccounts, this.ParamSetName == ByAccountSid, this.AccumulatedNames.ToArray(), this.Force, this.LoggingId);
                if (!result.Matches(AdIdentityStatus.Success))
                {
                    this.VerboseWriter("Validation of the accounts for repair failed validation.");
                    tsLog.TraceSupportError($"Validating ADAccount for Reparing: Failed to validate account list. ReturnRecord: {result}. ADAccountName: {this.adAccountName}. ADAccountSid: {this.adAccountSid}.");
                    return result;
                }

                accountsFromAADList = validatedAccounts.ToList();
            }
            else
            {
                // The oldest validation call fills a dictionary; only its values are used
                // afterwards.
                Dictionary<string, AccountDetails> validatedAccounts = new Dictionary<string, AccountDetails>();

                // If ParamSetName matched neither constant, result would keep the successful
                // capability record and the dictionary would stay empty, so nothing would be
                // repaired.
                switch (this.ParamSetName)
                {
                    case ByAccountName:
                        result = this.Proxy.ValidateAccountsForRepair(out validatedAccounts, false, this.AccumulatedNames.ToArray(), this.Force, this.LoggingId);
                        break;
                    case ByAccountSid:
                        result = this.Proxy.ValidateAccountsForRepair(out validatedAccounts, true, this.AccumulatedNames.ToArray(), this.Force, this.LoggingId);
                        break;
                }

                if (!result.Matches(AdIdentityStatus.Success))
                {
                    this.VerboseWriter("Validation of the accounts for repair failed validation.");
                    tsLog.TraceSupportError($"Validating ADAccount for Reparing: Failed to validate accounts. ReturnRecord: {result}. ADAccountName: {this.adAccountName}. ADAccountSid: {this.adAccountSid}.");
                    return result;
                }

                accountsFromAADList = validatedAccounts.Values.ToList();
            }

            // Validation errors are collected once here. ProcessRepair skips those accounts, so
            // they are not counted twice.
            accountsFromAADList.ToList().ForEach(x =>
            {
                if (x.AccountError != null)
                {
                    accountErrorsList.Add(x.AccountError);
                }
            });

            // One generated password is used for every account in this run, both for the AD change
            // and for the database record.
            using (SecureString passwordToUse = PasswordGenerator.Instance.GeneratePassword())
            {
                // This is null when neither password parameter was supplied; the using block then
                // has nothing to dispose.
                using (SecureString originalPasswordToUse = this.GetOriginalPasswordToUse())
                {
                    tsLog.TraceSupportInfo($"Reparing ADAccount in AD: ADAccountName: {this.adAccountName}. ADAccountSid: {this.adAccountSid}.");
                    // Returns only the accounts to be written to the database: those changed in
                    // AD, plus workgroup machines, which skip the AD step.
                    IDictionary<Identity, ADIdentityState> identity =
                        this.ProcessRepair(originalPasswordToUse, passwordToUse, accountsFromAADList, accountErrorsList);
                    // With no such accounts, the database call is skipped and result still holds
                    // the successful validation record, so no database errors are added below.
                    if (identity.Count > 0)
                    {
                        // Both dictionaries are keyed by SID. ToDictionary throws on a repeated
                        // key, which would end the command through EndProcessing's general catch.
                        var stateDictionary = identity.ToDictionary(x => x.Key.ADAccountSid, x => x.Value);
                        var identityDictionary = identity.ToDictionary(x => x.Key.ADAccountSid, x => new Identity(x.Key));

                        // Wipe the secret stuff after using it
                        using (SecretStringBuffer encapsulatedPassword = SecretStringBuffer.FromSecureString(passwordToUse))
                        {
                            // Repair the account in the database
                            this.VerboseWriter("Repairing all accounts that passed validation.");
                            tsLog.TraceSupportInfo($"Reparing ADAccount in the database: ADAccountName: {this.adAccountName}. ADAccountSid: {this.adAccountSid}.");
                            // One call writes all accounts, and its single result applies to every
                            // one of them.
                            result = this.Proxy.RepairIdentities(
                                identityDictionary, stateDictionary,
                                encapsulatedPassword.GetBuffer(), this.LoggingId);
                            // result var will be out of using block 
                        }
                    }

                    if (!result.Matches(AdIdentityStatus.Success))
                    {
                        this.VerboseWriter("Repairing the ADAccounts in the database failed.");
                        tsLog.TraceSupportError($"Reparing ADAccount in the database: Failed. ReturnRecord: {result}. ADAccountName: {this.adAccountName}. ADAccountSid: {this.adAccountSid}.");

                        // A database failure marks every account sent to it as failed, all with
                        // the same reason derived from the one result record.
                        accountErrorsList.AddRange(identity.Keys.Select(identity => new AccountError
                        {
                            ADAccountName = identity.ADAccountName,
                            ADAccountSid = identity.ADAccountSid,
                            ErrorReason = IdentityCommon.GetStatusFromReturnRecord(result),
                        }));
                    }

                    // Errors from all three stages are in accountErrorsList. With 5 inputs, 1
                    // validation error and a failed database write for the other 4, the count is 5
                    // - 5 = 0.
                    var accountOperationSummary = new AccountOperationSummary(accountErrorsList)
                    {
                        SuccessfulAccountsCount = numberOfAccountsInParameter - accountErrorsList.Count
                    };

                    accountErrorsList.ForEach(x => this.VerboseWriter(string.Concat("Failed to Repair account with name: ", x.ADAccountName, " and SID: ", x.ADAccountSid, " failed reason : ", x.ErrorReason.ToString())));
                    // The summary is written even when errors occurred, and ProcessAll still
                    // returns success afterwards.
                    this.WriteObject(accountOperationSummary);
                }
            }

            return ReturnRecord.CreateRecord(AdIdentityStatus.Success);
        }

        /// <summary>
        /// For each validated account without an error, changes its AD password from
        /// originalPassword to newPassword and records the account with its state on success.
        /// Failed accounts get an AccountError appended to the shared list and are left out of the
        /// returned dictionary, so the database repair never sees them.
        /// </summary>
        private IDictionary<Identity, ADIdentityState> ProcessRepair(SecureString originalPassword, SecureString newPassword, IEnumerable<AccountDetails> validatedAccountsList, IList<AccountError> accountErrorsList)
        {
            var identity = new Dictionary<Identity, ADIdentityState>();

            this.VerboseWriter("Modifying each account that passed validation to reset/change its password in AD.");
            foreach (AccountDetails validatedAccount in validatedAccountsList)
            {
                string noDomainADAccountName = IdentityCommon.NonDomainQualifiedADAccountName(validatedAccount.ADAccountName);
                // One child activity is started per account, before the error check, so skipped
                // accounts also get one.
                using var activity = ADActivitySource.StartActivity($"ResetADAccounts/{noDomainADAccountName}");

                // Skip the account if there is any error encountered during validation.
                // No need to add those accounts to the accountErrorsList again as it would have been added previously.
                if (validatedAccount.AccountError != null)
                {
                    continue;
                }

                var loggingContext = new Dictionary<string, object>
                {
                    { "OperationType", "Resetting ADAccount" },
                    { "Account", noDomainADAccountName},
                    { "Workgroup", validatedAccount.WorkgroupMachine }
                };
                // The logger carries the account and workgroup properties, so its messages can be
                // correlated per account.
                IFmaLog diagLogger = this.tsLog.WithProperties(loggingContext);

                diagLogger.TraceSupportInfo($"Modifying ADAccount in AD: ADAccountName: {validatedAccount.ADAccountName}. ADAccountGuid: {validatedAccount.ADAccountGuid}. Domain: {validatedAccount.Domain}.");

                // Workgroup machines are not domain joined, so they skip the AD change but are
                // still recorded below.
                if (!validatedAccount.WorkgroupMachine)
                {
                    this.VerboseWriter("Modifying the password for account " + validatedAccount.ADAccountName);
                    AdIdentityStatus status;
                    Exception diagnosticInformation;
                    // The service performs the change with its own account. Both secure strings
                    // are unwrapped into PasswordContainer instances for the call and disposed at
                    // the end of this block.
                    if (this.UseServiceAccount)
                    {
                        this.VerboseWriter("Using service account to modify the password for account " + validatedAccount.ADAccountName);
                        using PasswordContainer originalPasswordContainer = PasswordContainer.FromSecureString(originalPassword);
                        using PasswordContainer newPasswordContainer = PasswordContainer.FromSecureString(newPassword);
                        FaultReport result = this.Proxy.ModifyAccountByServiceAccount(validatedAccount, originalPasswordContainer.Password, newPasswordContainer.Password, loggingId: this.LoggingId);
                        // This status is thrown as an exception instead of being recorded. That
                        // ends the whole command through EndProcessing's general catch, with no
                        // summary written.
                        if (result.Status == AdIdentityStatus.InvalidParametersForADOperation)
                        {
                            this.Log.TraceErr($"Modifying ADAccount in AD by service account: Failed with unexpected exception. ADAccountName: {validatedAccount.ADAccountName}. Exception: {result.Fault}.");
                            // Shouldn't ever happen as the same code path is used when we are creating an account.
                            throw result.Fault;
                        }

                        status = result.Status;
                        diagnosticInformation = result.Fault;
                    }
                    else
                    {
                        // Otherwise the change runs from this process against the account's domain
                        // and domain controller hint, passing ADUserName and ADPassword along.
                        FaultReport modifyResult = Abstraction.ModifyAccount(noDomainADAccountName, originalPassword, newPassword, validatedAccount.Domain, validatedAccount.DomainControllerHint, this.ADUserName, this.ADPassword, this.VerboseWriter);
                        status = modifyResult.Status;
                        diagnosticInformation = modifyResult.Fault;
                    }

                    // Any non-success status from either path records an error and moves on to the
                    // next account, so one failure does not stop the rest.
                    if (status != AdIdentityStatus.Success)
                    {
                        this.tsLog.TraceSupportError($"Modifying ADAccount in AD: Failed to modify the account. {validatedAccount.ADAccountName}. ADAccountGuid: {validatedAccount.ADAccountGuid}. Domain: {validatedAccount.Domain}. ErrorReason: {status}. DiagnosticInformation: {diagnosticInformation}.");

                        this.VerboseWriter("The modify operation for account " + validatedAccount.ADAccountName +
                                           " failed with result " + status);

                        accountErrorsList.Add(new AccountError
                        {
                            ADAccountName = validatedAccount.ADAccountName,
                            ADAccountSid = validatedAccount.ADAccountSid,
                            ErrorReason = status,
                            DiagnosticInformation = diagnosticInformation
                        });
                        continue;
                    }
                }
                else
                {
                    tsLog.TraceSupportInfo("Modifying ADAccount in AD: Skipped as it was workspace account");
                    this.VerboseWriter($"Skipping resetting password as account is not domain joined {validatedAccount.ADAccountName}");
                }

                tsLog.TraceSupportInfo($"Modifying ADAccount in AD: Modified the ADAccount. ADAccountName: {validatedAccount.ADAccountName}. ADAccountGuid: {validatedAccount.ADAccountGuid}. Domain: {validatedAccount.Domain}. State: {validatedAccount.State}.");
                // The key is the validated account itself. The SID-keyed dictionaries built later
                // in ProcessAll read ADAccountSid from these keys.
                identity.Add(validatedAccount, validatedAccount.State);
            }

            return identity;
        }

        /// <summary>
        /// Prefers SecurePassword over Password and returns null when neither is set.
        /// </summary>
        private SecureString GetOriginalPasswordToUse()
        {
            if (this.SecurePassword != null)
            {
                this.VerboseWriter("Secure Password has been supplied.");
                // Returns a copy, so the caller's using block disposes the copy and not the bound
                // parameter.
                return this.SecurePassword.Copy();
            }

            if (this.Password != null)
            {
                this.VerboseWriter("A Password has been supplied.");
                // The plain-text string is copied into a char array and wrapped as a secure
                // string.
                return new SecretStringBuffer(this.Password.ToCharArray()).AsSecureString;
            }

            return null;
        }
    }
}
