/*
 * Removes AD computer accounts from an identity pool as a PowerShell cmdlet, batching pipeline
 * input by pool. Process collects account names or SIDs into AccumulatedNames. When the pool
 * identity changes between records, Process first runs ProcessAll for the previous pool's batch;
 * EndProcessing runs it for the last batch and turns batch-level failures into terminating errors.
 * ProcessAll locks the pool, has the service validate the batch, runs ProcessRemoval to delete or
 * disable each valid account in AD, removes the surviving identities from the database, writes an
 * AccountOperationSummary and unlocks the pool in a finally block. The pool copies and the
 * accumulated list are the state these calls share.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Security;
using System.Globalization;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.ADIdentity.DataModel;
using Obrotro.ADIdentity.Logic.Utilities.ComputerAccount;
using Obrotro.Fma.Sdk.Utilities.StringInterpolation;
using System.Linq;
using System.Diagnostics;

namespace Obrotro.ADIdentity.Sdk.Commands
{
    /// <summary>
    /// Command lets to delete AD accounts of a Identitypool
    /// </summary>
    /// 
    [Cmdlet( VerbsCommon.Remove, "AcctADAccount", SupportsShouldProcess = false )]
    [OutputType( typeof( AccountOperationSummary ) )]
    public class RemoveAcctADAccountCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Parameter set names. Process and ProcessAll switch on them to tell whether
        /// AccumulatedNames holds account names or SIDs; the Name/Uid half only decides which pool
        /// parameter is bound.
        /// </summary>
        private const string ByPoolNameAndAccountName = "ByPoolNameAndAccountName";
        private const string ByPoolNameAndAccountSid = "ByPoolNameAndAccountSid";
        private const string ByPoolUidAndAccountName = "ByPoolUidAndAccountName";
        private const string ByPoolUidAndAccountSid = "ByPoolUidAndAccountSid";
        /// <summary>
        /// Backing value for ParamSetName; while it is null or empty, PowerShell's bound parameter
        /// set is used instead.
        /// </summary>
        private string paramSetName;
        /// <summary>
        /// Comma-joined ADAccountName and ADAccountSid values, assigned in EndProcessing and read
        /// only in log messages.
        /// </summary>
        private string adAccountName;
        private string adAccountSid;

        /// <summary>
        /// Name of the IdentityPool
        /// </summary>
        [Parameter( Position = 1, Mandatory = true, ParameterSetName = ByPoolNameAndAccountName )]
        [Parameter( Position = 1, Mandatory = true, ParameterSetName = ByPoolNameAndAccountSid )]
        [ValidateLength( 1, 64 )]
        public string IdentityPoolName { get; set; }

        /// <summary>
        /// Uid of the IDentityPool
        /// </summary>
        [Parameter( Mandatory = true, ParameterSetName = ByPoolUidAndAccountName, ValueFromPipelineByPropertyName = true)]
        [Parameter( Mandatory = true, ParameterSetName = ByPoolUidAndAccountSid, ValueFromPipelineByPropertyName = true )]
        public Guid IdentityPoolUid { get; set; }

        /// <summary>
        /// NetBIOS name of the AD account to delete from the Identity Pool
        /// </summary>
        [Parameter( Mandatory = true, ParameterSetName = ByPoolNameAndAccountName )]
        [Parameter( Mandatory = true, ParameterSetName = ByPoolUidAndAccountName )]
        [PSObjectToADAccountNameConverter]
        public string[] ADAccountName { get; set; }

        /// <summary>
        /// The Sid of the AD account to delete from the Identity Pool.
        /// </summary>
        [Parameter( Mandatory = true, ParameterSetName = ByPoolUidAndAccountSid, ValueFromPipelineByPropertyName = true )]
        [Parameter(Mandatory = true, ParameterSetName = ByPoolNameAndAccountSid, ValueFromPipelineByPropertyName = true)]
        [PSObjectToADAccountSidConverter]
        public string[] ADAccountSid { get; set; }
        
        /// <summary>
        /// The Username used to connect to the AD/AAD for the delete operation, This is not required by default and when using the service account
        /// </summary>
        [Parameter( Mandatory = false )]
        public string ADUserName { get; set; }

        /// <summary>
        /// The Password used to connect to the AD/AAD for the delete operation, This is not required by default and when using the service account
        /// </summary>
        [Parameter( Mandatory = false )]
        public SecureString ADPassword { get; set; }

        /// <summary>
        /// The removal option is used to specify what to do with the AD Account when the IdentityPool is deleted.
        /// </summary>
        [Parameter( Mandatory = false )]
        public ADIdentityRemoveAccountOption RemovalOption { get; set; }

        /// <summary>
        /// Should the removal be forced even if the account is in use
        /// </summary>
        [Parameter( Mandatory = false )]
        public SwitchParameter Force { get; set; }
        
        /// <summary>
        /// The operation will be done using a service account as opposed to the cloud connector machine account, cannot be used an ADUserName and ADPassword together
        /// </summary>
        [Parameter( Mandatory = false )]
        public SwitchParameter UseServiceAccount { get; set; }

        /// <summary>
        /// Returns paramSetName when it is non-empty, otherwise PowerShell's ParameterSetName, so
        /// assigning null or an empty string restores the bound set.
        /// </summary>
        internal string ParamSetName
        {
            get
            {
                if ( string.IsNullOrEmpty( paramSetName ) )
                {
                    return ParameterSetName;
                }
                return paramSetName;
            }
            set
            {
                paramSetName = value;
            }
        }

        /// <summary>
        /// Names or SIDs of the current pool's batch in arrival order; ProcessAll sends them to
        /// validation as one array and uses their count as the summary's total.
        /// </summary>
        internal List<string> AccumulatedNames { get; set; }
        
        /// <summary>
        /// uniquely identifies the identity pool by (pool uid &amp; name)
        /// </summary>
        private string IdentityPoolNameCopy { get; set; }
        /// <summary>
        /// Guid.Empty until the first record is processed, and it stays empty when the pool is
        /// given by name, because IdentityPoolUid is then never bound.
        /// </summary>
        private Guid IdentityPoolUidCopy { get; set; }

        /// <summary>
        /// CmdletsBase class State logic
        /// </summary>
        protected override void BeginProcessing()
        {
            // A fresh list is created for each invocation. Process appends to it for every
            // pipeline record, and EndProcessing handles the last pool's batch at once.
            AccumulatedNames = new List<string>();
            base.BeginProcessing();
        }

        /// <summary>
        /// CmdletsBase class State logic
        /// </summary>
        /// <returns></returns>
        protected override ReturnRecord Process()
        {
            // Process gathers input, and removal happens in EndProcessing, or here when the
            // pool changes between pipeline records. Every non-name parameter set is treated
            // as SID input.
            ReturnRecord batchResult = null;
            // Example: two records for pool A bring accounts a1 and a2, then a record for pool B
            // arrives. On B's record the list holds a1 and a2 and the copies still name A, so the
            // batch is removed from A before B's accounts are added. On the first record the list
            // is empty, so the default copies never trigger a batch run.
            if ( AccumulatedNames.Count > 0 &&
                 ( IdentityPoolUidCopy != IdentityPoolUid || IdentityPoolNameCopy != IdentityPoolName ) )
            {
                // ProcessAll reads the copies, which still name the previous pool, so this call
                // must come before the copies are overwritten below. Its summary is written to the
                // pipeline from inside ProcessAll.
                batchResult = ProcessAll();
                // A new list is started so the accounts just handled are not sent again in
                // EndProcessing.
                AccumulatedNames = new List<string>();
            }

            switch ( ParamSetName )
            {
                case ByPoolNameAndAccountName:
                case ByPoolUidAndAccountName:
                    AccumulatedNames.AddRange( ADAccountName );
                    break;
                default:
                    AccumulatedNames.AddRange( ADAccountSid );
                    break;
            }

            // The current record's pool identity is kept, so the accumulated accounts are
            // removed from that pool.
            IdentityPoolNameCopy = IdentityPoolName;
            IdentityPoolUidCopy = IdentityPoolUid;

            // A failed batch result is returned only after the current record's accounts are
            // queued, so those accounts still stay in the new batch.
            if ( batchResult != null && !batchResult.IsSuccess )
                return batchResult;

            return ReturnRecord.CreateRecord( ReturnCode.Success );
        }
        
        /// <summary>
        /// CmdletsBase class State logic
        /// </summary>
        protected override void EndProcessing()
        {
            // The using declaration disposes the activity whether EndProcessing returns normally
            // or throws.
            using var _ = ADActivitySource.StartActivity( "RemoveADAccounts" );
            ReturnRecord result = null;
            
            // These reflect only the arrays bound for the last record, not the whole
            // AccumulatedNames batch; a null array becomes an empty string.
            adAccountName = ADAccountName is null ? "" : string.Join(", ", ADAccountName);
            adAccountSid = ADAccountSid is null ? "" : string.Join(", ", ADAccountSid);

            try
            {
                // NumberOfAccountsToRemove counts the last record's name array, or its SID array
                // when no names are bound. It can be smaller than AccumulatedNames.Count when
                // several records feed one pool.
                tsLog.WithProperties(new Dictionary<string, object>
                {
                    {"OperationType", "Removing ADAccounts"},
                    {"IdentityPoolName", IdentityPoolName},
                    {"NumberOfAccountsToRemove", ADAccountName?.Length ?? ADAccountSid?.Length ?? 0}
                }).TraceSupportInfo(msg =>
                    msg.Append($"Removing ADAccount: Started. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}."));
                // ProcessAll catches exceptions from its own body, so the catches below see
                // exceptions from the logging calls here or from the unlock in ProcessAll's
                // finally block.
                result = ProcessAll();
                tsLog.TraceSupportInfo(msg =>
                    msg.Append($"Removing ADAccount: Finished. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}."));
            }
            // Handle a Base communication exception that is not due to a Fault
            catch ( CommunicationException ce )
            {
                tsLog.TraceSupportError(err => err.Append($"Removing ADAccount: Failed with Communication Exception. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}. CommunicationException: {ce.Message}."));
                Log.TraceErr(err => err.Append($"Removing ADAccount: Failed with Communication Exception. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}. CommunicationException: {ce}."));
                // ThrowTerminatingError throws, so a null result never reaches the IsSuccess check
                // below.
                ThrowTerminatingError( ce.CreateErrorRecord( ReturnCode.ConnectionToSdkWasInterrupted ) );
            }
            // Handle Any other exception 
            catch ( Exception ex )
            {
                // Every other exception is reported as UnexpectedSdkException; this catch has to
                // stay after the more specific CommunicationException one.
                tsLog.TraceSupportError(err => err.Append($"Removing ADAccount: Failed with Exception. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}. CommunicationException: {ex.Message}."));
                Log.TraceErr(err => err.Append($"Removing ADAccount: Failed with Exception. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}. CommunicationException: {ex}."));
                ThrowTerminatingError( ex.CreateErrorRecord( ReturnCode.UnexpectedSdkException ) );
            }

            // ProcessAll returns Success even when individual accounts fail, because those
            // failures go into the summary. This branch runs only for batch-level failures: lock,
            // capability query, validation, pool lookup, service account lookup, or an exception
            // caught inside ProcessAll.
            if ( !result.IsSuccess )
            {
                tsLog.TraceSupportError(err => err.Append($"Removing ADAccount: Failed. ReturnRecord: {result}. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}."));
                ThrowTerminatingError( CreateErrorRecordForReturnRecord( result ) );
            }

            // Reached only on success, since every failure path above throws.
            base.EndProcessing();
        }

        /// <summary>
        /// Runs one batch against the pool in IdentityPoolNameCopy and IdentityPoolUidCopy. The
        /// steps are lock, validate, AD step, database removal and summary. Per-account failures
        /// are gathered into accountErrorsList and the method still returns Success. Every early
        /// return after the lock, and every caught exception, still unlocks through the finally
        /// block.
        /// </summary>
        protected ReturnRecord ProcessAll()
        {
            // Set only after a successful lock, so the finally block never unlocks a pool this
            // call did not lock.
            var identityPoolLockedForAccountDeletion = false;
            // Create a list to hold the errors encountered.
            var accountErrorsList = new List<AccountError>();
            var validatedAccountsList = new List<AccountDetails>();
            int totalAccownts;

            try
            {
                // The identity pool will be locked with the Logical Delete state to ensure that no new indentities are allocated while the accounts are being removedfrom the database 
                VerboseWriter( "Locking Identity Pool." );
                
                tsLog.TraceSupportInfo(msg =>
                    msg.Append(
                        $"Locking the IdentityPool for removing ADAccount: ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}."));

                // Proxy calls use the copies, not the live parameters, so a batch run from Process
                // targets the previous pool. The log lines show the current parameter values.
                var result = Proxy.LockIdentityPool( IdentityPoolNameCopy, IdentityPoolUidCopy,
                    MyInvocation.InvocationName, LoggingId );

                if ( !result.Matches( AdIdentityStatus.Success ) )
                {
                    tsLog.TraceSupportError(msg =>
                        msg.Append(
                            $"Locking the IdentityPool for removing ADAccount: Failed to lock IdentityPool for account deletion. ReturnRecord: {result}. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}."));
                    
                    VerboseWriter(
                        $"Unable to Lock Identity Pool for account deletion ({result}).");
                    // Returned before the lock flag is set, so no unlock is attempted.
                    return result;
                }

                identityPoolLockedForAccountDeletion = true;

                // The total is the raw input count taken before validation, and the summary's
                // success count is derived from it.
                totalAccownts = AccumulatedNames.Count;

                tsLog.TraceSupportInfo(msg =>
                    msg.Append(
                        $"Getting capabilities from service for removing ADAccount: ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}."));
                
                // Call the new operation to get the capabilities from the service and see if validate accounts as a list 
                result = Proxy.GetServiceAddedCapability( out string[] serviceCapabilities );
                
                if ( !result.Matches( AdIdentityStatus.Success ) )
                {
                    tsLog.TraceSupportError(msg =>
                        msg.Append(
                            $"Getting capabilities from service for removing ADAccount: Unable to get capabilities from service. ReturnRecord: {result}. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}."));
                    
                    VerboseWriter( "Unable to get capabilities from service:" + result );
                    return result;
                }

                tsLog.TraceSupportInfo(msg =>
                    msg.Append(
                        $"Validating Accounts for removing ADAccount: ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}."));
                
                // When the service advertises ValidateRemoveList, validated accounts come back as
                // an array; otherwise they come back keyed in a dictionary and only its values are
                // kept. Both calls get the same arguments. The boolean is true when
                // AccumulatedNames holds SIDs, and an unset Force switch converts to false.
                if ( serviceCapabilities.Contains( "ValidateRemoveList" ) )
                {
                    var theList = Array.Empty<AccountDetails>();
                    // This switch has no default. For a set name outside the four, result keeps
                    // the capability call's Success and theList stays empty, so nothing is
                    // removed.
                    switch ( ParamSetName )
                    {
                        case ByPoolUidAndAccountName:
                        case ByPoolNameAndAccountName:
                            result = Proxy.ValidateAccountsForRemovalList( out theList, false,
                                IdentityPoolNameCopy, IdentityPoolUidCopy, AccumulatedNames.ToArray(), (bool)Force,
                                RemovalOption, LoggingId );
                            break;
                        case ByPoolUidAndAccountSid:
                        case ByPoolNameAndAccountSid:
                            result = Proxy.ValidateAccountsForRemovalList( out theList, true,
                                IdentityPoolNameCopy, IdentityPoolUidCopy, AccumulatedNames.ToArray(), (bool)Force,
                                RemovalOption, LoggingId );
                            break;
                    }

                    if ( !result.Matches( AdIdentityStatus.Success ) )
                    {
                        tsLog.TraceSupportError(msg =>
                            msg.Append(
                                $"Validating Accounts for removing ADAccount: Failed. ReturnRecord: {result}. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}."));
                        
                        return result;
                    }

                    validatedAccountsList = theList.ToList();
                }
                else
                {
                    var dict = new Dictionary<string, AccountDetails>();
                    // As above, a set name outside the four leaves dict as the empty dictionary
                    // created here.
                    switch ( ParamSetName )
                    {
                        case ByPoolUidAndAccountName:
                        case ByPoolNameAndAccountName:
                            result = Proxy.ValidateAccountsForRemoval( out dict, false,
                                IdentityPoolNameCopy, IdentityPoolUidCopy, AccumulatedNames.ToArray(), (bool)Force,
                                RemovalOption, LoggingId );

                            break;
                        case ByPoolUidAndAccountSid:
                        case ByPoolNameAndAccountSid:
                            result = Proxy.ValidateAccountsForRemoval( out dict, true,
                                IdentityPoolNameCopy, IdentityPoolUidCopy, AccumulatedNames.ToArray(), (bool)Force,
                                RemovalOption, LoggingId );

                            break;
                    }

                    if ( !result.Matches( AdIdentityStatus.Success ) )
                    {
                        tsLog.TraceSupportError(msg =>
                            msg.Append(
                                $"Validating Accounts for removing ADAccount: Failed. ReturnRecord: {result}. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}."));

                        return result;
                    }

                    validatedAccountsList = dict.Values.ToList();
                }

                // Validation reports per-account problems through AccountError rather than by
                // failing the call. Those errors are collected here, and ProcessRemoval skips
                // those accounts.
                validatedAccountsList.ForEach( x =>
                {
                    if ( x.AccountError != null )
                        accountErrorsList.Add( x.AccountError );
                } );
                
                #region Delete from AD
                
                // dictionary to store account SID->status(Active, Logical_Delete, Logical_Disable) for removing from database
                var accountNameSidStateList = new Dictionary<Identity, ADIdentityState>();
                
                tsLog.TraceSupportInfo(msg =>
                    msg.Append($"Removing ADAccount in AD: ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}."));

                // The pool record supplies the ServiceAccountUid and WorkgroupMachine values used
                // below.
                VerboseWriter( "Locating Identity Pool in database." );
                // Get the identity pool object to pass to our method
                result = Proxy.GetIdentityPool( out IdentityPool identityPool, IdentityPoolNameCopy, IdentityPoolUidCopy,
                    LoggingId );

                // if failed to get identity pool throw out
                if ( !result.Matches( AdIdentityStatus.Success ) )
                {
                    VerboseWriter(string.Format( CultureInfo.InvariantCulture, "Status result from GetIdentityPool is {0}", result ));
                    VerboseWriter( "Failed to Locate Identity Pool." );
                    return result;
                }

                ServiceAccount serviceAccount = null;
                // With UseServiceAccount, the pool's service account is filtered by the
                // ActiveDirectory provider type. Without it, serviceAccount stays null and the AD
                // step runs through Abstraction with ADUserName and ADPassword.
                if ( UseServiceAccount )
                {
                    VerboseWriter( $"Locating IdentityPool's service account of IdentityProviderType: {IdentityProviderType.ActiveDirectory}" );
                    
                    tsLog.TraceSupportInfo(msg =>
                        msg.Append(
                            $"Locating IdentityPool's service account of IdentityProviderType: {IdentityProviderType.ActiveDirectory}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}."));

                    // Item1 is the status and Item2 the service account. A failed status returns
                    // before any AD or database change, and the pool is still unlocked.
                    var tuple = Proxy.SdkFilterServiceAccountByIdentityProviderType(
                        identityPool.ServiceAccountUid, IdentityProviderType.ActiveDirectory );
                    
                    if ( !tuple.Item1.Matches( AdIdentityStatus.Success ) )
                    {
                        VerboseWriter(string.Format( CultureInfo.InvariantCulture, "Locating service account returned an unexpected status:{0}", tuple.Item1 ));
                        return tuple.Item1;
                    }

                    serviceAccount = tuple.Item2;
                }

                // ProcessRemoval appends AD-step failures to accountErrorsList and fills
                // accountNameSidStateList with the accounts ready for database removal.
                ProcessRemoval( validatedAccountsList, accountErrorsList, accountNameSidStateList, serviceAccount );
                // Distinct reasons from both validation and the AD step, so reasons X, X, Y become
                // X, Y. With no errors an empty array is sent.
                var healthStatuses = accountErrorsList.Select(x => x.ErrorReason.ToString()).Distinct().ToArray();
                // Health is reported only when a service account was used and the pool is not a
                // workgroup pool; the call's return value is not checked.
                if (UseServiceAccount && !identityPool.WorkgroupMachine)
                {
                    Proxy.SetServiceAccountHealthStatusBySdk(serviceAccount.ServiceAccountUid, healthStatuses);
                }

                // When no account got this far, RemoveIdentities is skipped and result still holds
                // GetIdentityPool's Success, so the failure check below passes.
                if ( accountNameSidStateList.Count > 0 )
                {
                    // Both maps are keyed by SID. ToDictionary throws on a duplicate SID, and the
                    // catch below turns that into RemoveIdentityFailed for the whole batch. The
                    // service receives Identity instances built from each key, not the
                    // AccountDetails objects.
                    var accountSidStateList = accountNameSidStateList.ToDictionary( x => x.Key.ADAccountSid, x => x.Value );
                    var identityBySid = accountNameSidStateList
                        .ToDictionary( x => x.Key.ADAccountSid, x => new Identity( x.Key ) );
                    
                    tsLog.TraceSupportInfo(msg =>
                        msg.Append(
                            $"Removing ADAccount from the database: ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}."));
                    
                    result = Proxy.RemoveIdentities( IdentityPoolNameCopy, IdentityPoolUidCopy, identityBySid,
                        accountSidStateList, RemovalOption, LoggingId );
                }

                if ( !result.Matches( AdIdentityStatus.Success ) )
                {
                    VerboseWriter( "Removing the ADAccounts from the database failed." );
                    tsLog.TraceSupportError(msg =>
                        msg.Append(
                            $"Removing ADAccount from the database: Failed. ReturnRecord: {result}. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}."));

                    // A database failure marks every account that passed the AD step as failed,
                    // with the status mapped from result. This includes accounts already deleted
                    // or disabled in AD.
                    accountErrorsList.AddRange(accountNameSidStateList.Keys.Select(identity => new AccountError()
                            {
                                ADAccountName = identity.ADAccountName, ADAccountSid = identity.ADAccountSid, ErrorReason = IdentityCommon.GetStatusFromReturnRecord(result)
                            })
                    );
                }
                
                #endregion

                var operationSummary = new AccountOperationSummary( accountErrorsList );
                // Example: 5 inputs, 1 validation error and 1 AD failure leave 5 - 2 = 3
                // successes. If the database removal then fails for those 3, the errors reach 5
                // and the count is 0.
                operationSummary.SuccessfulAccountsCount = totalAccownts - accountErrorsList.Count;
                
                accountErrorsList.ForEach( x => VerboseWriter( "Failed to Remove account with name: " + x.ADAccountName + " and SID: " + x.ADAccountSid + " failed reason : " + x.ErrorReason) );
                
                // One summary is written per batch, so a pipeline spanning several pools outputs
                // several summaries.
                WriteObject(operationSummary);
            }
            catch ( Exception exception )
            {
                tsLog.TraceSupportError(msg =>
                    msg.Append(
                        $"Removing ADAccount: Failed to process with exception. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}. Exception: {exception.Message}."));
                
                Log.TraceErr(msg =>
                    msg.Append(
                        $"Removing ADAccount: Failed to process with exception. ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}. Exception: {exception}."));

                VerboseWriter( string.Format( CultureInfo.InvariantCulture, "Error occurred {0}", exception ) );
                // An exception abandons the rest of the batch without writing a summary and
                // becomes RemoveIdentityFailed. This includes the fault DeleteAccount or
                // DisableAccount throws for InvalidParametersForADOperation.
                return ReturnRecord.CreateRecord( AdIdentityStatus.RemoveIdentityFailed );
            }
            finally
            {
                // After we have finished with removal unlock the identity pool
                if ( identityPoolLockedForAccountDeletion )
                {
                    // An exception from UnlockIdentityPool escapes ProcessAll. EndProcessing
                    // catches it, while the call in Process has no catch around it.
                    VerboseWriter( "Unlocking Identity Pool." );
                    tsLog.TraceSupportInfo(msg =>
                        msg.Append(
                            $"Unlocking the IdentityPool for removing ADAccount: ADAccountName: {adAccountName}. ADAccountSid: {adAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}."));

                    Proxy.UnlockIdentityPool( IdentityPoolNameCopy, IdentityPoolUidCopy, MyInvocation.InvocationName,
                        LoggingId );
                }
            }

            // Reached only when the try block completed, so per-account failures still produce
            // Success here.
            return ReturnRecord.CreateRecord( AdIdentityStatus.Success );
        }

        /// <summary>
        /// Only accounts that passed validation (no AccountError) are acted on, so an account
        /// already in accountErrorsList never gets a second error entry from DeleteAccount or
        /// DisableAccount. An account is added to accountNameSidStateList only when adStepPassed stays
        /// true, that is, when the AD step succeeded or was skipped.
        /// </summary>
        private void ProcessRemoval( IEnumerable<AccountDetails> validatedAccountsList,
            IList<AccountError> accountErrorsList, IDictionary<Identity, ADIdentityState> accountNameSidStateList, ServiceAccount serviceAccount )
        {
            foreach ( var accountDetails in validatedAccountsList.Where( x => x.AccountError == null ) )
            {
                // adStepPassed starts true, so an account that skips the AD step still goes to the
                // database removal. This happens for a workgroup machine, a RemovalOption whose
                // value is 0, or an empty account name.
                var adStepPassed = true;
                // The stripped name is used for the activity name and log properties; the
                // emptiness check below tests the original ADAccountName.
                var accountName = accountDetails.ADAccountName.NonDomainQualifiedADAccountName();
                
                // The per-account activity covers only the AD step; the database bookkeeping below
                // runs after the activity is disposed.
                using ( ADActivitySource.StartActivity("RemoveAdAccount/" + accountName) )
                {
                    tsLog.WithProperties( new Dictionary<string, object>
                    {
                        { "OperationType", "Removing ADAccount" },
                        { "ComputerName", accountName },
                        { "RemovalOption", RemovalOption }
                    } ).TraceSupportInfo( msg => msg.Append( $"Removing Account {accountName}" ) );

                    // If it is a domain joined machine then we want to use the DC to delete the account as we cannot delete accounts if the machine account secret is incorrect so instead we'll use PDC
                    // if it is a workgroup machine we  delete the account using the client as in this case the PDC does nto have the account at all
                    if ( !accountDetails.WorkgroupMachine &&
                         RemovalOption != ADIdentityRemoveAccountOption.None && !string.IsNullOrEmpty( accountDetails.ADAccountName ) )
                    {
                        // RemovalOption values other than Delete and Disable reach no case, so no
                        // AD call is made and adStepPassed stays true.
                        switch ( RemovalOption )
                        {
                            case ADIdentityRemoveAccountOption.Delete:
                                adStepPassed = DeleteAccount( accountDetails, serviceAccount, accountErrorsList );
                                break;
                            case ADIdentityRemoveAccountOption.Disable:
                                adStepPassed = DisableAccount( accountDetails, serviceAccount, accountErrorsList );
                                break;
                        }
                    }
                }

                // A failed AD step was already recorded by DeleteAccount or DisableAccount, so
                // here the account is only kept out of database removal.
                if ( !adStepPassed )
                    continue;
                
                tsLog.TraceSupportInfo(msg =>
                    msg.Append(
                        $"Removing ADAccount in AD: Deleted/Disabled account. State: {accountDetails.State}. ADAccountName: {accountDetails.ADAccountName}. ADAccountSid: {accountDetails.ADAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}."));

                // Each AccountDetails is added directly as an Identity key together with its
                // current State. Add throws if the key is already present, and ProcessAll's catch
                // then ends the batch.
                accountNameSidStateList.Add( accountDetails, accountDetails.State );
            }
        }


        /// <summary>
        /// Deletes one computer account in AD and returns whether it succeeded, appending one
        /// AccountError with the status and fault on failure. With UseServiceAccount, the proxy
        /// performs the delete with the service account ProcessAll looked up under the same switch.
        /// Otherwise Abstraction.DeleteAccount runs with the optional ADUserName and ADPassword,
        /// passing VerboseWriter as its output callback.
        /// </summary>
        private bool DeleteAccount(AccountDetails accountDetails,
            ServiceAccount serviceAccount, IList<AccountError> accountErrorsList)
        {
            var netBIOSAccountName = accountDetails.ADAccountName.NonDomainQualifiedADAccountName();
            AdIdentityStatus status;
            Exception exception;
            if (UseServiceAccount)
            {
                VerboseWriter($"Using service account {serviceAccount.AccountId} to delete AD account {netBIOSAccountName}");
                var faultReport = Proxy.DeleteComputerAccountByServiceAccount(
                    netBIOSAccountName,
                    accountDetails.Domain,
                    accountDetails.DomainControllerHint,
                    accountDetails.TenantId,
                    LoggingId,
                    serviceAccount.ServiceAccountUid);
                // This status is not recorded per account. The fault is thrown instead, which
                // stops ProcessRemoval and ends the whole batch in ProcessAll's catch.
                if (faultReport.Status == AdIdentityStatus.InvalidParametersForADOperation)
                {
                    Log.TraceErr(msg => msg.Append($"Removing AdAccount in AD by service account {serviceAccount.AccountId}: Failed with unexpected exception. ADAccountName: {netBIOSAccountName}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}. Exception: {faultReport.Fault}."));

                    throw faultReport.Fault;
                }
                // retain previous behavior in which exception is thrown on abstract API failure
                status = faultReport.Status;
                exception = faultReport.Fault;
            }
            else
            {
                var faultReport = Abstraction.DeleteAccount(netBIOSAccountName, accountDetails.Domain,
                    accountDetails.DomainControllerHint, VerboseWriter, ADUserName, ADPassword);
                status = faultReport.Status;
                exception = faultReport.Fault;
            }
            if (status != AdIdentityStatus.Success)
            {
                tsLog.TraceSupportError(msg =>
                    msg.Append(
                        $"Removing ADAccount in AD: Failed to delete account. Status: {status}. Fault: {exception}. ADAccountName: {accountDetails.ADAccountName}. ADAccountSid: {accountDetails.ADAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}."));

                accountErrorsList.Add(new AccountError
                {
                    ADAccountName = accountDetails.ADAccountName,
                    ADAccountSid = accountDetails.ADAccountSid,
                    ErrorReason = status,
                    DiagnosticInformation = exception
                });
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Follows DeleteAccount step for step but disables the account, through the proxy's
        /// disable call with a service account or Abstraction.DisableAccount otherwise. The same
        /// InvalidParametersForADOperation throw and the same single AccountError on other failures
        /// apply.
        /// </summary>
        private bool DisableAccount(AccountDetails accountDetails,
            ServiceAccount serviceAccount, IList<AccountError> accountErrorsList)
        {
            var netBIOSAccountName = accountDetails.ADAccountName.NonDomainQualifiedADAccountName();
            AdIdentityStatus status;
            Exception exception;
            if (UseServiceAccount)
            {
                VerboseWriter($"Using service account {serviceAccount.AccountId} to disable AD account {netBIOSAccountName}");
                var faultReport = Proxy.DisableComputerAccountByServiceAccount(
                    netBIOSAccountName,
                    accountDetails.Domain,
                    accountDetails.DomainControllerHint,
                    accountDetails.TenantId,
                    LoggingId,
                    serviceAccount.ServiceAccountUid);
                // As in DeleteAccount, this status throws instead of adding an AccountError, so
                // the remaining accounts in the batch are not processed.
                if (faultReport.Status == AdIdentityStatus.InvalidParametersForADOperation)
                {
                    Log.TraceErr(msg => msg.Append($"Disabling AdAccount in AD by service account {serviceAccount.AccountId}: Failed with unexpected exception. ADAccountName: {netBIOSAccountName}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}. Exception: {faultReport.Fault}."));

                    throw faultReport.Fault;
                }
                // retain previous behavior in which exception is thrown on abstract API failure
                status = faultReport.Status;
                exception = faultReport.Fault;
            }
            else
            {
                var faultReport = Abstraction.DisableAccount(netBIOSAccountName, accountDetails.Domain,
                    accountDetails.DomainControllerHint, VerboseWriter, ADUserName, ADPassword);
                status = faultReport.Status;
                exception = faultReport.Fault;
            }
            if (status != AdIdentityStatus.Success)
            {
                tsLog.TraceSupportError(msg =>
                    msg.Append(
                        $"Removing ADAccount in AD: Failed to disable account. Status: {status}. Fault: {exception}. ADAccountName: {accountDetails.ADAccountName}. ADAccountSid: {accountDetails.ADAccountSid}. IdentityPoolName: {IdentityPoolName}. IdentityPoolUid: {IdentityPoolUid}."));

                accountErrorsList.Add(new AccountError
                {
                    ADAccountName = accountDetails.ADAccountName,
                    ADAccountSid = accountDetails.ADAccountSid,
                    ErrorReason = status,
                    DiagnosticInformation = exception
                });
                return false;
            }
            return true;
        }
    }
}
