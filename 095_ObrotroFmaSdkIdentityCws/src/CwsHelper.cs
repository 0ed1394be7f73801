/*
 * Turns identity SDK requests into blocking calls on the identity, ticketing, directory and CWS
 * services for Active Directory users, computers, domains, forests, containers and sites. Most
 * Call methods check forest and domain names and take a transaction id from the caller, the
 * current Activity or a new GUID. They store each SecureString encrypted as a ticket via
 * StorePasswordAsync and send the returned key instead, then build a fresh client and block on its
 * task in WaitForTask, using the AsyncLocal timeout from SetRequestTimeOutMs or else the settings
 * value. HandleAggregateException maps IdentityException status codes to SDK exceptions; other
 * failures are logged with a customer-id prefix and rethrown.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.Cws.Api.CipConfigurationModels;
using Obrotro.CloudServices.Cws.ApiClient;
using Obrotro.CloudServices.Directory.Api.Client;
using Obrotro.CloudServices.Identity.Api;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using Obrotro.CloudServices.Ticketing.ApiClient;
using Obrotro.Fma.Sdk.Identity.Common;
using Obrotro.Fma.Sdk.Identity.Interface;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.Sids;
using Obrotro.Xaxd.DistributedTracing;
using Obrotro.Xaxd.Utils.Strings;
using Obrotro.Security;
using AddTicketModel = Obrotro.CloudServices.Ticketing.ApiClient.Models.AddTicketModel;
using TicketDataItemModel = Obrotro.CloudServices.Ticketing.ApiClient.Models.TicketDataItemModel;
using TicketType = Obrotro.CloudServices.Ticketing.ApiClient.Models.TicketType;
using UserModel = Obrotro.CloudServices.Directory.Api.Client.Models.UserModel;
using UsersModel = Obrotro.CloudServices.Directory.Api.Client.Models.UsersModel;

namespace Obrotro.Fma.Sdk.Identity.Cws;

/// <summary>
/// Holds no client between calls: every method builds its own client inside a using block and
/// disposes it before returning, so concurrent calls, such as the parallel forest loop in
/// GetAllDomainsAmongKnownForests, never share one. The state that request paths read is the
/// settings object, the static process name and the static AsyncLocal timeout.
/// </summary>
internal class CwsHelper : IDisposable
{
    /// <summary>
    /// Set once by Dispose and read only there, so a second Dispose returns at once; no other
    /// method checks it, and requests still run after disposal.
    /// </summary>
    private bool _disposed;
    /// <summary>
    /// Supplies every service URI, the service key parameters, the customer id used for log
    /// prefixes and tenant URI rewriting, the default wait timeout, and the EncodeUriPath,
    /// CacheAllForestDomains and PublicServiceUris options.
    /// </summary>
    private readonly Settings _settings;
    private readonly HashSet<string> _agentList;

    /// <summary>
    /// Read once per process when the type is first used, then sent as the X-XD-CallerProcess
    /// header on ticketing, directory, CWS and service-details requests and handed to every
    /// identity client.
    /// </summary>
    private static readonly string ProcessName = Process.GetCurrentProcess().ProcessName;
    /// <summary>
    /// Static, but AsyncLocal: a value set through SetRequestTimeOutMs is seen by WaitForTask only
    /// in the same async flow and in flows started from it afterwards, so one caller's override
    /// does not change another caller's wait. Null means the settings timeout applies.
    /// </summary>
    private static readonly AsyncLocal<int?> _requestTimeOutMs = new();

    /// <summary>
    /// Only stores the settings; clients are created later, one per call, so nothing about the
    /// service URIs or keys is checked here.
    /// </summary>
    internal CwsHelper(Settings settings)
    {
        _settings = settings;
        _agentList = new HashSet<string>();
    }

    /// <summary>
    /// Every client except the tenant directory client authenticates with these parameters;
    /// GetDirectoryClientForTenant takes the caller's parameters instead.
    /// </summary>
    private ServiceKeyParameters GetServiceKeyParameters()
    {
        return _settings.ServiceKeyParams;
    }

    /// <summary>
    /// Builds a new identity client for one call; callers wrap it in using and dispose it.
    /// methodName defaults to the calling member through CallerMemberName, but the Call methods
    /// pass their own names explicitly, and the name feeds the trace context and the log line.
    /// customHttpHandler and disposeHandler pass straight through; every caller in this class
    /// leaves them at null and true.
    /// </summary>
    internal IIdentityClient GetIdentityClient(
        [CallerMemberName] string methodName = "",
        HttpMessageHandler customHttpHandler = null,
        bool disposeHandler = true,
        string transactionId = null)
    {
        // The trace-context client is the inner layer and receives the transaction id, which is
        // null when a caller passes only the method name, as the two entity enumeration methods
        // do.
        IIdentityClient identityClient = new TraceContextIdentityClient(_settings.IdentityUri,
            GetServiceKeyParameters(), methodName, ProcessName, customHttpHandler, disposeHandler, transactionId);

        // With EncodeUriPath on, the URI-encoding client wraps the trace-context client, so
        // requests go through the encoding layer first and the caller's using block disposes the
        // wrapper.
        if (_settings.EncodeUriPath)
        {
            identityClient = new UriEncodingIdentityClient(identityClient);
        }
        // Unlike the other client factories, this log line starts with the method name rather than
        // a transaction id.
        mtTraceMsg($@"CwsHelper.{methodName} | CwsHelper:GetIdentityClient creating client for IdentityUri {_settings.IdentityUri}");
        return identityClient;
    }

    /// <summary>
    /// Builds a ticketing client for one password store or removal; the caller owns and disposes
    /// it.
    /// </summary>
    private TicketingClient GetTicketingClient([CallerMemberName] string methodName = "", string transactionId = null)
    {
        var ticketingClient = new TicketingClient(_settings.TicketingUri, GetServiceKeyParameters());
        // Attaches the transaction-id and caller-process headers and gets back the "id |
        // CwsHelper.method" prefix, which is logged as its own line.
        string message = AddTransactionIdHeader(ticketingClient, methodName, transactionId);
        mtTraceMsg(message);
        // transactionId here is the caller's value; when it was null or empty,
        // AddTransactionIdHeader generated an id only in its own parameter copy, so this line
        // shows a blank id while the header and the line above carry the generated one.
        mtTraceMsg($@"{transactionId} | CwsHelper:GetTicketingClient creating client for TicketingUri {_settings.TicketingUri}");
        return ticketingClient;
    }

    /// <summary>
    /// Builds a directory client against the customer's own directory URI and service key;
    /// GetUniversalClaimsUsers uses it when no tenant is given.
    /// </summary>
    private DirectoryClient GetDirectoryClient([CallerMemberName] string methodName = "", string transactionId = null)
    {
        var directoryClient = new DirectoryClient(_settings.DirectoryUri, GetServiceKeyParameters());
        string message = AddTransactionIdHeader(directoryClient, methodName, transactionId);
        mtTraceMsg(message);
        mtTraceMsg($@"{transactionId} | CwsHelper:GetDirectoryClient creating client for DirectoryUri {_settings.DirectoryUri}");
        return directoryClient;
    }

    /// <summary>
    /// Builds a directory client for another tenant by rewriting the configured directory URI and
    /// authenticating with that tenant's key parameters rather than the customer's.
    /// </summary>
    private DirectoryClient GetDirectoryClientForTenant(string tenantId, ServiceKeyParameters tenantServiceKeyParameters, [CallerMemberName] string methodName = "", string transactionId = null)
    {
        // string.Replace swaps every ordinal occurrence of the customer id, not just one path
        // segment: with CustomerId "cust1" and tenantId "ten9", a URI containing "/cust1/" gets
        // "/ten9/". If the id does not occur, the URI is unchanged and the request goes to the
        // customer's own directory with the tenant's key. A null CustomerId makes Replace throw
        // ArgumentNullException.
        string serviceUri = _settings.DirectoryUri.Replace(_settings.CustomerId, tenantId);

        var directoryClient = new DirectoryClient(serviceUri, tenantServiceKeyParameters);
        string message = AddTransactionIdHeader(directoryClient, methodName, transactionId);
        mtTraceMsg(message);
        mtTraceMsg($@"{transactionId} | CwsHelper:GetDirectoryClientForTenant creating client for DirectoryUri {serviceUri}");
        return directoryClient;
    }


    /// <summary>
    /// Builds a CWS client, used here for auth-domain and CIP configuration lookups; the caller
    /// owns and disposes it.
    /// </summary>
    private CwsClient GetCwsClient([CallerMemberName] string methodName = "", string transactionId = null)
    {
        var cwsClient = new CwsClient(_settings.CwsUri, GetServiceKeyParameters());
        string message = AddTransactionIdHeader(cwsClient, methodName, transactionId);
        mtTraceMsg(message);
        mtTraceMsg($@"{transactionId} | CwsHelper:GetCwsClient creating client for CwsUri {_settings.CwsUri}");
        return cwsClient;
    }

    /// <summary>
    /// Builds a client for one public service entry found by GetServiceDetails, bound to the
    /// customer id and to the URI string taken from the settings dictionary.
    /// </summary>
    private ServiceDetailsClient GetServiceDetailsClient(string serviceUri, [CallerMemberName] string methodName = "", string transactionId = null)
    {
        // new Uri(string) throws UriFormatException for a relative or malformed value, so a bad
        // dictionary entry fails here before any request is made; the null second argument is
        // passed as is.
        var serviceDetailsClient = new ServiceDetailsClient(_settings.CustomerId, null, new Uri(serviceUri), GetServiceKeyParameters());
        string message = AddTransactionIdHeader(serviceDetailsClient, methodName, transactionId);
        mtTraceMsg(message);
        mtTraceMsg($@"{transactionId} | CwsHelper:GetServiceDetailsClient creating client for ServiceUri {serviceUri}");
        return serviceDetailsClient;
    }

    /// <summary>
    /// Shared by the non-identity client factories: fixes the transaction id the request will carry
    /// and adds the caller-process header. The id comes from the caller when non-empty, else from
    /// the current Activity, else from a new GUID, so two clients built without an id and without
    /// an Activity get different ids.
    /// </summary>
    private static string AddTransactionIdHeader(ServiceClient client, string methodName, string transactionId = null)
    {
        if (string.IsNullOrEmpty(transactionId))
        {
            transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
        }

        // A fresh settings object is set each time, so the client carries exactly these two
        // values: the incoming transaction id and a single X-XD-CallerProcess header.
        client.SetRequestSettings(new RequestSettings
        {
            IncomingHeaders = new IncomingHeaders { TransactionId = transactionId },
            Headers = new[]
            {
                new KeyValuePair<string, string>("X-XD-CallerProcess", ProcessName)
            }
        });

        // Returned for logging only; with transactionId "abc" and methodName "GetCwsClient" the
        // result is "abc | CwsHelper.GetCwsClient".
        return $"{transactionId} | CwsHelper.{methodName}";
    }

    /// <summary>
    /// Turns a password into a one-off key: a fresh key encrypts the password, the ticket is stored
    /// under the key's hash, and only the raw key goes back to the caller to pass on to identity
    /// calls. Returns null, not an exception, when AddTicketAsync returns null. Tickets are
    /// single-use with lifetime 0 unless the caller says otherwise, and each Call method stores a
    /// new one for every request it makes.
    /// </summary>
    internal async Task<string> StorePasswordAsync(SecureString password, string transactionId = null,
                                                    bool isSingleUse = true, int lifeTime = 0, CancellationToken? cancellationToken = default)
    {
        try
        {
            // A new key is made on every call and is not kept by this class; only its hash becomes
            // the ticket id and only the encrypted value is sent.
            var key = CredentialSecurity.GenerateKey();
            var hashKey = CredentialSecurity.HashKey(key);
            // ToManagedString turns the SecureString into a managed string, which Encrypt protects
            // with the same key whose hash names the ticket.
            var encryptedPassword = CredentialSecurity.Encrypt(key, password.ToManagedString());
            using (TicketingClient client = GetTicketingClient("StorePasswordAsync", transactionId))
            {
                AddTicketModel ticket = new()
                {
                    Id = hashKey,
                    Type = isSingleUse ? TicketType.SingleUse : TicketType.Regular,
                    Lifetime = lifeTime,
                    DataItems = new[]
                    {
                        new TicketDataItemModel()
                        {
                            // The single data item is named Password and holds the encrypted
                            // value; the raw key itself is never placed in the ticket.
                            Name = "Password",
                            Value = encryptedPassword,
                        }
                    }
                };
                // A null CancellationToken? becomes CancellationToken.None. Any non-null
                // AddTicketAsync result counts as success and yields the key.
                // ConfigureAwait(false) keeps the continuation off the caller's context, which
                // matters because StorePassword and the Call methods block on this task.
                return await client.AddTicketAsync(ticket, cancellationToken ?? CancellationToken.None).ConfigureAwait(false) != null ? key : null;
            }
        }
        catch (AggregateException ae)
        {
            // Handle stops at the first IdentityException by throwing CwsIdentityException with
            // its message, detail, status code and inner exception; any other inner exception
            // makes the predicate return false, and Handle then throws a new AggregateException of
            // those. Exceptions thrown inside this catch do not reach the catch below.
            ae.Handle(x =>
            {
                if (x is IdentityException identityException)
                {
                    throw new CwsIdentityException(identityException.Message, identityException.Detail,
                        identityException.StatusCode, identityException.InnerException);
                }

                return false;
            });

            throw ae.Flatten().InnerException;
        }
        catch (Exception ex)
        {
            // Any other failure is rethrown as a plain Exception carrying only the inner
            // exception's message when there is one, else its own message; the original type,
            // stack and inner exception are not kept, so callers cannot catch specific types from
            // this method.
            throw new Exception(ex.InnerException?.Message ?? ex.Message);
        }
    }

    /// <summary>
    /// Blocking form of StorePasswordAsync, waited with the same timeout rule as every request. The
    /// argument order differs from the async form, which takes transactionId second, and no
    /// cancellation token is passed.
    /// </summary>
    internal string StorePassword(SecureString password, bool isSingleUse = true, int lifeTime = 0, string transactionId = null)
    {
        return WaitForTask(StorePasswordAsync(password, transactionId, isSingleUse, lifeTime));
    }

    /// <summary>
    /// Deletes a ticket by id and reports the outcome as a bool instead of throwing: true once
    /// RemoveTicketAsync completes, false after logging any exception.
    /// </summary>
    internal async Task<bool> RemovePasswordAsync(string id, string transactionId = null)
    {
        try
        {
            using (TicketingClient client = GetTicketingClient("RemovePasswordAsync", transactionId))
            {
                await client.RemoveTicketAsync(id, false);
                return true;
            }
        }
        catch (Exception ex)
        {
            // Every failure is logged with the id and swallowed, so callers only ever see false.
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("Failed to remove password of id: {0}, encountered unexpected exception : {1}", id, ex);
            return false;
        }
    }

    /// <summary>
    /// Blocking form of RemovePasswordAsync; failures inside the removal come back as false rather
    /// than as exceptions.
    /// </summary>
    internal bool RemovePassword(string id, string transactionId = null)
    {
        return WaitForTask(RemovePasswordAsync(id, transactionId));
    }

    /// <summary>
    /// Translates the service's logon error into the SDK credential error. InvalidUsername and
    /// LogonFailure both give InvalidCredentials, so callers cannot tell an unknown user from
    /// a bad password. Any reason not listed gives Unknown.
    /// </summary>
    private static CredentialError GetCredentialError(LogonUserErrorReason cwsLogonError)
    {
        CredentialError reason;
        switch (cwsLogonError)
        {
            case LogonUserErrorReason.InvalidUsername:
            case LogonUserErrorReason.LogonFailure:
                reason = CredentialError.InvalidCredentials;
                break;
            case LogonUserErrorReason.PasswordChangeRequired:
                reason = CredentialError.PasswordChangeRequired;
                break;
            case LogonUserErrorReason.AccountLocked:
                reason = CredentialError.LockedCredentials;
                break;
            case LogonUserErrorReason.PasswordExpired:
                reason = CredentialError.ExpiredPassword;
                break;
            case LogonUserErrorReason.AccountDisabled:
                reason = CredentialError.DisabledCredentials;
                break;
            case LogonUserErrorReason.AccountExpired:
                reason = CredentialError.ExpiredCredentials;
                break;
            case LogonUserErrorReason.AccountRestricted:
                reason = CredentialError.AccountRestricted;
                break;
            default:
                reason = CredentialError.Unknown;
                break;
        }
        return reason;
    }

    /// <summary>
    /// Sets the wait timeout, in milliseconds, for the current async flow only; WaitForTask prefers
    /// it over the settings value. Example: after SetRequestTimeOutMs(5000), waits in this flow use
    /// 5000; after SetRequestTimeOutMs(null) they use the configured timeout again. The field is
    /// static, so the value applies to every instance used in that flow.
    /// </summary>
    internal static void SetRequestTimeOutMs(int? value)
    {
        _requestTimeOutMs.Value = value;
    }

    /// <summary>
    /// Changes or resets an AD user's password. With oldPassword given, it calls the change
    /// operation with both passwords' keys; with oldPassword null, it calls the reset operation
    /// without an old key. The admin password is stored only when adminUserName is non-empty, while
    /// the new password is always stored. An unsuccessful result becomes an Exception carrying the
    /// error details and the transaction id.
    /// </summary>
    internal void CallForestDomainResetPassword(
        string forest,
        string domain,
        string userId,
        SecureString oldPassword,
        SecureString newPassword,
        string adminUserName,
        SecureString adminPassword,
        string directoryServerHint,
        string transactionId = null)
    {
        try
        {
            // The name checks run inside try, so these exceptions also pass through the general
            // catch, where they are logged and rethrown unchanged.
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(domain))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no domain name was specified");
            }

            // The id is fixed once here so that all password tickets share it; without this, and
            // with no current Activity, each ticket would get its own GUID from
            // AddTransactionIdHeader.
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            string oldPasswordKey = null;
            // Each password goes into its own ticket, stored one after another before the identity
            // client is built, so the admin, old and new keys are all separate.
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            if (oldPassword != null)
            {
                Task<string> oldPasswordKeyTask = StorePasswordAsync(oldPassword, transactionId);
                oldPasswordKey = WaitForTask(oldPasswordKeyTask);
            }
            Task<string> newPasswordKeyTask = StorePasswordAsync(newPassword, transactionId);
            string newPasswordKey = WaitForTask(newPasswordKeyTask);
            var identityClient = GetIdentityClient("CallForestDomainResetPassword", null, true, transactionId);
            using (identityClient)
            {
                // The branch on oldPassword picks the service call; in the reset branch the
                // old-key argument is an explicit null. The admin key stays null when no admin
                // name was given.
                var resetPasswordTask = oldPassword != null
                ? identityClient.ForestDomainChangePassword(IdentityProvider.AD, forest, domain, userId, oldPasswordKey,
                                                newPasswordKey, directoryServerHint, adminUserName, adminPasswordKey)
                : identityClient.ForestDomainResetPassword(IdentityProvider.AD, forest, domain, userId, null,
                                               newPasswordKey, directoryServerHint, adminUserName, adminPasswordKey);
                var changePasswordResult = WaitForTask(resetPasswordTask);
                // This throw happens inside try, so the general catch logs it with user, domain
                // and forest and then rethrows it.
                if (!changePasswordResult.IsSuccessful)
                {
                    throw new Exception($"ForestDomainResetPassword TransactionId [{transactionId}] - Error: {changePasswordResult.ErrorDetails}");
                }
            }
        }
        catch (AggregateException ae)
        {
            // HandleAggregateException throws the SDK exception for the first IdentityException:
            // status 400 gives IdentityLookupFailureException, 409 gives
            // IdentityAlreadyExistsException, and any other status gives CwsIdentityException.
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            // Logs and rethrows with a bare throw, so the caller gets the original exception and
            // stack.
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallForestDomainResetPassword: Failed to reset password for user {0} in domain {1} in forest {2}, " +
                                                          "encountered unexpected exception {3}", userId, domain, forest, e);
            throw;
        }
    }

    /// <summary>
    /// Authenticates an AD user against one domain of a forest, then returns the user's directory
    /// record with the group memberships from both the lookup and the logon. The password is stored
    /// as a ticket and only its key is sent. A failed logon becomes IdentityCredentialsException,
    /// whose CredentialError comes from GetCredentialError.
    /// </summary>
    internal ApiGetUsersResult CallForestDomainAuthenticate(
                string forest,
                string domain,
                string userId,
                SecureString password,
                string directoryServerHint,
                string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(domain))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no domain name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            Task<string> loginPasswordKeyTask = StorePasswordAsync(password, transactionId);
            string loginPasswordKey = WaitForTask(loginPasswordKeyTask);
            var identityClient = GetIdentityClient("CallForestDomainAuthenticate", null, true, transactionId);
            using (identityClient)
            {
                // The logon receives the password key, not the password; its result reports
                // success, the user's SID and groups, or an error reason.
                var loginTask = identityClient.ForestDomainLogonUser(
                    IdentityProvider.AD, forest, domain, userId, loginPasswordKey);
                var logonUserResult = WaitForTask(loginTask);
                if (logonUserResult.IsSuccessful)
                {
                    // The follow-up lookup uses the SID returned by the logon rather than userId.
                    // string.Empty as the admin name means no admin ticket is stored, and the
                    // transaction id is not passed on, so the lookup resolves its own from the
                    // Activity or a new GUID.
                    var result = CallGetForestDomainUser(forest, domain, logonUserResult.SecurityId,
                                                        string.Empty, null, directoryServerHint);
                    // Merges groups: lookup groups first, then logon groups, with duplicates
                    // removed ignoring case and the first spelling kept. Example: lookup
                    // ["G1","G2"] and logon ["g2","G3"] give ["G1","G2","G3"].
                    result.UserGroupList = result.UserGroupList.Concat(logonUserResult.UserGroupList).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
                    return result;
                }
                else
                {
                    // Maps the service's logon reason to the SDK's credential error; the exception
                    // message still carries the raw reason and the transaction id.
                    CredentialError credentialErrorReason = GetCredentialError(logonUserResult.ErrorDetails);
                    throw new IdentityCredentialsException(credentialErrorReason,
                        $"ForestDomainLogonUser TransactionId [{transactionId}] failed with reason: {logonUserResult.ErrorDetails}");
                }
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallForestDomainAuthenticate: Failed to auth user {0} in domain {1} in forest {2}, " +
                                                          "encountered unexpected exception {3}", userId, domain, forest, e);
            throw;
        }
    }

    /// <summary>
    /// Same flow as CallForestDomainAuthenticate at forest level: no domain name is required, the
    /// logon uses ForestLogonUser, and the follow-up lookup is CallGetForestUser by the SID the
    /// logon returned.
    /// </summary>
    internal ApiGetUsersResult CallForestAuthenticate(
                                string forest,
                                string userId,
                                SecureString password,
                                string directoryServerHint,
                                string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }

            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            Task<string> loginPasswordKeyTask = StorePasswordAsync(password, transactionId);
            string loginPasswordKey = WaitForTask(loginPasswordKeyTask);
            var identityClient = GetIdentityClient("CallForestAuthenticate", null, true, transactionId);
            using (identityClient)
            {
                var loginTask = identityClient.ForestLogonUser(IdentityProvider.AD, forest, userId, loginPasswordKey);
                var logonUserResult = WaitForTask(loginTask);
                if (logonUserResult.IsSuccessful)
                {
                    // No admin credentials and no transaction id are passed to the lookup; it
                    // resolves its own id from the Activity or a new GUID.
                    var result = CallGetForestUser(forest, logonUserResult.SecurityId, string.Empty, null, directoryServerHint);
                    result.UserGroupList = result.UserGroupList.Concat(logonUserResult.UserGroupList).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
                    return result;
                }
                else
                {
                    CredentialError credentialErrorReason = GetCredentialError(logonUserResult.ErrorDetails);
                    throw new IdentityCredentialsException(credentialErrorReason,
                    $"ForestLogonUser TransactionId [{transactionId}] failed with reason: {logonUserResult.ErrorDetails}");
                }
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallForestAuthenticate: Failed to auth user {0} in forest {1}, " +
                                                          "encountered unexpected exception {2}", userId, forest, e);
            throw;
        }
    }

    /// <summary>
    /// Looks up one user in a forest by id, optionally with nested groups, and returns it, or null
    /// when the service returns null. A user that comes back without a SecurityId is treated as
    /// missing and raises IdentityNotFoundException.
    /// </summary>
    internal ApiGetUsersResult CallGetForestUser(
                                string forest,
                                string id,
                                string adminUserName,
                                SecureString adminPassword,
                                string directoryServerHint,
                                bool includeNestedGroups = false,
                                string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            var identityClient = GetIdentityClient("CallGetForestUser", null, true, transactionId);
            using (identityClient)
            {
                var userDetails = identityClient.GetForestUser(
                    forest, adminUserName, adminPasswordKey, IdentityProvider.AD, id, includeNestedGroups: includeNestedGroups);

                var user = WaitForTask(userDetails);
                // Null passes through as null; only a non-null user with an empty or null SID is
                // rejected, after its names are logged for diagnosis.
                if (user != null && string.IsNullOrEmpty(user.SecurityId))
                {
                    mtTraceErr(
                        $"CwsHelper.CallGetForestUser: Found user Name: {user.Name}, CN: {user.CanonicalName}, DN: {user.DistinguishedName}, Domain: {user.DomainName}, Forest: {user.ForestName} without SID, treating it as non-existent user");
                    throw new IdentityNotFoundException("Lookup found the user object requested, but it does not have the needed attributes for this to usable, so treating it as non-existent user object");
                }
                return user;
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetForestUser: Failed to fetch user {0} in forest {1}, " +
                                                                                  "encountered unexpected exception {2}", id, forest, e);
            throw;
        }
    }

    /// <summary>
    /// Domain-scoped form of CallGetForestUser: it requires both forest and domain and applies the
    /// same missing-SID rule to the result. CallForestDomainAuthenticate calls it with the logon
    /// SID and no admin credentials.
    /// </summary>
    internal ApiGetUsersResult CallGetForestDomainUser(
                                    string forest,
                                    string domain,
                                    string id,
                                    string adminUserName,
                                    SecureString adminPassword,
                                    string directoryServerHint,
                                    bool includeNestedGroups = false,
                                    string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(domain))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no domain name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            var identityClient = GetIdentityClient("CallGetForestDomainUser", null, true, transactionId);
            using (identityClient)
            {
                var userDetails = identityClient.GetForestDomainUser(forest, domain, adminUserName, adminPasswordKey, IdentityProvider.AD, id, includeNestedGroups: includeNestedGroups);

                var user = WaitForTask(userDetails);
                if (user != null && string.IsNullOrEmpty(user.SecurityId))
                {
                    mtTraceErr(
                        $"CwsHelper.CallGetForestDomainUser: Found user Name: {user.Name}, CN: {user.CanonicalName}, DN: {user.DistinguishedName}, Domain: {user.DomainName}, Forest: {user.ForestName} without SID, treating it as non-existent user");
                    throw new IdentityNotFoundException("Lookup found the user object requested, but it does not have the needed attributes for this to usable, so treating it as non-existent user object");
                }
                return user;
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetForestDomainUser: Failed to fetch user {0} domain {1} in forest {2}, " +
                                                                                  "encountered unexpected exception {3}", id, domain, forest, e);
            throw;
        }
    }

    /// <summary>
    /// The SIDs of the domain local security groups the user belongs to in the given domain.
    /// </summary>
    internal List<string> CallGetForestDomainLocalGroups(
                                    Domain domain,
                                    string id,
                                    string adminUserName,
                                    SecureString adminPassword,
                                    string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                adminPasswordKey = WaitForTask(StorePasswordAsync(adminPassword, transactionId));
            }
            using (var identityClient = GetIdentityClient("CallGetForestDomainLocalGroups", null, true, transactionId))
            {
                // The service is asked only for security groups with domain-local scope, both sent
                // as the enum names in string form.
                var groups = WaitForTask(identityClient.GetForestDomainUserGroups(domain.Forest, domain.Name, adminUserName, adminPasswordKey, IdentityProvider.AD, id,
                    groupCategory: GroupCategory.Security.ToString(), groupScope: GroupScope.DomainLocal.ToString()));
                // A null response or null item list gives an empty list rather than null, and
                // groups without a SID are dropped. Example: groups whose SIDs are "A", "" and "B"
                // give ["A","B"].
                return groups?.Items?.Where(g => !string.IsNullOrEmpty(g.SecurityId)).Select(g => g.SecurityId).ToList() ?? new List<string>();
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetForestDomainLocalGroups: Failed to fetch the local groups of user {0} in domain {1}, " +
                                                          "encountered unexpected exception {2}", id, domain.Name, e);
            throw;
        }
    }

    /// <summary>
    /// Lists users, groups or both in a forest domain, filtered by name with the given match type,
    /// optionally under one container and with paging via skip and take. Returns the items of the
    /// response, or null when the response is null.
    /// </summary>
    internal IEnumerable<ApiGetUsersResult> CallGetForestDomainUsers(
                                        string forest,
                                        string domain,
                                        Guid parentOu,
                                        string name,
                                        UserType type,
                                        PatternMatchType patternMatchType,
                                        bool? recursive,
                                        int? skip,
                                        int? take,
                                        string adminUserName,
                                        SecureString adminPassword,
                                        string directoryServerHint,
                                        string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(domain))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no domain name was specified");
            }
            // Selects the search type by the UserType bits. Without User, the search is GroupSearch,
            // even when Group is also absent. With User but without Group, it is UserSearch. With both,
            // it stays UserOrGroupSearch. Example: User|Group gives UserOrGroupSearch, User gives UserSearch, Group
            // gives GroupSearch, and 0 gives GroupSearch.
            SearchType searchType = SearchType.UserOrGroupSearch;
            if ((type & UserType.User) != UserType.User)
            {
                searchType = SearchType.GroupSearch;
            }
            else if ((type & UserType.Group) != UserType.Group)
            {
                searchType = SearchType.UserSearch;
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            string searchPattern = name.SearchPattern(patternMatchType);
            var identityClient = GetIdentityClient("CallGetForestDomainUsers", null, true, transactionId);
            using (identityClient)
            {
                // Guid.Empty means no container and is sent as null; any other value is sent in
                // its string form. The other listings follow the same rule.
                var ouuid = parentOu == Guid.Empty ? null : parentOu.ToString();
                var result = identityClient.GetForestDomainUsers(forest, domain, adminUserName, adminPasswordKey,
                    IdentityProvider.AD,
                    new RequestQueryOptions() { Container = ouuid,
                                                Filter = name.SearchPattern(patternMatchType),
                                                SearchType = searchType,
                                                Skip = skip,
                                                Take = take,
                                                Recursive = recursive
                    });
                var response = WaitForTask(result);
                return response?.Items;
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetForestDomainUsers: Failed to fetch users domain {0} in forest {1}, " +
                                                                                  "encountered unexpected exception {2}", domain, forest, e);
            throw;
        }
    }

    /// <summary>
    /// Enumerates domain users and groups, returning only the requested properties, as an
    /// EntityUsersResult. It builds one EntityEnumerationRequest carrying the admin name, the
    /// stored password key, the search type, the filter options and the requested attributes, and
    /// sends it for the forest and domain.
    /// </summary>
    internal EntityUsersResult CallGetDomainEntityUsers(
                                        string forest,
                                        string domain,
                                        Guid parentOu,
                                        string filter,
                                        UserType type,
                                        UserProperties propertiesToRetrieve,
                                        PatternMatchType patternMatchType,
                                        bool? recursive,
                                        int? skip,
                                        int? take,
                                        string adminUserName,
                                        SecureString adminPassword,
                                        string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(domain))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no domain name was specified");
            }
            // Unlike the user and machine listings, 0 leaves UserOrGroupSearch alone here. Example:
            // User|Group and 0 give UserOrGroupSearch, User gives UserSearch, Group gives GroupSearch.
            SearchType searchType = SearchType.UserOrGroupSearch;
            if ((type & (UserType.User | UserType.Group)) == UserType.User)
            {
                searchType = SearchType.UserSearch;
            }
            // After masking with User|Group the two equality tests cannot both hold, so at most
            // one of the two assignments runs.
            if ((type & (UserType.User | UserType.Group)) == UserType.Group)
            {
                searchType = SearchType.GroupSearch;
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }

            // The client gets only a method name; the transaction id resolved above reaches the
            // password ticket but is not handed to this client.
            var identityClient = GetIdentityClient("CallGetDomainEntityUsers");
            using (identityClient)
            {
                // CreateEntityAttributes turns the requested UserProperties into the attribute
                // list, and the container follows the usual rule: Guid.Empty sends null.
                var request = new EntityEnumerationRequest
                {
                    Provider = "AD",
                    Admin = adminUserName,
                    Key = adminPasswordKey,
                    SearchType = searchType,
                    QueryOptions = new FilterOptions()
                    {
                        Filter = filter.SearchPattern(patternMatchType),
                        Skip = skip,
                        Take = take,
                        Recursive = recursive,
                        Container = parentOu == Guid.Empty ? null : parentOu.ToString()
                    },
                    EntityAttributes = FmaModelToCcModelHelpers.CreateEntityAttributes(propertiesToRetrieve),
                };
                var execution = identityClient.GetForestDomainDynamicUsers(forest, domain, request);
                return WaitForTask(execution);
            }
        }
        catch (AggregateException ae)
        {
            var ex = HandleAggregateException(ae);
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CwsHelper:CallGetDomainEntityUsers() AggregateException: {0}", ex);
            throw ex;
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetDomainEntityUsers: Failed to fetch users domain {0} in forest {1}, " +
                                            "encountered unexpected exception {2}", domain, forest, e);
            throw;
        }
    }


    /// <summary>
    /// Forest-wide form of CallGetForestDomainUsers: same search-type rule, name pattern, container
    /// and paging, but no domain, and the result is returned as the service gives it instead of
    /// being unwrapped from Items.
    /// </summary>
    internal IEnumerable<ApiGetUsersResult> CallGetForestUsers(
                                        string forest,
                                        Guid parentOu,
                                        string name,
                                        UserType type,
                                        PatternMatchType patternMatchType,
                                        bool? recursive,
                                        int? skip,
                                        int? take,
                                        string adminUserName,
                                        SecureString adminPassword,
                                        string directoryServerHint,
                                        string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            SearchType searchType = SearchType.UserOrGroupSearch;
            if ((type & UserType.User) != UserType.User)
            {
                searchType = SearchType.GroupSearch;
            }
            else if ((type & UserType.Group) != UserType.Group)
            {
                searchType = SearchType.UserSearch;
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            string searchPattern = name.SearchPattern(patternMatchType);
            var identityClient = GetIdentityClient("CallGetForestUsers", null, true, transactionId);
            using (identityClient)
            {
                var ouuid = parentOu == Guid.Empty ? null : parentOu.ToString();
                var result = identityClient.GetForestUsers(
                    forest, adminUserName, adminPasswordKey, IdentityProvider.AD,
                    new RequestQueryOptions()
                    {
                        Container = ouuid,
                        Filter = name.SearchPattern(patternMatchType),
                        SearchType = searchType,
                        Skip = skip,
                        Take = take,
                        Recursive = recursive
                    });
                return WaitForTask(result);
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetForestUsers: Failed to fetch users in forest {0}, encountered unexpected exception {1}", forest, e);
            throw;
        }
    }

    /// <summary>
    /// Queries the directory service for users matching the options within the given directory
    /// context, either in the customer's own directory or in another tenant's. tenantId and
    /// tenantServiceKeyParameters must come together; one without the other throws
    /// ArgumentException before any request. Returns the found users, or an empty list when the
    /// response or its items are null.
    /// </summary>
    internal List<UserModel> GetUniversalClaimsUsers(Obrotro.CloudServices.Directory.Api.Client.Models.RequestQueryOptions requestQueryOptions, DirectoryContext directoryContext, bool includeGroupInfo, string tenantId = null, ServiceKeyParameters? tenantServiceKeyParameters = null, string transactionId = null)
    {
        // The pairing check sits outside try, so these ArgumentExceptions are neither logged nor
        // translated.
        if (!string.IsNullOrEmpty(tenantId))
        {
            if (!tenantServiceKeyParameters.HasValue)
                throw new ArgumentException($"{nameof(tenantServiceKeyParameters)} must be provided with {nameof(tenantId)}");
        }
        else if (tenantServiceKeyParameters.HasValue)
        {
            throw new ArgumentException($"{nameof(tenantId)} must be provided with {nameof(tenantServiceKeyParameters)}");
        }
        try
        {
            // Unlike most methods here, a missing id becomes a new GUID directly, without
            // consulting the current Activity.
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Guid.NewGuid().ToString();
            }
            List<UserModel> items = new List<UserModel>();
            // A null or empty tenantId selects the customer's own directory client; otherwise the
            // tenant URI rewrite and the tenant's key parameters are used.
            using (var directoryClient = string.IsNullOrEmpty(tenantId) ? GetDirectoryClient("GetUniversalClaimsUsers", transactionId)
                                                                        : GetDirectoryClientForTenant(tenantId, tenantServiceKeyParameters.Value, "GetUniversalClaimsUsers", transactionId))
            {
                Task<UsersModel> task = null;
                mtTraceMsg($"GetUniversalClaimUser: Querying TenantId:{tenantId}, Filter {requestQueryOptions.Filter} " +
                                        $"in {directoryContext.IdentityProvider} for Forest {directoryContext.Forest} Domain {directoryContext.Domain}");
                task = directoryClient.GetObjects(requestQueryOptions, directoryContext.ConvertToCcDirectoryContext(), includeGroupInfo);
                // task is assigned just above, so this null guard matters only if GetObjects
                // itself returns null.
                UsersModel userModels = task != null ? WaitForTask(task) : null; 
                if (userModels != null && userModels.Items != null)
                    items.AddRange(userModels.Items);
            }
            return items;
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("GetUniversalClaimsUsers: Failed to fetch users, encountered unexpected exception {0}", e);
            throw;
        }
    }

    /// <summary>
    /// Returns the tenant ids of auth domains whose IdpType is AzureAd, ignoring case, read from
    /// each domain's "tid" property. There is no try here, so failures reach the caller
    /// untranslated and unlogged.
    /// </summary>
    internal IEnumerable<string> GetAzureAdTenants(string transactionId = null)
    {
        List<string> tenants = new List<string>();
        using (var cwsClient = GetCwsClient("GetAzureAdTenants", transactionId))
        {
            var result = WaitForTask(cwsClient.GetAuthDomains(string.Empty));
            foreach (var authDomain in result)
            {
                if (authDomain.IdpType.Equals("AzureAd", StringComparison.OrdinalIgnoreCase))
                {
                    tenants.Add(authDomain.IdpProperties["tid"]);
                }
            }
            return tenants;
        }
    }

    /// <summary>
    /// Reads the Okta domain from the Okta CIP configuration. Any exception, including one from a
    /// null model or a failed lookup of the property, gives null, so callers cannot tell an
    /// unconfigured Okta from a failed request.
    /// </summary>
    internal string TryGetOktaDomain(string transactionId = null)
    {
        try
        {
            using (CwsClient cwsClient = GetCwsClient("TryGetOktaDomain", transactionId))
            {
                var cipConfigModel = WaitForTask(cwsClient.GetCipConfiguration("Okta"));
                return cipConfigModel.OktaProperties["oktaDomain"];
            }
        }
        catch (Exception)
        {
            return null;
        }
    }
    /// <summary>
    /// True when the Google CIP configuration request returns a non-null model; any exception gives
    /// false, the same answer as an absent configuration.
    /// </summary>
    internal bool TryGetIsGoogleConfgured(string transactionId = null)
    {
        try
        {
            using (CwsClient cwsClient = GetCwsClient("TryGetIsGoogleConfgured", transactionId))
            {
                var cipConfigModel = WaitForTask(cwsClient.GetCipConfiguration("Google"));
                return cipConfigModel != null;
            }
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Looks up one computer in a forest by id, optionally with nested groups. Unlike the user
    /// lookups there is no SecurityId check, so whatever the service returns, null included, goes
    /// back to the caller.
    /// </summary>
    internal ApiGetComputersResult CallGetForestMachine(
                                string forest,
                                string id,
                                string adminUserName,
                                SecureString adminPassword,
                                string directoryServerHint,
                                bool includeNestedGroups = false,
                                string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            var identityClient = GetIdentityClient("CallGetForestMachine", null, true, transactionId);
            using (identityClient)
            {
                var computerDetails = identityClient.GetForestComputer(forest, adminUserName, adminPasswordKey,
                    IdentityProvider.AD, id, includeNestedGroups: includeNestedGroups);
                return WaitForTask(computerDetails);
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetForestMachine: Failed to fetch machine {0} in forest {1}, " +
                                                                                  "encountered unexpected exception {2}", id, forest, e);
            throw;
        }
    }

    /// <summary>
    /// Lists computers in a forest with the same name pattern, container and paging rules as the
    /// user listings; no search type is sent, and the service's result is returned directly.
    /// </summary>
    internal IEnumerable<ApiGetComputersResult> CallGetForestMachines(
                                            string forest,
                                            Guid parentOu,
                                            string name,
                                            PatternMatchType patternMatchType,
                                            bool? recursive,
                                            int? skip,
                                            int? take,
                                            string adminUserName,
                                            SecureString adminPassword,
                                            string directoryServerHint,
                                            string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }

            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            string searchPattern = name.SearchPattern(patternMatchType);
            var identityClient = GetIdentityClient("CallGetForestMachines", null, true, transactionId);
            using (identityClient)
            {
                var ouuid = parentOu == Guid.Empty ? null : parentOu.ToString();
                var result = identityClient.GetForestComputers(
                    forest, adminUserName, adminPasswordKey, IdentityProvider.AD,
                    new RequestQueryOptions()
                    {
                        Container = ouuid,
                        Recursive = recursive,
                        Skip = skip,
                        Take = take,
                        Filter = name.SearchPattern(patternMatchType)
                    });
                return WaitForTask(result);
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetForestMachines: Failed to fetch machines in forest {0}, encountered unexpected exception {1}", forest, e);
            throw;
        }
    }

    /// <summary>
    /// Looks up one computer in a forest domain. Among the single-object lookups here it is the one
    /// that sends directoryServerHint, as the server argument, together with a resource location
    /// id, both passed through unchanged.
    /// </summary>
    internal ApiGetComputersResult CallGetForestDomainMachine(
                                        string forest,
                                        string domain,
                                        string id,
                                        string adminUserName,
                                        SecureString adminPassword,
                                        string directoryServerHint,
                                        string resourceLocation,
                                        bool includeNestedGroups = false,
                                        string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(domain))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no domain name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            var identityClient = GetIdentityClient("CallGetForestDomainMachine", null, true, transactionId);
            using (identityClient)
            {
                var computerDetails = identityClient.GetForestDomainComputer(forest, domain, adminUserName, adminPasswordKey,
                    id, IdentityProvider.AD, server: directoryServerHint, resourceLocationId: resourceLocation, includeNestedGroups: includeNestedGroups);
                return WaitForTask(computerDetails);
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetForestDomainMachine: Failed to fetch machine {0} in domain {1} forest {2}, " +
                                                                                  "encountered unexpected exception {3}", id, domain, forest, e);
            throw;
        }
    }

    /// <summary>
    /// Lists computers in a forest domain; compared with the forest form, directoryServerHint is
    /// sent with the request and the items are unwrapped from the response, giving null when the
    /// response is null.
    /// </summary>
    internal IEnumerable<ApiGetComputersResult> CallGetForestDomainMachines(
                                                string forest,
                                                string domain,
                                                Guid parentOu,
                                                string name,
                                                PatternMatchType patternMatchType,
                                                bool? recursive,
                                                int? skip,
                                                int? take,
                                                string adminUserName,
                                                SecureString adminPassword,
                                                string directoryServerHint,
                                                string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(domain))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no domain name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            string searchPattern = name.SearchPattern(patternMatchType);
            var identityClient = GetIdentityClient("CallGetForestDomainMachines", null, true, transactionId);
            using (identityClient)
            {
                var ouuid = parentOu == Guid.Empty ? null : parentOu.ToString();
                var result = identityClient.GetForestDomainComputers(
                    forest, domain, adminUserName, adminPasswordKey, IdentityProvider.AD,
                    new RequestQueryOptions()
                    {
                        Container = ouuid,
                        Filter = name.SearchPattern(patternMatchType),
                        Skip = skip,
                        Take = take,
                        Recursive = recursive
                    }, directoryServerHint);
                var response = WaitForTask(result);
                return response?.Items;
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetForestDomainMachines: Failed to fetch machines in domain {0} forest {1}, " +
                                                                                  "encountered unexpected exception {2}", domain, forest, e);
            throw;
        }
    }

    /// <summary>
    /// Enumerates computers in a forest domain with chosen properties, in the same shape as
    /// CallGetDomainEntityUsers. The search type is fixed at UserOrGroupSearch, and, as there, the
    /// client is built without the resolved transaction id. transactionId comes before
    /// directoryServerHint among the optional parameters, so callers setting only the hint must
    /// name it.
    /// </summary>
    internal EntityComputersResult CallGetForestDomainEntityComputers(
                                        string forest,
                                        string domain,
                                        Guid parentOu,
                                        string filter,
                                        MachineProperties propertiesToRetrieve,
                                        PatternMatchType patternMatchType,
                                        bool? recursive,
                                        int? skip,
                                        int? take,
                                        string adminUserName,
                                        SecureString adminPassword,
                                        string transactionId = null,
                                        string directoryServerHint = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Computer bulk Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(domain))
            {
                throw new IdentityLookupFailureException("Computer bulk Lookup cannot be performed as no domain name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }

            var identityClient = GetIdentityClient("CallGetForestDomainEntityComputers");
            using (identityClient)
            {
                var request = new EntityEnumerationRequest
                {
                    Provider = "AD",
                    Admin = adminUserName,
                    Key = adminPasswordKey,
                    SearchType = SearchType.UserOrGroupSearch,
                    QueryOptions = new FilterOptions()
                    {
                        Filter = filter.SearchPattern(patternMatchType),
                        Skip = skip,
                        Take = take,
                        Recursive = recursive,
                        Container = parentOu == Guid.Empty ? null : parentOu.ToString()
                    },
                    EntityAttributes = FmaModelToCcModelHelpers.CreateEntityAttributes(propertiesToRetrieve),
                };
                // An empty or null hint leaves Server unset on the request instead of sending an
                // empty server name.
                if (!string.IsNullOrEmpty(directoryServerHint))
                {
                    request.Server = directoryServerHint;
                }
                    var execution = identityClient.GetForestDomainDynamicComputers(forest, domain, request);
                return WaitForTask(execution);
            }
        }
        catch (AggregateException ae)
        {
            var ex = HandleAggregateException(ae);
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CwsHelper:CallGetForestDomainEntityComputers() AggregateException: {0}", ex);
            throw ex;
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CwsHelper:CallGetForestDomainEntityComputers: Failed to fetch computers domain {0} in forest {1}, " +
                                            "encountered unexpected exception {2}", domain, forest, e);
            throw;
        }
    }


    /// <summary>
    /// Creates a computer account in a forest domain. The admin password, when an admin name is
    /// given, and the account password are stored as tickets and only their keys are sent, along
    /// with DNS and service names derived from computerName and domain.
    /// </summary>
    internal ApiCreateComputerResult CallForestDomainCreateComputer(
                                        string forest,
                                        string domain,
                                        string parentou,
                                        string computerName,
                                        string accountName,
                                        SecureString password,
                                        string adminUserName,
                                        SecureString adminPassword,
                                        Guid? resourceLocationId,
                                        string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(domain))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no domain name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            // The account password is stored unconditionally, unlike the admin password.
            Task<string> passwordKeyTask = StorePasswordAsync(password, transactionId);
            string passwordKey = WaitForTask(passwordKeyTask);
            // Example: computerName "PC1" and domain "corp.local" give host/PC1,
            // host/PC1.corp.local, RestrictedKrbHost/PC1 and RestrictedKrbHost/PC1.corp.local, in
            // that order.
            List<string> additionalDnsNames = new List<string>
            {
                $@"host/{computerName}",
                $@"host/{computerName}.{domain}",
                $@"RestrictedKrbHost/{computerName}",
                $@"RestrictedKrbHost/{computerName}.{domain}"
            };
            // The DNS host name is the same joined form, "PC1.corp.local" in the example above.
            string ddnsDnsName = $@"{computerName}.{domain}";
            // The value sent as the sid argument is the computer name itself.
            string sid = computerName;
            var identityClient = GetIdentityClient("CallForestDomainCreateComputer", null, true, transactionId);
            using (identityClient)
            {
                // A null or empty Guid sends no resource location; any other Guid is sent in its
                // default string form.
                var resourceLocation = resourceLocationId != Guid.Empty && resourceLocationId != null ? resourceLocationId.ToString() : null;
                var createDomainComputer = identityClient.ForestCreateDomainComputer(
                    IdentityProvider.AD, forest, domain, parentou, computerName, accountName, passwordKey,
                    adminUserName, adminPasswordKey, CancellationToken.None, sid, ddnsDnsName, additionalDnsNames, resourceLocationId: resourceLocation);
                return WaitForTask(createDomainComputer);
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallForestDomainCreateComputer: Failed to create {0} in domain {1} forest {2}, " +
                                                                                  "encountered unexpected exception {3}", computerName, domain, forest, e);
            throw;
        }
    }

    /// <summary>
    /// Updates a computer in a forest domain, sending a user certificate string. The admin
    /// credential can arrive two ways: a ready key in adminPasswordKey, which wins and is sent as
    /// is, or a SecureString that is stored as a new ticket when adminUserName is set; with
    /// neither, no key is sent.
    /// </summary>
    internal ApiGetComputersResult CallForestDomainUpdateComputer(
                                        string forest,
                                        string domain,
                                        string computerId,
                                        string adminUserName,
                                        SecureString adminUserPassword,
                                        string adminPasswordKey,
                                        string userCertificate,
                                        string directoryServerHint,
                                        string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(domain))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no domain name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string storedPasswordKey = null;
            // Example: adminPasswordKey "k1" with a password also given sends "k1" and stores
            // nothing; an empty key with admin name "adm" stores the password and sends the new
            // ticket key.
            if (!string.IsNullOrEmpty(adminPasswordKey))
            {
                storedPasswordKey = adminPasswordKey;
            }
            else if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminUserPassword, transactionId);
                storedPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            var identityClient = GetIdentityClient("CallForestDomainUpdateComputer", null, true, transactionId);
            using (identityClient)
            {
                var updateDomainComputer = identityClient.ForestUpdateDomainComputer(
                    forest, domain, computerId, adminUserName, storedPasswordKey, IdentityProvider.AD,
                    userCertificate, null, null, directoryServerHint, CancellationToken.None);
                return WaitForTask(updateDomainComputer);
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallForestDomainUpdateComputer: Failed to update machine {0} in domain {1} forest {2}, " +
                                                          "encountered unexpected exception {3}", computerId, domain, forest, e);
            throw;
        }
    }

    /// <summary>
    /// Deletes a computer account in a forest domain. Returns true only for a non-null, successful
    /// result; an unsuccessful or null result gives false, while exceptions are translated or
    /// logged and rethrown.
    /// </summary>
    internal bool CallForestDomainDeleteComputer(
                                        string forest,
                                        string domain,
                                        string id,
                                        string adminUserName,
                                        SecureString adminPassword,
                                        string directoryServerHint,
                                        string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(domain))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no domain name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            var identityClient = GetIdentityClient("CallForestDomainDeleteComputer", null, true, transactionId);
            using (identityClient)
            {
                var deleteComputer = identityClient.ForestDeleteDomainComputer(
                    IdentityProvider.AD, forest, domain, id, adminUserName, adminPasswordKey,
                    CancellationToken.None, server: directoryServerHint);
                var deleteResult = WaitForTask(deleteComputer);
                return deleteResult != null && deleteResult.IsSuccessful;
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallForestDomainDeleteComputer: Failed to delete {0} in domain {1} forest {2}, " +
                                                          "encountered unexpected exception {3}", id, domain, forest, e);
            throw;
        }
    }

    /// <summary>
    /// Enables a computer account through the shared enable/disable call with true; the bool result
    /// follows the same rule as the delete method.
    /// </summary>
    internal bool CallForestDomainEnableComputer(
                                        string forest,
                                        string domain,
                                        string id,
                                        string adminUserName,
                                        SecureString adminPassword,
                                        string directoryServerHint,
                                        string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(domain))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no domain name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            var identityClient = GetIdentityClient("CallForestDomainEnableComputer", null, true, transactionId);
            using (identityClient)
            {
                var enableComputer = identityClient.ForestEnableDisableDomainComputer(
                    IdentityProvider.AD, forest, domain, id, true, adminUserName,
                    adminPasswordKey, CancellationToken.None, server: directoryServerHint);
                var enableResult = WaitForTask(enableComputer);
                return enableResult != null && enableResult.IsSuccessful;
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallForestDomainEnableComputer: Failed to enable {0} in domain {1} forest {2}, " +
                                                          "encountered unexpected exception {3}", id, domain, forest, e);
            throw;
        }
    }

    /// <summary>
    /// Disables a computer account with the same call as the enable method, passing false.
    /// </summary>
    internal bool CallForestDomainDisableComputer(
                                            string forest,
                                            string domain,
                                            string id,
                                            string adminUserName,
                                            SecureString adminPassword,
                                            string directoryServerHint,
                                            string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(domain))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no domain name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            var identityClient = GetIdentityClient("CallForestDomainDisableComputer", null, true, transactionId);
            using (identityClient)
            {
                var disableComputer = identityClient.ForestEnableDisableDomainComputer(
                    IdentityProvider.AD, forest, domain, id, false, adminUserName,
                    adminPasswordKey, CancellationToken.None, server: directoryServerHint);
                var disableResult = WaitForTask(disableComputer);
                return disableResult != null && disableResult.IsSuccessful;
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallForestDomainDisableComputer: Failed to disable {0} in domain {1} forest {2}, " +
                                                          "encountered unexpected exception {3}", id, domain, forest, e);
            throw;
        }
    }

    /// <summary>
    /// Sets a computer account password in a forest domain with the same change-or-reset choice as
    /// CallForestDomainResetPassword: an old password selects the change call with both keys, no
    /// old password selects the reset call. Returns true on success; failure always throws and
    /// never returns false.
    /// </summary>
    internal bool CallForestDomainSetComputerPassword(
                                            string forest,
                                            string domain,
                                            string id,
                                            SecureString oldPassword,
                                            SecureString newPassword,
                                            string adminUserName,
                                            SecureString adminPassword,
                                            string directoryServerHint,
                                            string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(domain))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no domain name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            string oldMachinePasswordKey = null;
            if (oldPassword != null)
            {
                Task<string> oldPasswordKeyTask = StorePasswordAsync(oldPassword, transactionId);
                oldMachinePasswordKey = WaitForTask(oldPasswordKeyTask);
            }
            Task<string> newPasswordKeyTask = StorePasswordAsync(newPassword, transactionId);
            string newMachinePasswordKey = WaitForTask(newPasswordKeyTask);
            var identityClient = GetIdentityClient("CallForestDomainSetComputerPassword", null, true, transactionId);
            using (identityClient)
            {
                var resetPasswordTask = oldPassword != null
                    ? identityClient.ForestDomainComputerChangePassword(IdentityProvider.AD, forest, domain, id, oldMachinePasswordKey, newMachinePasswordKey, directoryServerHint, adminUserName, adminPasswordKey)
                    : identityClient.ForestDomainComputerResetPassword(IdentityProvider.AD, forest, domain, id, null, newMachinePasswordKey, directoryServerHint, adminUserName, adminPasswordKey);
                var changePasswordResult = WaitForTask(resetPasswordTask);
                if (!changePasswordResult.IsSuccessful)
                {
                    // The fallback text is used only when the service's ErrorDetails is null or
                    // empty, so the exception message never ends in a blank error.
                    var errorDetails = "Unknown Error Occured and error details was empty";
                    if (!string.IsNullOrEmpty(changePasswordResult.ErrorDetails))
                    {
                        throw new Exception(
                        $"ForestDomainSetComputerPassword TransactionId [{transactionId}] - Error: {changePasswordResult.ErrorDetails}");
                    }
                    else
                    {
                        throw new Exception(
                        $"ForestDomainSetComputerPassword TransactionId [{transactionId}] - Error: {errorDetails}");
                    }
                }
                return true;
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallForestDomainSetComputerPassword: Failed to set password for {0} in domain {1} forest {2}, " +
                                                          "encountered unexpected exception {3}", id, domain, forest, e);
            throw;
        }
    }

    /// <summary>
    /// Asks the service for the preferred server of a forest domain and returns its details as
    /// given.
    /// </summary>
    internal ApiGetServerDetailResult CallGetForestDomainPrimaryServer(
                                              string forest,
                                              string domain,
                                              string adminUserName,
                                              SecureString adminPassword,
                                              string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(domain))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no domain name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            var identityClient = GetIdentityClient("CallGetForestDomainPrimaryServer", null, true, transactionId);
            using (identityClient)
            {
                var result = identityClient.GetPreferredForestDomainServer(forest, domain, adminUserName, adminPasswordKey, IdentityProvider.AD);
                return WaitForTask(result);
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetForestDomainPrimaryServer: Failed to primary server in domain {0} forest {1}, " +
                                                                                  "encountered unexpected exception {2}", domain, forest, e);
            throw;
        }
    }

    /// <summary>
    /// Returns the server list of a forest domain from the V2 endpoint; the failure log names it
    /// CallGetForestDomainServers.
    /// </summary>
    internal ApiGetForestDomainServersResult CallGetForestDomainServersV2(
                                              string forest,
                                              string domain,
                                              string adminUserName,
                                              SecureString adminPassword,
                                              string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(domain))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no domain name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            var identityClient = GetIdentityClient("CallGetForestDomainServersV2", null, true, transactionId);
            using (identityClient)
            {
                var result = identityClient.GetForestDomainServersV2(forest, domain, adminUserName, adminPasswordKey, IdentityProvider.AD);
                return WaitForTask(result);
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetForestDomainServers: Failed to fetch servers in domain {0} forest {1}, " +
                                                                                  "encountered unexpected exception {2}", domain, forest, e);
            throw;
        }
    }

    /// <summary>
    /// Lists the domains of a forest, optionally below parentDomain, with recursion and paging;
    /// limit is sent as the page size. GetAllDomainsAmongKnownForests issues the same request in
    /// its own paged loop.
    /// </summary>
    internal IEnumerable<ApiGetDomainsResult> CallGetForestDomains(
                                            string forest,
                                            string parentDomain,
                                            bool recursive,
                                            int? skip,
                                            int? limit,
                                            string adminUserName,
                                            SecureString adminPassword,
                                            string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            var identityClient = GetIdentityClient("CallGetForestDomains", null, true, transactionId);
            using (identityClient)
            {
                var result = identityClient.GetForestDomains(forest, adminUserName, adminPasswordKey, IdentityProvider.AD, parentDomain,
                    new RequestQueryOptions()
                    {
                        Recursive = recursive,
                        Skip = skip,
                        Take = limit
                    });
                return WaitForTask(result);
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetForestDomains: Failed to fetch domains in forest {0}, " +
                                                                                  "encountered unexpected exception {1}", forest, e);
            throw;
        }
    }

    /// <summary>
    /// Looks up one domain of a forest and checks that the answer is the one asked for: the
    /// returned Name or SecurityId must equal the requested domain, ignoring case. Example: asking
    /// for "corp" accepts Name "CORP" and rejects Name "sales" with IdentityNotFoundException; if
    /// the caller passed a domain SID, a result with that SecurityId passes. A null result is
    /// returned as null.
    /// </summary>
    internal ApiGetDomainsResult CallGetForestDomain(
                                            string forest,
                                            string domain,
                                            string adminUserName,
                                            SecureString adminPassword,
                                            string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(domain))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no domain name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            var identityClient = GetIdentityClient("CallGetForestDomain", null, true, transactionId);
            using (identityClient)
            {
                var task = identityClient.GetForestDomain(forest, domain, adminUserName,
                    adminPasswordKey, IdentityProvider.AD);
                var result = WaitForTask(task);
                if (result != null && !result.Name.Equals(domain, StringComparison.OrdinalIgnoreCase)
                    && !result.SecurityId.Equals(domain, StringComparison.OrdinalIgnoreCase))
                {
                    throw new IdentityNotFoundException($"Domain {domain} not found under forest {forest}");
                }
                return result;
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetForestDomain: Failed to fetch domain {0} in forest {1}, " +
                                                                                  "encountered unexpected exception {2}", domain, forest, e);
            throw;
        }
    }

    /// <summary>
    /// Lists all domains across every forest the service knows, enumerating forests in parallel.
    /// Returns the forests, the domains found and the names of forests whose enumeration failed. A
    /// failure in one forest is logged and recorded, not thrown, so the other forests still finish;
    /// that forest can still contribute domains from pages fetched before the failure.
    /// </summary>
    internal Tuple<IEnumerable<ApiGetForestResult>, IEnumerable<ApiGetDomainsResult>, ConcurrentDictionary<string, byte>> GetAllDomainsAmongKnownForests(
                                                           string adminUserName,
                                                           SecureString adminPassword,
                                                           string transactionId = null)
    {
        try
        {
            // Used as a thread-safe set of forest names; the byte value carries nothing, and
            // duplicate forest names collapse into one entry.
            var enumerationFailedForestNames = new ConcurrentDictionary<string, byte>();
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            // A ConcurrentBag because parallel bodies add to it; no order is guaranteed, so
            // domains from different forests can come back interleaved.
            var allDomains = new ConcurrentBag<ApiGetDomainsResult>();
            // The forest list is fetched once up front; if CallGetForests fails, or returns null
            // so that ToList throws, the outer catch logs and rethrows and no forest is
            // enumerated.
            var knownForests = CallGetForests(transactionId).ToList();
            // Forests are enumerated in parallel. Each forest builds its own client, and each page
            // request stores its own admin password ticket, because a single-use ticket key cannot
            // be shared across requests.
            Parallel.ForEach(knownForests, (forest, pls) =>
            {
                try
                {
                    // Declared inside each forest's body, so parallel bodies never share a key; it
                    // stays null when no admin name is given.
                    string adminPasswordKey = null;
                    var identityClient = GetIdentityClient("GetAllDomainsAmongKnownForests", null, true,
                        transactionId);
                    using (identityClient)
                    {
                        int skip = 0;
                        // Pages of 100. Example with CacheAllForestDomains on: 250 domains give
                        // pages of 100, 100 and 50, skip ends at 250 and the short page stops the
                        // loop; exactly 200 domains take a third, empty request. With the option
                        // off, only the first page of up to 100 is read.
                        int limit = 100;
                        List<ApiGetDomainsResult> result = null;
                        do
                        {
                            if (!string.IsNullOrEmpty(adminUserName))
                            {
                                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
                            }
                            var domainsInForestTask = identityClient.GetForestDomains(forest.ForestName, adminUserName, adminPasswordKey, IdentityProvider.AD, null,
                                new RequestQueryOptions()
                                {
                                    Recursive = true,
                                    Skip = skip,
                                    Take = limit
                                });
                            // A null page makes ToList throw, which the per-forest catch records
                            // as a failed forest.
                            result = WaitForTask(domainsInForestTask).ToList();
                            skip += result.Count;
                            // Keep enumerating all domains in batch of 100 and continue 
                            // till all domains are enumerated and cache all forest domains
                            // is on
                            foreach (ApiGetDomainsResult domain in result)
                            {
                                allDomains.Add(domain);
                            }
                        } while (result.Count >= limit && _settings.CacheAllForestDomains);
                    }
                }
                catch (Exception e)
                {
                    // AddOrUpdate stores 0 in both cases, so it only marks the name as present.
                    enumerationFailedForestNames.AddOrUpdate(forest.ForestName, 0, (key, oldValue) => 0);
                    mtTraceErr($"CwsHelper.GetAllDomainsAmongKnownForests: TransactionId [{transactionId}] - Failed to enumerate domains in forest {forest.ForestName}, " +
                                                                                "Exception: " + e);
                }
            });
            // knownForests is the full list, including forests whose enumeration failed; the third
            // item is what tells the failed ones apart.
            return new Tuple<IEnumerable<ApiGetForestResult>, IEnumerable<ApiGetDomainsResult>, ConcurrentDictionary<string, byte>>(knownForests, allDomains, enumerationFailedForestNames);
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("GetAllDomainsAmongKnownForests: Failed to fetch domains among known forests, " +
                                                                                  "encountered unexpected exception {0}", e);
            throw;
        }
    }

    /// <summary>
    /// Returns every forest the service knows, unwrapped from Items, or null when the response is
    /// null. No admin credentials are involved.
    /// </summary>
    internal IEnumerable<ApiGetForestResult> CallGetForests(string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            var identityClient = GetIdentityClient("CallGetForests", null, true, transactionId);
            using (identityClient)
            {
                var result = identityClient.GetForests();
                var response = WaitForTask(result);
                return response?.Items;
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetForests: Failed to fetch forests, " +
                                                                                  "encountered unexpected exception {0}", e);
            throw;

        }
    }

    /// <summary>
    /// Finds one forest by name, ignoring case, by fetching the whole forest list; returns null
    /// when the list is null or no name matches, and the first match wins if several share a name.
    /// A missing id becomes a new GUID without consulting the Activity.
    /// </summary>
    internal ApiGetForestResult CallGetForest(string name, string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Guid.NewGuid().ToString();
            }
            var result = CallGetForests(transactionId);
            return result?.FirstOrDefault(forest => name.Equals(forest.ForestName, StringComparison.OrdinalIgnoreCase));
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetForest: Failed to fetch forest {0}, " +
                                                                                  "encountered unexpected exception {1}", name, e);
            throw;

        }
    }

    /// <summary>
    /// Lists containers in a forest, filtered by the dn pattern, with the same container and paging
    /// rules as the user listings; the result is returned as the service gives it.
    /// </summary>
    internal IEnumerable<ApiGetContainersResult> CallGetForestContainers(
                                       string forest,
                                       Guid parentOu,
                                       string dn,
                                       PatternMatchType patternMatchType,
                                       bool? recursive,
                                       int? skip,
                                       int? take,
                                       string adminUserName,
                                       SecureString adminPassword,
                                       string directoryServerHint,
                                       string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            string searchPattern = dn.SearchPattern(patternMatchType);
            var identityClient = GetIdentityClient("CallGetForestContainers", null, true, transactionId);
            using (identityClient)
            {
                var ouuid = parentOu == Guid.Empty ? null : parentOu.ToString();
                var result = identityClient.GetForestContainers(
                    forest, adminUserName, adminPasswordKey, IdentityProvider.AD,
                    new RequestQueryOptions()
                    {
                        Container = ouuid,
                        Filter = dn.SearchPattern(patternMatchType),
                        Recursive = recursive,
                        Skip = skip,
                        Take = take
                    });
                return WaitForTask(result);
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetForestContainers: Failed to fetch containers in forest {0}, encountered unexpected exception {1}", forest, e);
            throw;
        }
    }

    /// <summary>
    /// Looks up one container in a forest by distinguished name, with optional admin credentials
    /// stored as a ticket.
    /// </summary>
    internal ApiGetContainersResult CallGetForestContainer(
                                        string forest,
                                        string dn,
                                        string adminUserName,
                                        SecureString adminPassword,
                                        string directoryServerHint,
                                        string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }

            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            var identityClient = GetIdentityClient("CallGetForestContainer", null, true, transactionId);
            using (identityClient)
            {
                var containerDetails = identityClient.GetForestContainer(forest, dn, adminUserName, adminPasswordKey, IdentityProvider.AD);
                return WaitForTask(containerDetails);
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetForestContainer: Failed to fetch container in forest {0}, encountered unexpected exception {1}", forest, e);
            throw;
        }
    }

    /// <summary>
    /// Domain-scoped container lookup by distinguished name; both forest and domain names are
    /// required.
    /// </summary>
    internal ApiGetContainersResult CallGetForestDomainContainer(
                                        string forest,
                                        string domain,
                                        string dn,
                                        string adminUserName,
                                        SecureString adminPassword,
                                        string directoryServerHint,
                                        string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(domain))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no domain name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            var identityClient = GetIdentityClient("CallGetForestDomainContainer", null, true, transactionId);
            using (identityClient)
            {
                var containerDetails = identityClient.GetForestDomainContainer(forest, domain, adminUserName, adminPasswordKey,
                    dn, IdentityProvider.AD); 
                return WaitForTask(containerDetails);
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetForestDomainContainer: Failed to fetch container {0} in domain {1} in forest {2}, " +
                                                                                  "encountered unexpected exception {3}", dn, domain, forest, e);
            throw;
        }
    }

    /// <summary>
    /// Lists containers in a forest domain, unwrapping the items from the response and giving null
    /// when the response is null.
    /// </summary>
    internal IEnumerable<ApiGetContainersResult> CallGetForestDomainContainers(
                                        string forest,
                                        string domain,
                                        Guid parentOu,
                                        string name,
                                        PatternMatchType patternMatchType,
                                        bool? recursive,
                                        int? skip,
                                        int? take,
                                        string adminUserName,
                                        SecureString adminPassword,
                                        string directoryServerHint,
                                        string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(domain))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no domain name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            var identityClient = GetIdentityClient("CallGetForestDomainContainers", null, true,
                transactionId);
            using (identityClient)
            {
                var ouuid = parentOu == Guid.Empty ? null : parentOu.ToString();
                // This endpoint takes the query options first, before forest, domain and
                // credentials.
                var result = identityClient.GetForestDomainContainers(
                    new RequestQueryOptions()
                    {
                        Container = ouuid,
                        Filter = name.SearchPattern(patternMatchType),
                        Skip = skip,
                        Take = take,
                        Recursive = recursive
                    }, forest, domain, adminUserName, adminPasswordKey, IdentityProvider.AD);
                var response = WaitForTask(result);
                return response?.Items;
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetForestDomainContainers: Failed to fetch containers in domain {0} in forest {1}, " +
                                                                                  "encountered unexpected exception {2}", domain, forest, e);
            throw;
        }
    }

    /// <summary>
    /// Looks up one site by name or id. Only the forest is required: a null domain selects the
    /// forest-level site call, while any other value, even an empty string, selects the domain
    /// call.
    /// </summary>
    internal ApiGetSiteResult CallGetForestDomainSite(
                                        string forest,
                                        string domain,
                                        string nameOrId,
                                        string adminUserName,
                                        SecureString adminPassword,
                                        string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            var identityClient = GetIdentityClient("CallGetForestDomainSite", null, true, transactionId);
            using (identityClient)
            {
                if (domain == null)
                {
                    var task = identityClient.GetForestSite(forest, nameOrId, IdentityProvider.AD, adminUserName, adminPasswordKey);
                    return WaitForTask(task);
                }
                else
                {
                    var task = identityClient.GetForestDomainSite(forest, domain, nameOrId, IdentityProvider.AD, adminUserName, adminPasswordKey);
                    return WaitForTask(task);
                }
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetForestDomainSite: Failed to fetch site in domain {0} in forest {1}, " +
                                                                                  "encountered unexpected exception {2}", domain, forest, e);
            throw;
        }
    }

    /// <summary>
    /// Lists sites with the same domain rule as CallGetForestDomainSite, where a null domain means
    /// forest level. filter, skip and limit pass through unchanged, and the result comes back as
    /// the service gives it.
    /// </summary>
    internal ApiGetSitesResult CallGetForestDomainSites(
                                        string forest,
                                        string domain,
                                        int? skip,
                                        int? limit,
                                        string filter,
                                        string adminUserName,
                                        SecureString adminPassword,
                                        string transactionId = null)
    {
        try
        {
            if (string.IsNullOrEmpty(forest))
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
            }
            if (string.IsNullOrEmpty(transactionId))
            {
                transactionId = Activity.Current?.TransactionId() ?? Guid.NewGuid().ToString();
            }
            string adminPasswordKey = null;
            if (!string.IsNullOrEmpty(adminUserName))
            {
                Task<string> adminPasswordKeyTask = StorePasswordAsync(adminPassword, transactionId);
                adminPasswordKey = WaitForTask(adminPasswordKeyTask);
            }
            var identityClient = GetIdentityClient("CallGetForestDomainSites", null, true, transactionId);
            using (identityClient)
            {
                if (domain == null)
                {
                    var task = identityClient.GetForestSites(forest, IdentityProvider.AD, adminUserName,
                                                         adminPasswordKey, filter, skip, limit);
                    return WaitForTask(task);
                }
                else
                {
                    var task = identityClient.GetForestDomainSites(forest, domain, IdentityProvider.AD,
                                                            adminUserName, adminPasswordKey, filter, skip, limit);
                    return WaitForTask(task);
                }
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception e)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CallGetForestDomainSites: Failed to fetch sites in domain {0} in forest {1}, " +
                                                          "encountered unexpected exception {2}", domain, forest, e);
            throw;
        }
    }

    /// <summary>
    /// Forwards a raw JSON request to a public service named in the settings and returns the raw
    /// response. The name is lowercased with the invariant culture before lookup, so dictionary
    /// keys must be lowercase unless the dictionary's comparer ignores case. A missing dictionary
    /// or a missing entry throws ArgumentNullException.
    /// </summary>
    public string GetServiceDetails(string serviceName, string requestJson, string transactionId)
    {
        if (_settings.PublicServiceUris != null)
        {
            string serviceUri = null;
            // TryGetValue leaves serviceUri null on a miss; a null serviceName fails earlier, at
            // ToLowerInvariant, with NullReferenceException.
            _settings.PublicServiceUris?.TryGetValue(serviceName.ToLowerInvariant(), out serviceUri);
            if (serviceUri != null)
            {
                using (var serviceDetailsClient = GetServiceDetailsClient(serviceUri, "GetServiceDetails", transactionId))
                {
                    try
                    {
                        var task = serviceDetailsClient.MakeRequestAsync(requestJson, CancellationToken.None);
                        return WaitForTask(task);
                    }
                    catch (AggregateException ae)
                    {
                        // Rethrows the first inner exception with its original stack instead of
                        // the wrapper; other exceptions pass out untouched, and the client is
                        // still disposed by the using block.
                        ExceptionDispatchInfo.Capture(ae.InnerException).Throw();
                    }
                }
            }
            // Reached when no URI is found for the name; the log lists every key=value pair so the
            // configured entries can be compared with the requested name.
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr($"CwsHelper.GetServiceDetails: ServiceUri not found for {serviceName}. " +
                                                          $"PublicServiceUris dictionary: {string.Join(";", _settings.PublicServiceUris.Select(kvp => kvp.Key + "=" + kvp.Value.ToString()))}");
            throw new ArgumentNullException(nameof(serviceName), $@"ServiceUri not found for {serviceName}");
        }
        throw new ArgumentNullException("PublicServiceUris dictionary not initialized");
    }

    /// <summary>
    /// Returns the subscription domains from the identity service as the Items of the response; no
    /// forest, domain or credentials are involved.
    /// </summary>
    internal IEnumerable<ApiSubscriptionDomainModel> GetSubscriptionDomains(string transactionId)
    {
        try
        {
            using (var identityClient = GetIdentityClient("GetSubscriptionDomains", null, true, transactionId))
            {
                var subscriptionDomainsTask = identityClient.GetSubscriptionDomains();
                return WaitForTask(subscriptionDomainsTask).Items;
            }
        }
        catch (AggregateException ae)
        {
            throw HandleAggregateException(ae);
        }
        catch (Exception ex)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("GetSubscriptionDomains: Failed to locate subscription domains, encountered unexpected exception {0}", ex);
            throw;
        }
    }

    /// <summary>
    /// Logs through the static helper with the customer-id prefix; the client factories and the
    /// user lookups use it.
    /// </summary>
    private void mtTraceMsg(string message)
    {
        StaticLogHelper<StaticFmaLogBuilder>.TraceMsg(GetTenantPrefix() + message);
    }

    private void mtTraceErr(string message)
    {
        StaticLogHelper<StaticFmaLogBuilder>.TraceErr(GetTenantPrefix() + message);
    }

    /// <summary>
    /// Blocks until the already-started task finishes, under a timeout: the AsyncLocal override
    /// when set, else CwcApiTimeoutInMilliSeconds from the settings. Example: with an override of
    /// 3000 and a configured 30000, the wait allows 3000. What happens on timeout is decided by
    /// AsyncHelper.RunSync.
    /// </summary>
    private T WaitForTask<T>(Task<T> t)
    {
        return AsyncHelper.RunSync(() => t, _requestTimeOutMs.Value ?? _settings.CwcApiTimeoutInMilliSeconds);
    }

    /// <summary>
    /// Example: CustomerId "c42" gives "[c42] "; with no settings or a null customer id there is no
    /// prefix.
    /// </summary>
    private string GetTenantPrefix()
    {
        if(_settings?.CustomerId == null)
        {
            return string.Empty;
        }
        return $"[{_settings.CustomerId}] ";
    }

    /// <summary>
    /// Runs on every AggregateException caught by the Call methods. Only the direct inner
    /// exceptions are examined, in order; the first IdentityException found is thrown as an SDK
    /// exception from inside Handle, so in that case the method never returns.
    /// </summary>
    private static Exception HandleAggregateException(AggregateException ae)
    {
        ae.Handle(x =>
        {
            // A nested AggregateException is not an IdentityException and the aggregate is not
            // flattened before this check, so an IdentityException inside a nested aggregate is
            // not mapped.
            if (x is IdentityException identityException)
            {

                // Example: a 400 with Detail "bad filter" becomes
                // IdentityLookupFailureException("bad filter") with the original as its inner
                // exception.
                if (identityException.StatusCode == HttpStatusCode.BadRequest)
                {
                    throw new IdentityLookupFailureException(identityException.Detail,
                        identityException);
                }
                // A 409 becomes IdentityAlreadyExistsException carrying the detail, with the
                // original as its inner exception.
                if (identityException.StatusCode == HttpStatusCode.Conflict)
                {
                    throw new IdentityAlreadyExistsException(identityException.Detail,
                        identityException);
                }
                // Any other status keeps its message, detail and status code in
                // CwsIdentityException, whose inner exception is the original's inner exception,
                // not the original itself.
                throw new CwsIdentityException(identityException.Message, identityException.Detail,
                    identityException.StatusCode, identityException.InnerException);
            }

            // A non-identity exception is left unhandled; once all are seen, Handle throws a new
            // AggregateException holding those, so the final return is reached only when the
            // aggregate has no inner exceptions at all.
            return false;
        });

        return ae.Flatten().InnerException;
    }

    // Dispose() calls Dispose(true)
    public void Dispose()
    {
        // The class declares no finalizer and owns no resources of its own, since every client is
        // disposed in the method that made it; disposal only sets the flag.
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Ignores the disposing argument; it only marks the instance disposed, and repeated calls do
    /// nothing.
    /// </summary>
    private void Dispose(bool disposing)
    {
        if (_disposed)
        {
            return;
        }
        _disposed = true;
    }
}
