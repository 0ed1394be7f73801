/*
 * Implements a PowerShell cmdlet that repairs a batch of identity accounts. It either resets their
 * password and trust info in AD and then in the database, or replaces the userCertificate
 * attribute of HybridAzureAD accounts. BeginProcessing creates AccumulatedNames, and Process adds
 * each pipeline record's names or SIDs to it. EndProcessing then runs ProcessAll once for the
 * whole batch. ProcessAll validates every account through the service Proxy and dispatches on
 * Target to one of the two repair helpers. The helpers add per-account failures to a shared error
 * list, which becomes a single AccountOperationSummary. Failures of the batch as a whole are
 * raised as terminating errors.
 */
using Obrotro.ADIdentity.DataModel;
using Obrotro.ADIdentity.Logic.Utilities;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Utils.SecretBuffer;
using Obrotro.Xaxd.Utils.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;

namespace Obrotro.ADIdentity.Sdk.Commands
{
    /// <summary>
    /// Repairs identity accounts in Active Directory and in the database.
    /// </summary>
    [Cmdlet(VerbsDiagnostic.Repair, "AcctIdentity", DefaultParameterSetName = "ByIdentityName")]
    [OutputType(typeof(AccountOperationSummary))]
    public class RepairAcctIdentityCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Parameter set names; the selected one decides whether AccumulatedNames holds account
        /// names or SIDs, and so sets RepairBySid during validation.
        /// </summary>
        private const string ByIdentityAccountName = "ByIdentityAccountName";
        private const string ByIdentityAccountId = "ByIdentityAccountId";
        /// <summary>
        /// The two accepted Target values; ValidateSet on Target and the branches in ProcessAll
        /// both use these constants.
        /// </summary>
        private const string RepairUserCertificate = "UserCertificate";
        private const string RepairIdentityInfo = "IdentityInfo";

        /// <summary>
        /// Backing field for ParamSetName; it stays null unless the internal setter assigns it.
        /// </summary>
        private string _paramSetName;
        /// <summary>
        /// Comma-joined copies of the bound name and SID arrays, set in EndProcessing and used only
        /// in log messages.
        /// </summary>
        private string identityAccountName, identityAccountSid;

        /// <summary>
        /// Identity account names.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = ByIdentityAccountName)]
        [Alias("ADAccountName")]
        [PSObjectToADAccountNameConverter]
        public string[] IdentityAccountName { get; set; }

        /// <summary>
        /// Identity account ids
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = ByIdentityAccountId, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Alias("ADAccountSid")]
        public string[] IdentityAccountId { get; set; }

        /// <summary>
        /// Remove userCertificate property from HybridAzureAD identity OR repair identity info (password and trust key-pair).
        /// Note: For non-HybridAzureAD identity(s), the SID/Name specified will be skipped.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateSet(RepairUserCertificate, RepairIdentityInfo)]
        public string Target { get; set; }

        /// <summary>
        /// Username to use to make AD changes for the repair operation.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string PrivilegedUserName { get; set; }

        /// <summary>
        /// Password for supplied privileged account.
        /// </summary>
        [Parameter(Mandatory = false)]
        public SecureString PrivilegedUserPassword { get; set; }

        /// <summary>
        /// Use the service account to make AD changes for the repair operation.
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter UseServiceAccount { get; set; }

        /// <summary>
        /// Collects names or SIDs across all pipeline records so they can be validated and repaired
        /// together in EndProcessing; it is null until BeginProcessing runs.
        /// </summary>
        internal List<String> AccumulatedNames { get; set; }

        /// <summary>
        /// A non-empty value given through the setter takes precedence over the parameter set
        /// PowerShell bound; otherwise the bound set name is returned.
        /// </summary>
        internal string ParamSetName
        {
            get
            {
                if (!String.IsNullOrEmpty(_paramSetName))
                {
                    return _paramSetName;
                }
                return ParameterSetName;
            }

            set { _paramSetName = value; }
        }

        /// <summary>
        /// Overridden BeginProcessing method from LoggingCmdletBase to
        /// perform initialization of the accumulated names
        /// </summary>
        protected override void BeginProcessing()
        {
            // Created before any Process call, because Process appends to this list on every
            // record and ProcessAll reads its count.
            AccumulatedNames = new List<string>();
            base.BeginProcessing();
        }

        /// <summary>
        /// Overridden Process method from LoggingCmdletBase to accumulate the names into the list
        /// </summary>
        /// <returns>ReturnRecord</returns>
        protected override ReturnRecord Process()
        {
            // Any set name other than ByIdentityAccountName takes the ID branch. With pipeline
            // input, IdentityAccountId is bound again for each record, so each call appends that
            // record's values.
            if (ParamSetName == ByIdentityAccountName)
            {
                AccumulatedNames.AddRange(IdentityAccountName);
            }
            else
            {
                AccumulatedNames.AddRange(IdentityAccountId);
            }

            // Process only collects input and always reports success; all service calls are
            // deferred to EndProcessing.
            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        /// <summary>
        /// Overridden EndProcessing method from LoggingCmdletBase to repair the accumulated identities
        /// </summary>
        protected override void EndProcessing()
        {
            ReturnRecord result = null;

            // A null array becomes an empty string, so logging never joins null; for example
            // {"a","b"} becomes "a, b".
            identityAccountName = IdentityAccountName != null ? string.Join(", ", IdentityAccountName) : "";
            identityAccountSid = IdentityAccountId != null ? string.Join(", ", IdentityAccountId) : "";

            // CommunicationException is caught before the general Exception clause, so service
            // connection faults get their own CommunicationError code. ThrowTerminatingError
            // throws, so the result check below runs only when ProcessAll returned normally.
            try
            {
                tsLog.TraceSupportInfo($"Repairing Identity Account: Started. IdentityAccountName: {identityAccountName}. IdentityAccountSid: {identityAccountSid}.");
                result = ProcessAll();
                tsLog.TraceSupportInfo($"Repairing Identity Account: Finished. IdentityAccountName: {identityAccountName}. IdentityAccountSid: {identityAccountSid}.");
            }
            catch (CommunicationException e)
            {
                tsLog.TraceSupportError($"Repairing Identity Account: Failed with Communication Exception. IdentityAccountName: {identityAccountName}. IdentityAccountSid: {identityAccountSid}. CommunicationException: {e.Message}.");
                Log.TraceErr($"Repairing Identity Account: Failed with Communication Exception. IdentityAccountName: {identityAccountName}. IdentityAccountSid: {identityAccountSid}. CommunicationException: {e}.");
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(e, ReturnCode.CommunicationError, ErrorCategory.NotSpecified));
            }
            catch (Exception e)
            {
                tsLog.TraceSupportError($"Repairing Identity Account: Failed with Exception. IdentityAccountName: {identityAccountName}. IdentityAccountSid: {identityAccountSid}. Exception: {e.Message}.");
                Log.TraceErr($"Repairing Identity Account: Failed with Exception. IdentityAccountName: {identityAccountName}. IdentityAccountSid: {identityAccountSid}. Exception: {e}.");
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(e, ReturnCode.UnknownException));
            }

            // A non-success record here comes from a whole-batch failure, such as failed
            // validation or an invalid Target. Per-account failures are reported in the written
            // summary, and ProcessAll then returns Success.
            if (result != null && !result.IsSuccess)
            {
                tsLog.TraceSupportError($"Repairing Identity Account: Failed. ReturnRecord: {result}. IdentityAccountName: {identityAccountName}. IdentityAccountSid: {identityAccountSid}.");
                ThrowTerminatingError(CreateErrorRecordForReturnRecord(result));
            }

            base.EndProcessing();
        }

        /// <summary>
        /// Call the service with different repair operation on Active Directory
        /// </summary>
        /// <returns>ReturnRecord </returns>
        protected ReturnRecord ProcessAll()
        {
            // Shared error list; validation, AD and database failures are all added here, and its
            // length drives the success count.
            List<AccountError> identityErrorsList = new List<AccountError>();

            // Counts the requested entries, not the validated ones. For example, 5 requested with
            // 2 validation errors and 1 AD failure gives SuccessfulAccountsCount 5 - 3 = 2.
            int accountCount = AccumulatedNames.Count;

            ReturnRecord result;

            VerboseWriter("Validating the identities for repair.");
            tsLog.TraceSupportInfo($"Validating the identities to repair: IdentityAccountName: {identityAccountName}. IdentityAccountSid: {identityAccountSid}.");
            // Force and ResetOnly are always true. RepairBySid tells the service whether Accounts
            // holds SIDs or names.
            ValidateAccountsParameters parameters = new ValidateAccountsParameters
            {
                RepairBySid = ParamSetName == ByIdentityAccountId,
                Accounts = AccumulatedNames.ToArray(),
                Force = true,
                ResetOnly = true,
                LoggingId = LoggingId
            };
            // Validates the whole batch in one call; accountDetailsArray holds one AccountDetails
            // per account, and failed ones carry an AccountError.
            result = Proxy.ValidateAccountsForRepairListParameterized(out var accountDetailsArray, parameters);

            // If the whole validation call fails, the method returns that record without writing a
            // summary, and EndProcessing turns it into a terminating error.
            if (!result.Matches(AdIdentityStatus.Success))
            {
                tsLog.TraceSupportError($"Validating the identities to repair: Failed. ReturnRecord: {result}. IdentityAccountName: {identityAccountName}. IdentityAccountSid: {identityAccountSid}.");
                VerboseWriter("Validation of the identities for repair failed.");
                return result;
            }

            var validatedAccountsList = accountDetailsArray.ToList();

            // Copies per-account validation errors; both repair helpers skip these accounts
            // because their AccountError is set.
            validatedAccountsList.ForEach(x => { if (x.AccountError != null) identityErrorsList.Add(x.AccountError); });

            if (Target == RepairIdentityInfo)
            {
                // One generated password is used for every account in the batch, in both the AD
                // step and the database step, and it is disposed when the block ends.
                using (var newPassword = PasswordGenerator.Instance.GeneratePassword())
                {
                    tsLog.TraceSupportInfo($"Reparing the identities in AD: IdentityAccountName: {identityAccountName}. IdentityAccountSid: {identityAccountSid}.");
                    var identities = ProcessIdentityInfoRepair(newPassword, validatedAccountsList, identityErrorsList);
                    // When no account reaches the database step, the call is skipped and result
                    // still holds the successful validation record, so the check below does not
                    // add errors.
                    if (identities.Count > 0)
                    {
                        // Both maps are keyed by ADAccountSid; ToDictionary throws on a duplicate
                        // SID, and EndProcessing's general catch handles that.
                        Dictionary<string, ADIdentityState> newStates = identities.ToDictionary(x => x.Key.ADAccountSid, x => x.Value);
                        Dictionary<string, Identity> identitiesSids = identities.ToDictionary(x => x.Key.ADAccountSid, x => new Identity(x.Key));

                        // The SecureString is turned into a secret buffer only for the database
                        // call and is disposed right after it.
                        using (var secretPassword = SecretStringBuffer.FromSecureString(newPassword))
                        {
                            VerboseWriter("Repairing all identities in database that passed validation.");
                            tsLog.TraceSupportInfo($"Reparing the identities in the database: IdentityAccountName: {identityAccountName}. IdentityAccountSid: {identityAccountSid}.");
                            result = Proxy.RepairIdentities(identitiesSids, newStates, secretPassword.GetBuffer(), LoggingId);
                        }
                    }

                    // If the database step fails, every account that was repaired in AD (and every
                    // workgroup account) is recorded as failed with the status derived from
                    // result. This method does not undo the AD changes already made.
                    if (!result.Matches(AdIdentityStatus.Success))
                    {
                        VerboseWriter("Repairing the identities in the database failed.");
                        tsLog.TraceSupportError($"Reparing the identities in the database: Failed. IdentityAccountName: {identityAccountName}. IdentityAccountSid: {identityAccountSid}.");
                        identityErrorsList.AddRange(identities.Keys.Select(identity => new AccountError
                        {
                            ADAccountName = identity.ADAccountName,
                            ADAccountSid = identity.ADAccountSid,
                            ErrorReason = IdentityCommon.GetStatusFromReturnRecord(result)
                        }));
                    }
                }
            }
            else if (Target == RepairUserCertificate)
            {
                tsLog.TraceSupportInfo($"Reparing User Certificate of identities: IdentityAccountName: {identityAccountName}. IdentityAccountSid: {identityAccountSid}.");
                // The certificate repair has no database step; it only changes AD, and any failure
                // is added to the error list per account.
                ProcessUserCertificateRepair(validatedAccountsList, identityErrorsList);
            }
            else
            {
                // Reached when Target equals neither constant; the method returns an error status
                // and no summary is written.
                VerboseWriter("Invalid repair Target specified");
                tsLog.TraceSupportError($"Validating the identities to repair: Failed. Invalid repair Target specified. IdentityAccountName: {identityAccountName}. IdentityAccountSid: {identityAccountSid}.");
                return ReturnRecord.CreateRecord(AdIdentityStatus.InvalidParametersForIdentityRepair);
            }

            // The summary is built from the collected errors; successes are derived by subtraction
            // rather than counted directly.
            var summary = new AccountOperationSummary(identityErrorsList)
            {
                SuccessfulAccountsCount = accountCount - identityErrorsList.Count
            };

            // Every failure is echoed to the verbose stream with its name, SID and reason before
            // the summary is emitted.
            identityErrorsList.ForEach(x => VerboseWriter($"Failed to repair identity with name: {x.ADAccountName} and SID: {x.ADAccountSid} failed reason : {x.ErrorReason}"));

            // Exactly one summary object is written per invocation, and only on this path.
            WriteObject(summary);

            return ReturnRecord.CreateRecord(AdIdentityStatus.Success); 
        }

        /// <summary>
        /// Processes Identity Info repair for each Identity Account
        /// </summary>
        /// <param name="newPassword">New Identity Account Password</param>
        /// <param name="validatedAccountsList">List of Identity Accounts</param>
        /// <param name="accountErrorsList">List of AccountError</param>
        private IDictionary<Identity, ADIdentityState> ProcessIdentityInfoRepair(SecureString newPassword, IEnumerable<AccountDetails> validatedAccountsList, IList<AccountError> accountErrorsList)
        {
            // Returns the accounts to update in the database together with their current state:
            // those repaired in AD plus workgroup accounts, which need no AD change.
            var identities = new Dictionary<Identity, ADIdentityState>();

            VerboseWriter("Repairing identity info (password and trust key pair) of each identity that passed validation.");
            foreach (var identity in validatedAccountsList)
            {
                // Accounts that failed validation are already in the error list, so they are
                // skipped and left out of the result.
                if (identity.AccountError != null)
                    continue;

                AdIdentityStatus status;
                Exception exception;

                // Workgroup machines have no AD account to modify, so they skip the AD step but
                // are still added for the database update.
                if (!identity.WorkgroupMachine)
                {
                    VerboseWriter($"Repairing identity info of the identity account {identity.ADAccountName}");

                    // With the switch set, the service modifies AD with its own account. Otherwise
                    // the local abstraction uses PrivilegedUserName and PrivilegedUserPassword,
                    // which are passed through even when null.
                    if (UseServiceAccount)
                    {
                        VerboseWriter($"Using service account to repair identity info for the identity account {identity.ADAccountName}");
                        // PasswordContainer gives the password in the form the proxy call expects
                        // and is disposed after that call.
                        using (var passwordContainer = PasswordContainer.FromSecureString(newPassword))
                        {
                            var result = Proxy.ModifyAccountByServiceAccount(identity, null, passwordContainer.Password, null, LoggingId, Guid.Empty);

                            // InvalidParametersForADOperation is rethrown instead of being
                            // recorded, which aborts the whole batch; EndProcessing catches it and
                            // raises a terminating error. Other statuses are handled per account
                            // below.
                            if (result.Status == AdIdentityStatus.InvalidParametersForADOperation)
                            {
                                Log.TraceErr($"Repairing identity info of the identity account {identity.ADAccountName}: Failed with unexpected exception. Exception: {result.Fault}.");
                                throw result.Fault;
                            }

                            status = result.Status;
                            exception = result.Fault;
                        }
                    }
                    else
                    {
                        // convert the identity name from managed format to non-domain qualified format so that the abstracted module can verify LDAP URL.
                        var identityName = IdentityCommon.NonDomainQualifiedADAccountName(identity.ADAccountName);
                        // Sends the same new password to the account's domain, using its domain
                        // controller hint and the verbose writer for progress output.
                        var result = ComputerAccount.Abstraction.ModifyAccount(identityName, null, newPassword, identity.Domain, identity.DomainControllerHint, PrivilegedUserName, PrivilegedUserPassword,
                                                                               VerboseWriter);
                        status = result.Status;
                        exception = result.Fault;
                    }

                    // A failed account is recorded with its status and fault and left out of the
                    // returned map, so its database record is not updated.
                    if (status != AdIdentityStatus.Success)
                    {
                        VerboseWriter($"The modify operation for identity {identity.ADAccountName} failed with result {status}");
                        tsLog.TraceSupportError($"Reparing the identities in AD: Failed to modify the identity. FaultReport: {status}. IdentityAccountName: {identity.ADAccountName}. IdentityAccountSid: {identity.ADAccountSid}. IdentityAccountGuid: {identity.ADAccountGuid}.");

                        accountErrorsList.Add(new AccountError
                        {
                            ADAccountName = identity.ADAccountName,
                            ADAccountSid = identity.ADAccountSid,
                            ErrorReason = status,
                            DiagnosticInformation = exception
                        });

                        continue;
                    }
                }
                else
                {
                    VerboseWriter($"Nothing to repair for the non-domain joined identity account {identity.ADAccountName}");
                    tsLog.TraceSupportInfo($"Reparing the identities in AD: Nothing to repair for the non-domain joined identity account. IdentityAccountName: {identity.ADAccountName}. IdentityAccountSid: {identity.ADAccountSid}. IdentityAccountGuid: {identity.ADAccountGuid}.");
                }

                // Stores the account's current State as its new state; Dictionary.Add throws if
                // the same key appears twice.
                identities.Add(identity, identity.State);
            }

            return identities;
        }

        /// <summary>
        /// Processes userCertificate repair for each Identity Account
        /// </summary>
        /// <param name="validatedAccountsList">List of Identity Accounts</param>
        /// <param name="accountErrorsList">List of AccountError</param>
        private void ProcessUserCertificateRepair(IEnumerable<AccountDetails> validatedAccountsList, IList<AccountError> accountErrorsList)
        {
            VerboseWriter("Repairing userCertificate of each identity that passed validation.");
            // Only HybridAzureAD accounts are changed. Other accounts add no error, so ProcessAll
            // counts them as successful.
            foreach (var identity in validatedAccountsList)
            {
                if (identity.AccountError != null)
                    continue;

                if (identity.IdentityType == "HybridAzureAD")
                {
                    // For HybridAzureAD identity, repair the userCertificate attribute in AD.
                    VerboseWriter($"Repairing userCertificate of the identity account {identity.ADAccountName}");
                    tsLog.TraceSupportInfo($"Reparing User Certificate of HybridAzureAD identities: Repair each. ADAccountName: {identity.ADAccountName}. IdentityAccountSid: {identity.ADAccountSid}. IdentityAccountGuid: {identity.ADAccountGuid}.");
                    
                    // Fills userCertData with the base64 DER of a new self-signed certificate for
                    // CN=<account guid>; if generation fails, userCertData is null.
                    GenerateDummyUserCertificate(identity.ADAccountGuid, out string userCertData);

                    // The service account path sends the generated certificate data. The direct
                    // path below does not use it and passes only a CN built from the account GUID.
                    if (UseServiceAccount)
                    {
                        VerboseWriter($"Using service account to repair userCertificate for the identity account {identity.ADAccountName}");
                        var result = Proxy.RemoveUserCertificateByServiceAccount(identity, userCertData, LoggingId);

                        // As in the identity info repair, this status aborts the whole batch
                        // through a rethrow instead of being recorded per account.
                        if (result.Status == AdIdentityStatus.InvalidParametersForADOperation)
                        {
                            Log.TraceErr($"Repairing userCertificate of the identity account by service account: Failed with unexpected exception. ADAccountName: {identity.ADAccountName}. Exception: {result.Fault}.");
                            throw result.Fault;
                        }

                        // Any other non-success status is recorded per account with its fault, and
                        // the loop continues with the next account.
                        if (result.Status != AdIdentityStatus.Success)
                        {
                            tsLog.TraceSupportError($"Reparing User Certificate of HybridAzureAD identities: Failed to modify userCertificate property operation for account (ADAccountName: {identity.ADAccountName}. ADAccountSid: {identity.ADAccountSid}). ErrorReason: {result.Status}. DiagnosticInformation: {result.Fault}.");
                            VerboseWriter($"The modify userCertificate property operation for account {identity.ADAccountName} failed with result {result.Status}");

                            accountErrorsList.Add(new AccountError
                            {
                                ADAccountName = identity.ADAccountName,
                                ADAccountSid = identity.ADAccountSid,
                                ErrorReason = result.Status,
                                DiagnosticInformation = result.Fault
                            });
                        }
                    }
                    else
                    {
                        // The account name is converted to its non-domain-qualified form for the
                        // direct AD call, as in the identity info repair.
                        var distinguishedName = IdentityCommon.NonDomainQualifiedADAccountName(identity.ADAccountName);
                        var result = ComputerAccount.Abstraction.RemoveUserCertificate(distinguishedName, identity.Domain, identity.DomainControllerHint, $"CN={identity.ADAccountGuid}", VerboseWriter, PrivilegedUserName, PrivilegedUserPassword);

                        // Unlike the service path, every non-success status here, including
                        // InvalidParametersForADOperation, is recorded per account rather than
                        // rethrown.
                        if (result.Status != AdIdentityStatus.Success)
                        {
                            tsLog.TraceSupportError($"Reparing User Certificate of HybridAzureAD identities: Failed to modify userCertificate property operation for account (ADAccountName: {identity.ADAccountName}. ADAccountSid: {identity.ADAccountSid}). ErrorReason: {result.Status}. DiagnosticInformation: {result.Fault}.");
                            VerboseWriter($"The modify userCertificate property operation for account {identity.ADAccountName} failed with result {result.Status}");

                            accountErrorsList.Add(new AccountError
                            {
                                ADAccountName = identity.ADAccountName,
                                ADAccountSid = identity.ADAccountSid,
                                ErrorReason = result.Status,
                                DiagnosticInformation = result.Fault
                            });
                        }
                    }
                }
                else
                {
                    VerboseWriter($"Nothing to repair for userCertificate of the non-hybrid Azure AD joined identity account {identity.ADAccountName}");
                    tsLog.TraceSupportInfo($"Reparing User Certificate of HybridAzureAD identities: Nothing to repair for the non-domain joined identity account. IdentityAccountName: {identity.ADAccountName}. IdentityAccountSid: {identity.ADAccountSid}. IdentityAccountGuid: {identity.ADAccountGuid}.");
                }
            }
        }

        /// <summary>
        /// Creates a throwaway certificate: a 2048-bit RSA key and a SHA-256 PKCS#1 signature, with
        /// subject CN=&lt;guid&gt; in the default hyphenated GUID format, valid from now for two
        /// years. It returns true and sets userCertData to the base64 of its raw bytes. On any
        /// exception it logs the error, leaves userCertData null and returns false.
        /// </summary>
        private bool GenerateDummyUserCertificate(Guid accountGuid, out string userCertData)
        {
            // Set to null first, so the out value is defined if the try block throws before the
            // assignment.
            userCertData = null;

            try
            {
                // Simulate the userCertificate value with a self-signed certificate.
                using (var privateKey = new System.Security.Cryptography.RSACng(2048))
                {
                    string distinguishedName = "CN=" + accountGuid;
                    var request = new CertificateRequest(new X500DistinguishedName(distinguishedName),
                        privateKey,
                        System.Security.Cryptography.HashAlgorithmName.SHA256,
                        System.Security.Cryptography.RSASignaturePadding.Pkcs1);
                    var certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow, DateTimeOffset.UtcNow.AddYears(2));
                    // RawData is the DER encoding of the certificate; the private key is discarded
                    // when the using block ends, so only the public certificate leaves this
                    // method.
                    userCertData = Convert.ToBase64String(certificate.RawData);
                    return true;
                }
            }
            catch (Exception ex)
            {
                VerboseWriter($"Failed to generate userCertificate for {accountGuid}: {ex}");
                tsLog.TraceSupportError($"Generating Dummy User Certificate: Failed to generate userCertificate for {accountGuid}. Exception: {ex.Message}.");
                Log.TraceErr($"Generating Dummy User Certificate: Failed to generate userCertificate for {accountGuid}. Exception: {ex}.");
                return false;
            }
        }
    }
}
