/*
 * Implements a PowerShell cmdlet that takes existing Active Directory accounts into an identity
 * pool. It locks the pool, asks the service for its capabilities, and validates the requested
 * names. It then changes each valid account's password in AD to a newly generated one and stores
 * the account with that password through the service proxy. The ValidateAddList and
 * AddIdentityUnique capabilities choose between two validation calls and between two storage
 * paths: a per-account password with one AddIdentity call each, or one shared password with
 * batched AddIdentities calls. Per-account failures are gathered into one
 * AccountOperationDetailedSummary, and the pool lock is released in a finally block.
 */
using Obrotro.ADIdentity.DataModel;
using Obrotro.ADIdentity.Logic.Utilities.ComputerAccount;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Utils.SecretBuffer;
using Obrotro.Xaxd.Utils.Strings;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using System.Security;

namespace Obrotro.ADIdentity.Sdk.Commands
{
    /// <summary>
    ///     <para type="synopsis">Creates (adds) an AD account in the specified identity pool.</para>
    ///     <para type="description">
    ///         The lock that is obtained via the LockIdentityPool function is needed for this operation for the following reason :
    ///         1) For Plugin adding to Database operation does not guarantee the uniformity amongst the poolsize, quantity, nextpasswordchangeand
    ///         account be due for reset for each of the accounts in the group, that this particular operation works on.
    ///         - This restriction can be removed when functionality to add accounts to the database is modified
    ///         e.g. in one SQL db call per group rather than one at a time per account.
    ///         In many user environments, we will not support this yet and hence we need the identity pool
    ///         lock to prevent what might appear to be an account leak (even though it is simply the function not
    ///         doing the reset operation at this point).
    ///     </para>
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "AcctADAccount")]
    [OutputType(typeof(AccountOperationDetailedSummary))]
    public class AddAcctADAccountCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Parameter set names. PowerShell binds either the pool name or the pool UID, and the
        /// property from the other set keeps its default value; both are still passed to every
        /// proxy call.
        /// </summary>
        private const string ByPoolNameAndAccountName = "ByPoolNameAndAccountName";
        private const string ByPoolUidAndAccountName = "ByPoolUidAndAccountName";
        /// <summary>
        /// Largest number of identities sent in one AddIdentities call on the shared-password path.
        /// For example, 2500 changed accounts are sent as three calls of 1000, 1000 and 500.
        /// </summary>
        private const int BatchSize = 1000;
        
        /// <summary>
        ///     <para type="description">The identity pool name in the database.</para>
        /// </summary>
        [Parameter(Mandatory = true, Position = 1, ParameterSetName = ByPoolNameAndAccountName, ValueFromPipelineByPropertyName = true)]
        [ValidateLength(1, 64)]
        public string IdentityPoolName { get; set; }

        /// <summary>
        ///     <para type="description">The identity pool UID in the database.</para>
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = ByPoolUidAndAccountName, ValueFromPipelineByPropertyName = true)]
        public Guid IdentityPoolUid { get; set; }

        /// <summary>
        ///     <para type="description">The SamAccountName of the Active Directory account. If the SamAccountName is greater than 16 characters it will not be loaded in AD Identity Service.</para>
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = ByPoolNameAndAccountName)]
        [Parameter(Mandatory = true, ParameterSetName = ByPoolUidAndAccountName)]
        [PSObjectToADAccountNameConverter]
        public string[] ADAccountName { get; set; }

        /// <summary>
        ///     <para type="description">Password must be in plain text. Cmdlet will generate a random password if left empty.</para>
        ///     <para type="description">This parameter is optional. For security reasons password type 'SecureString' is recommended.</para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public string Password { get; set; }

        /// <summary>
        ///     <para type="description">Password must be in SecureString type. Cmdlet will generate a random password if left empty.</para>
        ///     <para type="description">This parameter is optional.</para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public SecureString SecurePassword { get; set; }

        /// <summary>
        ///     <para type="description">User name to use when setting the user account's password in the local Active drectory.</para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public string ADUserName { get; set; }

        /// <summary>
        ///     <para type="description">Password for the user account to be used to set the user's local Active Directory account's password.</para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public SecureString ADPassword { get; set; }

        /// <summary>
        ///     <para type="description">Switch to indicate whether active directory modification should be done using service account. It will get the local stored credentials and perform the work.</para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter UseServiceAccount { get; set; }

        /// <summary>
        /// Runs the whole add under the pool lock: lock, read capabilities, validate, change
        /// passwords in AD, store in the database, write the summary, then unlock. A failure before
        /// any account is handled is returned as a non-success ReturnRecord. Once the summary stage
        /// is reached, the method returns Success even if every account failed, because per-account
        /// failures travel only inside the summary object.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // One tracing activity spans the whole run. On the AddIdentityUnique path, a nested
            // activity is started per account.
            using (ADActivitySource.StartActivity("AddADAccounts", System.Diagnostics.ActivityKind.Internal))
            {
                // Placeholder value; every step below overwrites it with the status of the latest
                // proxy call, and that status is returned on early exit.
                ReturnRecord returnValue = ReturnRecord.CreateRecord(AdIdentityStatus.Success);
                // Set to true only after the lock is acquired, so a failed lock attempt never
                // leads to an unlock call in the finally block.
                bool unlockIdentityPoolInFinallyBlock = false;
                SecureString password = null;
                // Built once for all log messages, for example "svc01, svc02". The null check
                // keeps the logging working even though the parameter is mandatory.
                string adAccountNameForLogging = ADAccountName != null ? string.Join(", ", ADAccountName) : "";

                try
                {
                    tsLog.TraceSupportInfo($"Adding ADAccount: Started. {nameof(ADAccountName)}: {adAccountNameForLogging}. " +
                        $"{nameof(IdentityPoolName)}: {IdentityPoolName}. {nameof(IdentityPoolUid)}: {IdentityPoolUid}.");

                    // Collects every per-account failure from validation, the AD password change
                    // and the database add. It ends up in the summary written to the pipeline.
                    IList<AccountError> accountErrors = new List<AccountError>();

                    VerboseWriter("Locking Identity Pool.");
                    tsLog.TraceSupportInfo($"Locking the IdentityPool for Adding ADAccount: {nameof(ADAccountName)}: {adAccountNameForLogging}. " +
                        $"{nameof(IdentityPoolName)}: {IdentityPoolName}. {nameof(IdentityPoolUid)}: {IdentityPoolUid}.");
                    // The invocation name and LoggingId are passed along with the pool key. The
                    // same values are given to UnlockIdentityPool in the finally block.
                    returnValue = Proxy.LockIdentityPool(IdentityPoolName, IdentityPoolUid, MyInvocation.InvocationName, LoggingId);
                    // This return happens before the flag below is set, so the finally block skips
                    // the unlock.
                    if (!returnValue.Matches(AdIdentityStatus.Success))
                    {
                        VerboseWriter("Unable to Lock Identity Pool for adding accounts:" + returnValue);
                        tsLog.TraceSupportError($"Locking the IdentityPool for Adding ADAccount: Failed. Unable to Lock Identity Pool for account creation. " +
                            $"{nameof(ReturnRecord)}: {returnValue}. {nameof(ADAccountName)}: {adAccountNameForLogging}. {nameof(IdentityPoolName)}: {IdentityPoolName}. " +
                            $"{nameof(IdentityPoolUid)}: {IdentityPoolUid}.");
                        return returnValue;
                    }

                    // From here on, every return, exception or normal exit passes through the
                    // finally block, which unlocks the pool.
                    unlockIdentityPoolInFinallyBlock = true;

                    tsLog.TraceSupportInfo($"Getting capabilities from service for Adding ADAccount: {nameof(ADAccountName)}: {adAccountNameForLogging}. " +
                        $"{nameof(IdentityPoolName)}: {IdentityPoolName}. {nameof(IdentityPoolUid)}: {IdentityPoolUid}.");
                    // The capability list decides two branches further down: which validation call
                    // is made and how accounts are stored.
                    returnValue = Proxy.GetServiceAddedCapability(out var capabilities);
                    if (!returnValue.Matches(AdIdentityStatus.Success))
                    {
                        VerboseWriter("Unable to get capabilities from service:" + returnValue);
                        tsLog.TraceSupportError($"Getting capabilities from service for Adding ADAccount. Unable to get capabilities. {nameof(ReturnRecord)}: {returnValue}. " +
                            $"{nameof(ADAccountName)}: {adAccountNameForLogging}. {nameof(IdentityPoolName)}: {IdentityPoolName}. {nameof(IdentityPoolUid)}: {IdentityPoolUid}");
                        return returnValue;
                    }

                    tsLog.TraceSupportInfo($"Validating Accounts for Adding ADAccount: {nameof(ADAccountName)}: {adAccountNameForLogging}. " +
                        $"{nameof(IdentityPoolName)}: {IdentityPoolName}. {nameof(IdentityPoolUid)}: {IdentityPoolUid}.");
                    List<AccountDetails> validatedAccounts;
                    // Both validation calls take the same arguments and differ only in their
                    // result shape. The first yields an enumerable of accounts; the second yields
                    // a keyed collection that is read through Values.
                    if (capabilities.Contains("ValidateAddList"))
                    {
                        returnValue = Proxy.ValidateAccountsForAddList(out var accounts, IdentityPoolName, IdentityPoolUid, ADAccountName, LoggingId);
                        if (!returnValue.Matches(AdIdentityStatus.Success))
                        {
                            VerboseWriter("Validating the accounts for Add failed with result " + returnValue.ReturnValue);
                            tsLog.TraceSupportError($"Validating Accounts for Adding ADAccount. Failed. {nameof(ReturnRecord)}: {returnValue}. " +
                                $"{nameof(ADAccountName)}: {adAccountNameForLogging}. {nameof(IdentityPoolName)}: {IdentityPoolName}. {nameof(IdentityPoolUid)}: {IdentityPoolUid}");
                            return returnValue;
                        }

                        // Copied into a List so that ForEach and repeated Where filtering work the
                        // same way on both branches.
                        validatedAccounts = accounts.ToList();
                    }
                    else
                    {
                        returnValue = Proxy.ValidateAccountsForAdd(out var accounts, IdentityPoolName, IdentityPoolUid, ADAccountName, LoggingId);
                        if (!returnValue.Matches(AdIdentityStatus.Success))
                        {
                            VerboseWriter("Validating the accounts for Add failed with result " + returnValue.ReturnValue);
                            tsLog.TraceSupportError($"Validating Accounts for Adding ADAccount. Failed. {nameof(ReturnRecord)}: {returnValue}. " +
                                $"{nameof(ADAccountName)}: {adAccountNameForLogging}. {nameof(IdentityPoolName)}: {IdentityPoolName}. {nameof(IdentityPoolUid)}: {IdentityPoolUid}");
                            return returnValue;
                        }

                        validatedAccounts = accounts.Values.ToList();
                    }

                    // An account rejected by validation still comes back in the list with
                    // AccountError set. Its error is recorded here, and both storage paths later
                    // skip it by testing AccountError for null.
                    validatedAccounts.ForEach(x =>
                    {
                        if (x.AccountError != null)
                        {
                            accountErrors.Add(x.AccountError);
                        }
                    });

                    // The password returned here may be the caller's own SecurePassword object. It
                    // is disposed in the finally block only when it is not. When neither password parameter
                    // is given, null is passed on as the current password.
                    password = GetPasswordToUse();

                    // Collects the identities that the database reports as added. They become the
                    // success array of the summary.
                    var accountSidsForUpdatingADAccountsInDb = new List<Identity>();
                    
                    VerboseWriter("Locating Identity Pool in database.");
                    // The pool record is needed for its ServiceAccountUid in the service account
                    // lookup below. A failure here returns early, and the finally block still
                    // unlocks the pool.
                    returnValue = Proxy.GetIdentityPool(out var identityPool, IdentityPoolName, IdentityPoolUid, LoggingId);
                    if (!returnValue.Matches(AdIdentityStatus.Success))
                    {
                        VerboseWriter(string.Format(CultureInfo.InvariantCulture, "Status result from GetIdentityPool is {0}", returnValue));
                        VerboseWriter("Failed to Locate Identity Pool.");
                        return returnValue;
                    }

                    ServiceAccount serviceAccount = null;
                    // The service account is looked up only when the switch is set. Later code
                    // reads serviceAccount only under the same switch, so it is non-null whenever
                    // it is used.
                    if (UseServiceAccount)
                    {
                        VerboseWriter(string.Concat("Locating IdentityPool's service account of IdentityProviderType: ", IdentityProviderType.ActiveDirectory.ToString()));
                        tsLog.TraceSupportInfo($"Locating IdentityPool's service account of IdentityProviderType: {IdentityProviderType.ActiveDirectory}. " +
                       $"{nameof(IdentityPoolName)}: {IdentityPoolName}. {nameof(IdentityPoolUid)}: {IdentityPoolUid}.");
                        // The result is a tuple. Item1 is the status and Item2 is the service
                        // account filtered to the ActiveDirectory provider type.
                        var op = Proxy.SdkFilterServiceAccountByIdentityProviderType(identityPool.ServiceAccountUid, IdentityProviderType.ActiveDirectory);
                        if (!op.Item1.Matches(AdIdentityStatus.Success))
                        {
                            VerboseWriter(string.Format(CultureInfo.InvariantCulture, "Locating service account returned an unexpected status:{0}", op.Item1));
                            return op.Item1;
                        }
                        serviceAccount = op.Item2;
                    }

                    // On this path every account gets its own generated password, changed in AD
                    // and then stored with one AddIdentity call. The account's database add is
                    // attempted only when its AD change succeeded.
                    if (capabilities.Contains("AddIdentityUnique"))
                    {
                        // Accounts already rejected by validation are skipped here; their errors
                        // were recorded earlier.
                        foreach (AccountDetails account in validatedAccounts.Where(x => x.AccountError == null))
                        {
                            // The non-domain-qualified name is used only to name the per-account
                            // activity.
                            var normalizedAccountName = IdentityCommon.NonDomainQualifiedADAccountName(account.ADAccountName);
                            using (ADActivitySource.StartActivity("AddADAccounts/" + normalizedAccountName, System.Diagnostics.ActivityKind.Internal))
                            {
                                // These tags are attached only to the log entry for the modify
                                // step below.
                                var activityTags = new Dictionary<string, object>
                                                   {
                                                       { "OperationType", "Adding ADAccount" },
                                                       { "AccountName", account.ADAccountName }
                                                   };
                                // A fresh password for each account, disposed at the end of the
                                // iteration. The same value is set in AD and then sent to the
                                // database, so the stored password matches the account's new AD
                                // password.
                                using (var newPassword = PasswordGenerator.Instance.GeneratePassword())
                                {
                                    VerboseWriter(string.Concat("Modifying the password for account ", account.ADAccountName));
                                    tsLog.WithProperties(activityTags)
                                         .TraceSupportInfo($"Modifying the account for Adding ADAccount: {nameof(ADAccountName)}: {account.ADAccountName}. " +
                                            $"{nameof(IdentityPoolName)}: {IdentityPoolName}. {nameof(IdentityPoolUid)}: {IdentityPoolUid}.");
                                    AdIdentityStatus modifyResult;
                                    Exception diagnosticInformation;

                                    // Both helpers return a FaultReport. Its Status drives success
                                    // or failure, and its Fault is kept as diagnostic information
                                    // for the error entry.
                                    if (UseServiceAccount)
                                    {
                                        VerboseWriter(string.Concat("Using service account ", serviceAccount.AccountId, " to modify the password for account ", account.ADAccountName));
                                        var result = ModifyAccountByServiceAccount(account, password, newPassword, serviceAccount);
                                        modifyResult = result.Status;
                                        diagnosticInformation = result.Fault;
                                    }
                                    else
                                    {
                                        var result = ModifyAccount(account, password, newPassword);
                                        modifyResult = result.Status;
                                        diagnosticInformation = result.Fault;
                                    }

                                    // A failed AD change is recorded with its diagnostic
                                    // exception, and the account is not added to the database. The
                                    // loop then continues with the next account.
                                    if (modifyResult != AdIdentityStatus.Success)
                                    {
                                        VerboseWriter(string.Concat("The modify operation for account ", account.ADAccountName, " failed with result ", modifyResult.ToString()));
                                        tsLog.TraceSupportError($"Modifying the account for Adding ADAccount: Failed. Result Status: {modifyResult}. " +
                                            $"{nameof(ADAccountName)}: {account.ADAccountName}. {nameof(IdentityPoolName)}: {IdentityPoolName}. {nameof(IdentityPoolUid)}: {IdentityPoolUid}.");
                                        accountErrors.Add(new AccountError
                                        {
                                            ADAccountName = account.ADAccountName,
                                            ADAccountSid = account.ADAccountSid,
                                            ErrorReason = modifyResult,
                                            DiagnosticInformation = diagnosticInformation
                                        });
                                    }
                                    else
                                    {
                                        tsLog.TraceSupportInfo($"Adding ADAccount to the database: {nameof(ADAccountName)}: {account.ADAccountName}. " +
                                            $"{nameof(IdentityPoolName)}: {IdentityPoolName}. {nameof(IdentityPoolUid)}: {IdentityPoolUid}.");
                                        Identity accountAdded;
                                        // The SecureString is turned into a buffer only for the
                                        // duration of the AddIdentity call. The buffer is disposed
                                        // right after the call.
                                        using (var newPasswordBuffer = SecretStringBuffer.FromSecureString(newPassword))
                                        {
                                            returnValue = Proxy.AddIdentity(out accountAdded, IdentityPoolUid, IdentityPoolName,
                                                                newPasswordBuffer.GetBuffer(), account, LoggingId);
                                        }

                                        // A database failure for one account becomes an error
                                        // entry whose reason is derived from the ReturnRecord. The
                                        // remaining accounts are still processed.
                                        if (!returnValue.Matches(AdIdentityStatus.Success))
                                        {
                                            tsLog.TraceSupportError($"Adding ADAccount to the database: Failed to update the database. {nameof(ADAccountName)}: {account.ADAccountName}. " +
                                                $"{nameof(IdentityPoolName)}: {IdentityPoolName}. {nameof(IdentityPoolUid)}: {IdentityPoolUid}.");
                                            accountErrors.Add(new AccountError
                                            {
                                                ADAccountName = accountAdded.ADAccountName,
                                                ADAccountSid = accountAdded.ADAccountSid,
                                                ErrorReason = IdentityCommon.GetStatusFromReturnRecord(returnValue)
                                            });
                                        }
                                        else
                                        {
                                            // Only accounts whose AD change and database add both
                                            // succeeded reach the success list.
                                            accountSidsForUpdatingADAccountsInDb.Add(accountAdded);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // On this path one generated password is shared by every account in the
                        // run. It is set on each account in AD and then stored for all of them,
                        // batch by batch.
                        using (var newPassword = PasswordGenerator.Instance.GeneratePassword())
                        {
                            // Filled by ModifyADAccounts with each account whose AD change
                            // succeeded, mapped to its state. Dictionary.Add throws
                            // ArgumentException on an equal key; that exception is logged by the
                            // catch block and rethrown.
                            var accountNameSidState = new Dictionary<Identity, ADIdentityState>();

                            // Changes the passwords in AD only. Failures go into accountErrors,
                            // and successes go into accountNameSidState for the database step
                            // below.
                            ModifyADAccounts(password, newPassword, validatedAccounts, accountErrors, accountNameSidState, serviceAccount);

                            // When every AD change failed or every account was rejected, no
                            // database call is made, and the summary holds only errors.
                            if (accountNameSidState.Count > 0)
                            {
                                VerboseWriter(string.Format(CultureInfo.InvariantCulture, "Adding {0} Identities in batches of {1}", accountNameSidState.Count, BatchSize));
                                // Working queue of the identities still to be stored. Each pass
                                // takes its batch from the front and removes it.
                                var pendingIdentities = accountNameSidState.Keys.ToList();
                                while (pendingIdentities.Count > 0)
                                {
                                    // Takes up to BatchSize identities from the front. With 2500
                                    // pending, the passes take 1000, 1000 and then 500, after
                                    // which the list is empty and the loop ends.
                                    var batch = pendingIdentities.Take(BatchSize).ToList();
                                    // The state map for exactly this batch. Because dictionary
                                    // keys are distinct, its count equals the batch size, which
                                    // the removal below relies on.
                                    var batchStates = accountNameSidState.
                                                        Where(x => batch.Contains(x.Key)).
                                                        ToDictionary(x => x.Key, x => x.Value);

                                    // Removes the entries just taken. They were taken from the
                                    // front of the list, so removing that many from index 0 drops
                                    // exactly this batch.
                                    pendingIdentities.RemoveRange(0, batchStates.Count);
                                    VerboseWriter(string.Format(CultureInfo.InvariantCulture, "Adding {0} Identities", accountNameSidState.Count));
                                    // Re-keys the batch by SID, the form AddIdentities expects.
                                    // ToDictionary throws if two identities in the batch share a
                                    // SID.
                                    var statesBySid = batchStates.ToDictionary(x => x.Key.ADAccountSid, x => x.Value);
                                    // Builds a new Identity from each account object to send,
                                    // keyed by the same SID as the states.
                                    var identitiesBySid = batchStates.ToDictionary(x => x.Key.ADAccountSid, x => new Identity(x.Key));
                                    // A new buffer is made from the same shared SecureString for
                                    // each batch, so every batch is stored with the same generated
                                    // password.
                                    using (var newPasswordBuffer = SecretStringBuffer.FromSecureString(newPassword))
                                    {
                                        tsLog.TraceSupportInfo($"Adding ADAccount to the database: {nameof(ADAccountName)}s: {adAccountNameForLogging}. " +
                                            $"{nameof(IdentityPoolName)}: {IdentityPoolName}. {nameof(IdentityPoolUid)}: {IdentityPoolUid}.");
                                        // One service call stores the whole batch with its states
                                        // and the shared password.
                                        returnValue = Proxy.AddIdentities(out var accountsAdded, IdentityPoolUid, IdentityPoolName, newPasswordBuffer.GetBuffer(),
                                            identitiesBySid, statesBySid, LoggingId);
                                        // Whatever the call reports as added is recorded before
                                        // the status is checked.
                                        accountSidsForUpdatingADAccountsInDb.AddRange(accountsAdded);
                                    }

                                    // A failed batch marks every identity in that batch as failed,
                                    // with a reason taken from the ReturnRecord. The loop then
                                    // goes on with the next batch instead of stopping.
                                    if (!returnValue.Matches(AdIdentityStatus.Success))
                                    {
                                        VerboseWriter("Adding the ADAccounts in the database failed.");
                                        tsLog.TraceSupportError($"Adding ADAccount to the database: Failed to add the ADAccounts in the database. " +
                                            $"{nameof(ADAccountName)}s: {adAccountNameForLogging}. {nameof(IdentityPoolName)}: {IdentityPoolName}. " +
                                            $"{nameof(IdentityPoolUid)}: {IdentityPoolUid}.");
                                        foreach (var account in batchStates.Keys)
                                        {
                                            accountErrors.Add(new AccountError
                                            {
                                                ADAccountName = account.ADAccountName,
                                                ADAccountSid = account.ADAccountSid,
                                                ErrorReason = IdentityCommon.GetStatusFromReturnRecord(returnValue)
                                            });
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Combines the successfully stored identities with every error gathered from
                    // validation, AD changes and database adds.
                    var returnRecord = new AccountOperationDetailedSummary(accountSidsForUpdatingADAccountsInDb.ToArray(), accountErrors);

                    // Each failure is also echoed to the verbose stream with its name, SID and
                    // reason.
                    accountErrors.ToList().ForEach(x=> VerboseWriter(
                        "Failed to Add account with name: " + x.ADAccountName + " and SID: " + x.ADAccountSid + " failed reason : "
                        + x.ErrorReason.ToString()));

                    // The detailed summary is the cmdlet's pipeline output, matching the declared
                    // OutputType.
                    WriteObject(returnRecord);

                    // Success here means the run completed. Individual account failures are
                    // reported only inside the summary written above.
                    return ReturnRecord.CreateRecord(AdIdentityStatus.Success);
                }
                catch (Exception ex)
                {
                    // Logs the message to the support trace and the full exception to the general
                    // log. The exception is then rethrown unchanged, after the finally block has
                    // unlocked the pool.
                    tsLog.TraceSupportError($"Adding ADAccount: Failed with unexpected exception. {nameof(ADAccountName)}: {adAccountNameForLogging}. " +
                        $"{nameof(IdentityPoolName)}: {IdentityPoolName}. {nameof(IdentityPoolUid)}: {IdentityPoolUid}. {nameof(Exception)}: {ex.Message}.");
                    Log.TraceErr($"Adding ADAccount: Failed with unexpected exception. {nameof(ADAccountName)}: {adAccountNameForLogging}. " +
                        $"{nameof(IdentityPoolName)}: {IdentityPoolName}. {nameof(IdentityPoolUid)}: {IdentityPoolUid}. {nameof(Exception)}: {ex}.");
                    throw;
                }
                finally
                {
                    if (!ReferenceEquals(password, SecurePassword)) password?.Dispose();

                    // Runs on every exit after the lock was taken, including early returns from
                    // validation, pool lookup and service account lookup, and exceptions.
                    if (unlockIdentityPoolInFinallyBlock == true)
                    {
                        VerboseWriter("Unlocking Identity Pool.");
                        tsLog.TraceSupportInfo($"Unlocking the IdentityPool for Adding ADAccount: {nameof(ADAccountName)}: {adAccountNameForLogging}. " +
                            $"{nameof(IdentityPoolName)}: {IdentityPoolName}. {nameof(IdentityPoolUid)}: {IdentityPoolUid}.");
                        // The result of the unlock call is not checked; the run's outcome is
                        // already decided at this point.
                        Proxy.UnlockIdentityPool(IdentityPoolName, IdentityPoolUid, MyInvocation.InvocationName, LoggingId);
                    }

                    // Written on every exit path, including a failed lock, so each start entry in
                    // the trace has a matching finish entry.
                    tsLog.TraceSupportInfo($"Adding ADAccount: Finished. {nameof(ADAccountName)}: {adAccountNameForLogging}. " +
                        $"{nameof(IdentityPoolName)}: {IdentityPoolName}. {nameof(IdentityPoolUid)}: {IdentityPoolUid}.");
                }
            }
        }

        /// <summary>
        /// Changes one account's AD password through the service using the pool's service account,
        /// with both passwords passed as char arrays. A status of InvalidParametersForADOperation
        /// throws the reported fault, which ends the whole run through the catch block in Process.
        /// Every other status is returned and recorded as a per-account error by the caller.
        /// </summary>
        private FaultReport ModifyAccountByServiceAccount(AccountDetails account, SecureString originalPassword, SecureString newPassword, ServiceAccount serviceAccount)
        {
            // originalPassword is null when neither password parameter was given; it is passed on
            // to PasswordContainer as is.
            char[] currentPassword = PasswordContainer.FromSecureString(originalPassword).Password;

            char[] newGeneratedPassword = PasswordContainer.FromSecureString(newPassword).Password;

            // The short account name is used only in the log message below. The proxy call
            // receives the full AccountDetails.
            var normAdAccountName = IdentityCommon.NonDomainQualifiedADAccountName(account.ADAccountName);
            var result = Proxy.ModifyAccountByServiceAccount(account, currentPassword, newGeneratedPassword,
                account.TenantId, LoggingId, serviceAccount.ServiceAccountUid);
            if (result.Status == AdIdentityStatus.InvalidParametersForADOperation)
            {
                Log.TraceErr($"Adding ADAccount by service account {serviceAccount.AccountId}: Failed with unexpected exception. {nameof(ADAccountName)}: {normAdAccountName}. " +
                          $"{nameof(IdentityPoolName)}: {IdentityPoolName}. {nameof(IdentityPoolUid)}: {IdentityPoolUid}. {nameof(Exception)}: {result.Fault}.");
                // Rethrows the exception object carried in the report, so the caller's per-account
                // error handling is bypassed for this status.
                throw result.Fault;
            }

            return result;
        }

        /// <summary>
        /// Does the AD half of the shared-password path and leaves the database untouched. It fills
        /// two collections owned by the caller: failures go into accountErrorsList, and accounts
        /// whose password change succeeded go into accountNameSidStateList for the batched add.
        /// </summary>
        private void ModifyADAccounts(SecureString originalPassword, SecureString newPassword, IEnumerable<AccountDetails> validatedAccounts, IList<AccountError> accountErrorsList, IDictionary<Identity, ADIdentityState> accountNameSidStateList, ServiceAccount serviceAccount)
        {
            VerboseWriter("Modifying each account that passed validation to reset/change its password in AD.");
            foreach (AccountDetails account in validatedAccounts)
            {
                // Accounts rejected by validation were already recorded as errors in Process and
                // are skipped here.
                if (account.AccountError == null)
                {
                    VerboseWriter(string.Concat("Modifying the password for account ", account.ADAccountName));

                    tsLog.TraceSupportInfo($"Modifying the account for Adding ADAccount: {nameof(ADAccountName)}: {account.ADAccountName}. " +
                        $"{nameof(IdentityPoolName)}: {IdentityPoolName}. {nameof(IdentityPoolUid)}: {IdentityPoolUid}.");
                    AdIdentityStatus modifyResult;
                    Exception diagnosticInformation;

                    // serviceAccount is non-null under this switch, because Process returns early
                    // when the lookup fails.
                    if (UseServiceAccount)
                    {
                        VerboseWriter(string.Concat("Using service account ", serviceAccount.AccountId,
                                                    " to modify the password for account ", account.ADAccountName));
                        var result = ModifyAccountByServiceAccount(account, originalPassword, newPassword, serviceAccount);
                        modifyResult = result.Status;
                        diagnosticInformation = result.Fault;
                    }
                    else
                    {
                        var result = ModifyAccount(account, originalPassword, newPassword);
                        modifyResult = result.Status;
                        diagnosticInformation = result.Fault;
                    }

                    if (modifyResult != AdIdentityStatus.Success)
                    {
                        VerboseWriter(string.Concat("The modify operation for account ", account.ADAccountName,
                            " failed with result ", modifyResult.ToString()));
                        tsLog.TraceSupportError($"Modifying the account for Adding ADAccount: Failed. {nameof(ADAccountName)}: {account.ADAccountName}. " +
                            $"Result Status: {modifyResult}. {nameof(IdentityPoolName)}: {IdentityPoolName}. {nameof(IdentityPoolUid)}: {IdentityPoolUid}.");
                        accountErrorsList.Add(new AccountError
                        {
                            ADAccountName = account.ADAccountName,
                            ADAccountSid = account.ADAccountSid,
                            ErrorReason = modifyResult,
                            DiagnosticInformation = diagnosticInformation
                        });
                    }
                    else
                    {
                        // The account itself becomes the dictionary key, typed as Identity. Its
                        // State is paired with it and later sent to AddIdentities.
                        accountNameSidStateList.Add(account, account.State);
                    }
                }
            }
        }

        /// <summary>
        /// Changes the password directly through the AD abstraction rather than the service. It
        /// passes the non-domain-qualified name, the account's domain and domain controller hint,
        /// and the optional ADUserName and ADPassword credentials, which stay null when not given.
        /// VerboseWriter is passed as the callback for progress messages.
        /// </summary>
        private FaultReport ModifyAccount(AccountDetails account, SecureString originalPassword, SecureString newPassword)
        {
            var normAdAccountName = IdentityCommon.NonDomainQualifiedADAccountName(account.ADAccountName);
            return Abstraction.ModifyAccount(
                normAdAccountName, originalPassword, newPassword, account.Domain, account.DomainControllerHint, ADUserName, ADPassword, VerboseWriter);
        }

        /// <summary>
        /// Chooses the current password to hand to the AD change. SecurePassword wins over
        /// Password, and null means no current password was supplied.
        /// </summary>
        private SecureString GetPasswordToUse()
        {
            // The caller's own object is returned without copying, which is why the finally block
            // in Process leaves it undisposed.
            if (SecurePassword != null)
            {
                return SecurePassword;
            }
            else if (Password != null)
            {
                // A new SecureString built from the plain-text parameter. This is the object the
                // finally block disposes after the run.
                return new SecretStringBuffer(Password.ToCharArray()).AsSecureString;
            }
            else
            {
                // With neither parameter set, null flows through to both modify helpers as the
                // current password.
                return null;
            }
        }
    }
}
