/*
 * Calls operations of WCF contract T on service instances that the inter-service manager supplies
 * for one service family. RegisteredCallAndRetry picks the current thread's service instance with
 * SelectNewConnection and runs the operation through CallOperation. On retryable errors it marks
 * that instance failed and asks the manager for another one, excluding those already tried, until
 * a call succeeds or an error escapes. CallOperation gets a connection from a static, replaceable
 * factory, sends the virtual site header first, and retries once on a fresh connection. DoUntil
 * and Foreach instead walk every peer instance in order. The chosen instance and when it was
 * chosen are thread-local, so each thread keeps its own choice.
 */
namespace Obrotro.Fma.Sdk.InterServiceManager
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading;
    using Obrotro.Fma.Sdk.InterServiceManager.Types;
    using Obrotro.Fma.Sdk.InterServiceManager.Utilities.Logging;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Obrotro.Xaxd.DistributedTracing;

    public class WcfClientBase<T> : IWcfClientBase<T> where T : class
    {
        /// <summary>
        /// A busy server is retried in place this many times. With attempt starting at 0, the
        /// checks at 0 to 4 back off (five sleeps), and the sixth busy error moves to the next
        /// instance and resets attempt.
        /// </summary>
        private const int MaxAttemptCount = 5;

        /// <summary>
        /// It is built from the open generic type, so every closed WcfClientBase&lt;T&gt; shares
        /// one source name.
        /// </summary>
        private static readonly ObrotroActivitySource WcfClientBaseActivitySource = new ObrotroActivitySource(typeof(WcfClientBase<>));

        private readonly IFmaLog log;
        private readonly IInterServiceManager interServiceManager;
        private readonly ServiceFamily serviceFamily;
        /// <summary>
        /// This is the age after which SelectNewConnection asks the manager again, even if the
        /// cached instance never failed.
        /// </summary>
        private readonly TimeSpan cacheValidityDuration;
        /// <summary>
        /// Each thread holds its own selected instance. A thread that never selected one has no
        /// value.
        /// </summary>
        private readonly ThreadLocal<CachedServiceInstance> serviceInstanceCache;
        /// <summary>
        /// This is set only together with the cached instance, through the CurrentServiceInstance
        /// setter. It is read only once that instance is non-null.
        /// </summary>
        private readonly ThreadLocal<DateTime> serviceInstanceLastUpdate;
        /// <summary>
        /// This is static per closed type T, so the setter changes the factory for every client of
        /// that contract at once.
        /// </summary>
        private static IAdminConnectionFactory<T> adminConnectionFactory = new AdminConnectionFactory<T>();

        public WcfClientBase(IInterServiceManager interServiceManager, ServiceFamily serviceFamily, IFmaLog log)
        {
            if (interServiceManager == null)
            {
                throw new ArgumentNullException("interServiceManager");
            }

            if (serviceFamily == null)
            {
                throw new ArgumentNullException("serviceFamily");
            }

            if (log == null)
            {
                throw new ArgumentNullException("log");
            }

            log.TraceEntryExit("Enter:WcfClientBase.Constructor for {0} T:{1}, serviceFamily:{2}", interServiceManager.IsmType, typeof(T), serviceFamily.Trace());
            this.interServiceManager = interServiceManager;
            this.serviceFamily = serviceFamily;
            this.log = log;
            // Each new client replaces the assembly-wide log, so SharedLog writes to the most
            // recently constructed client's log.
            SharedLog.InitLog(log);
            this.serviceInstanceCache = new ThreadLocal<CachedServiceInstance>();
            this.serviceInstanceLastUpdate = new ThreadLocal<DateTime>();
            // One minute: hours 0, minutes 1, seconds 0.
            this.cacheValidityDuration = new TimeSpan(0, 1, 0);
        }

        public static IAdminConnectionFactory<T> AdminConnectionFactory
        {
            get
            {
                return adminConnectionFactory;
            }

            set
            {
                adminConnectionFactory = value;
            }
        }

        internal CachedServiceInstance CurrentServiceInstance
        {
            get
            {
                // This returns null on a thread that has not selected an instance yet, without
                // creating a value for it.
                if (!this.serviceInstanceCache.IsValueCreated)
                {
                    return null;
                }

                return this.serviceInstanceCache.Value;
            }

            private set
            {
                this.serviceInstanceCache.Value = value;
                // The UTC stamp is what the one-minute validity check in SelectNewConnection
                // compares against. It is also written when the manager returns null.
                this.serviceInstanceLastUpdate.Value = DateTime.UtcNow;
            }
        }

        /// <inheritdoc />
        public IEnumerable<MessageHeader> ExtraHeadersToSend { get; set; }

        /// <inheritdoc />
        public TResult DoUntil<TResult>(Func<T, TResult> operation, Func<TResult, bool> untilCondition)
        {
            this.log.TraceEntryExit("Enter:WcfClientBase.DoUntil T:{0}", typeof(T));
            // It throws before any instance is contacted if the manager is not initialized, or if
            // this service is neither trusted nor registered.
            this.VerifyMachineIsRegistered();

            // Each peer instance gets one CallOperation: one call plus, if the connection was
            // cached, one fresh retry. Exceptions are logged and that instance is skipped. The
            // first result meeting untilCondition is returned.
            foreach (var serviceInstance in this.interServiceManager.GetPeerServiceInstances(this.serviceFamily))
            {
                try
                {
                    TResult result = this.CallOperation(operation, serviceInstance);
                    if (untilCondition.Invoke(result))
                    {
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    this.log.TraceErr("WcfClientBase.DoUntil exception:{0}", ex);
                }
            }

            // This is reached when no instance met the condition. Callers get default(TResult),
            // for example null or 0, which cannot be told apart from a real result of that value.
            return default(TResult);
        }

        /// <inheritdoc/>
        public void Foreach(Action<T> operation)
        {
            this.VerifyMachineIsRegistered();

            // The operation returns false and the condition always fails, so every peer instance
            // is called once. Failures are logged and skipped, and the discarded result is always
            // default.
            this.DoUntil(
                (proxy) =>
                {
                    operation(proxy);
                    return false;
                },
                (result) => false);
        }

        /// <inheritdoc />
        public void CallAndRetry(Action<T> operation, [CallerMemberName] string methodName = "")
        {
            this.VerifyMachineIsRegistered();

            // This runs the same retry logic as the overload below. The Registered variants skip
            // the registration check.
            this.RegisteredCallAndRetry(operation, methodName);
        }

        /// <inheritdoc />
        public void RegisteredCallAndRetry(Action<T> operation, string methodName)
        {
            // It wraps the action in a function returning false so the generic retry loop serves
            // both shapes. The false result is thrown away.
            this.RegisteredCallAndRetry(
                (proxy) =>
                {
                    operation(proxy);
                    return false;
                },
                methodName);
        }

        /// <inheritdoc />
        public TResult CallAndRetry<TResult>(Func<T, TResult> operation, [CallerMemberName] string methodName = "")
        {
            this.VerifyMachineIsRegistered();
            return this.RegisteredCallAndRetry(operation, methodName);
        }

        /// <inheritdoc />
        public TResult RegisteredCallAndRetry<TResult>(Func<T, TResult> operation, string methodName)
        {
            // A null name becomes empty so the activity names and trace text still format.
            methodName ??= string.Empty;
            this.log.TraceEntryExit(
                "Enter:WcfClientBase.RegisteredCallAndRetry T: {0}, Method: {1} TResult:{2}, CurrentServiceInstance: {3}",
                typeof(T),
                methodName,
                typeof(TResult),
                this.CurrentServiceInstance?.Trace() ?? "<Null>");
            // This parent activity spans all attempts of this call. Each pass of the loop below
            // starts its own child activity.
            using var callActivity = WcfClientBaseActivitySource.StartActivity($"{typeof(T).FullName}/{methodName} CallAndRetry");
            callActivity?.IsRecordedActivity()
                ?.SetTag("fma.ismcall.tresult", typeof(TResult).FullName);
            try
            {
                TResult result;
                var attempt = 0;
                var alreadyTriedInstances = new List<ServiceInstance>();
                // Selection may reuse this thread's cached instance. It throws
                // NoMatchingServiceInstanceException when the manager returns none, which the
                // outer catch rethrows.
                this.SelectNewConnection(alreadyTriedInstances);
                // There is no cap on how many instances are tried. The loop ends only on success,
                // on a non-retryable fault, or when an exception escapes, such as the one
                // SelectNewConnection throws once the manager has no instance left to offer.
                while (true)
                {
                    using var activity = WcfClientBaseActivitySource.StartActivity($"{typeof(T).FullName}/{methodName} Call", ActivityKind.Client);
                    if (activity?.IsAllDataRequested == true)
                    {
                        this.CurrentServiceInstance?.AddTags(activity);
                        activity.SetTag("fma.ismcall.attempt", attempt.ToString(System.Globalization.CultureInfo.InvariantCulture))
                            .SetTag("fma.ismcall.tresult", typeof(TResult).FullName);
                    }

                    try
                    {
                        // Before any exception reaches these handlers, CallOperation has already
                        // retried once on a fresh connection when the first connection came from
                        // the cache.
                        result = this.CallOperation(operation, this.CurrentServiceInstance);
                        break;
                    }
                    catch (TimeoutException e)
                    {
                        this.log.TraceMsg("WcfClientBase.RegisteredCallAndRetry: Timeout exception");
                        activity?.IsRecordedActivity()
                            ?.SetTag("fma.ismcall.retryreason", "Timeout")
                            .RecordException(e, false, "Timeout");
                        this.MoveToNextConnection(alreadyTriedInstances);
                    }
                    catch (FaultException e)
                    {
                        var name = e.Code?.Name ?? string.Empty;
                        this.log.TraceMsg("WcfClientBase.RegisteredCallAndRetry: Fault exception: {0}:{1}", name, e.Message);
                        // Only this fault code means the instance is unreachable. Any other fault
                        // is rethrown unchanged and passes through the outer
                        // CommunicationException handler.
                        if (name.Equals("EndpointUnavailable", StringComparison.Ordinal))
                        {
                            this.MoveToNextConnection(alreadyTriedInstances);
                            activity?.IsRecordedActivity()
                                ?.SetTag("fma.ismcall.retryreason", "EndpointUnavailable")
                                .RecordException(e, false, "EndpointUnavailable");
                        }
                        else
                        {
                            activity?.IsRecordedActivity()
                                ?.RecordException(e, true);
                            throw;
                        }
                    }
                    catch (System.ServiceModel.ServerTooBusyException e)
                    {
                        // An HTTP 503 from the instance counts as unavailable, so the call moves
                        // on at once without using the back-off budget.
                        if (e.InnerException is System.Net.WebException webException && webException.Response is System.Net.HttpWebResponse response && response.StatusCode == System.Net.HttpStatusCode.ServiceUnavailable)
                        {
                            this.log.TraceMsg("WcfClientBase.RegisteredCallAndRetry: The service instance is not available ({0})", webException.Message);
                            activity?.IsRecordedActivity()
                                ?.SetTag("fma.ismcall.retryreason", "Instance not available")
                                .RecordException(e, false, "Instance not available");
                            this.MoveToNextConnection(alreadyTriedInstances);
                        }
                        else if (attempt++ >= MaxAttemptCount)
                        {
                            this.log.TraceMsg("WcfClientBase.RegisteredCallAndRetry: Server too busy exception, moving next");
                            attempt = 0;
                            activity?.IsRecordedActivity()
                                ?.SetTag("fma.ismcall.retryreason", "Server too busy")
                                .RecordException(e, false, "Server too busy");
                            this.MoveToNextConnection(alreadyTriedInstances);
                        }
                        else
                        {
                            this.log.TraceMsg("WcfClientBase.RegisteredCallAndRetry: Server too busy exception, backing off");
                            activity?.IsRecordedActivity()
                                ?.SetTag("fma.ismcall.retryreason", "Server too busy backing off")
                                .RecordException(e, false, "Server too busy backing off");
                            // It blocks this thread for a random 0 to 999 milliseconds, then
                            // retries the same instance without moving.
                            Thread.Sleep(new Random().Next(1000));
                        }
                    }
                    catch (CommunicationException e)
                    {
                        this.log.TraceMsg("WcfClientBase.RegisteredCallAndRetry: Communication exception: {0}", e.Message);
                        activity?.IsRecordedActivity()
                            ?.SetTag("fma.ismcall.retryreason", e.Message)
                            .RecordException(e, false);
                        this.MoveToNextConnection(alreadyTriedInstances);
                    }
                    catch (IncompatibleServiceGroupUidException e)
                    {
                        this.log.TraceErr("WcfClientBase.RegisteredCallAndRetry: IncompatibleServiceGroupUidException");
                        activity?.IsRecordedActivity()
                            ?.SetTag("fma.ismcall.retryreason", "IncompatibleServiceGroupUid")
                            .RecordException(e, false, "IncompatibleServiceGroupUid");
                        this.MoveToNextConnection(alreadyTriedInstances);
                    }
                }

                return result;
            }
            catch (CommunicationException e)
            {
                this.log.TraceErr("WcfClientBase.RegisteredCallAndRetry: CommunicationException");
                callActivity?.RecordException(e, true, "CommunicationException");
                throw;
            }
            catch (NoMatchingServiceInstanceException e)
            {
                this.log.TraceErr("WcfClientBase.RegisteredCallAndRetry: NoMatchingServiceInstance");
                callActivity?.RecordException(e, true, "NoMatchingServiceInstance");
                throw;
            }
            catch (AllMatchingServiceInstancesFailedException e)
            {
                this.log.TraceErr("WcfClientBase.RegisteredCallAndRetry: AllMatchingServiceInstancesFailed");
                callActivity?.RecordException(e, true, "AllMatchingServiceInstancesFailed");
                throw;
            }
            catch (NoServiceInstanceException e)
            {
                this.log.TraceErr("WcfClientBase.RegisteredCallAndRetry: NoServiceInstanceException");
                callActivity?.RecordException(e, true, "NoServiceInstance");
                throw;
            }
            catch (Exception e)
            {
                this.log.TraceErr("WcfClientBase.RegisteredCallAndRetry: {0}", e);
                callActivity?.RecordException(e, true, "Internal Error");
                // Every other exception reaches callers as a CommunicationException, with the
                // original as its inner exception.
                throw new CommunicationException("Internal Error", e);
            }
        }

        /// <summary>
        /// It requires a current instance. This holds because SelectNewConnection runs before the
        /// loop and throws rather than leave it null. The tried list only lives for one
        /// RegisteredCallAndRetry call, while the failure mark stays on the cached instance.
        /// </summary>
        private void MoveToNextConnection(List<ServiceInstance> alreadyTriedInstances)
        {
            this.log.TraceMsg("WcfClientBase.MoveToNextConnection: Connecting to ServiceInstance with address {0} failed.  Aborting connection and moving to the next one.", this.CurrentServiceInstance.ServiceInstance.Address);
            this.CurrentServiceInstance.MarkAsFailed();
            alreadyTriedInstances.Add(this.CurrentServiceInstance.ServiceInstance);
            this.SelectNewConnection(alreadyTriedInstances);
        }

        private void SelectNewConnection(IReadOnlyCollection<ServiceInstance> alreadyTriedInstances)
        {
            // It re-selects when the thread has no instance, when the failure time plus the
            // manager's suspension duration has not yet passed, or when the choice is more than a
            // minute old. For example, an instance chosen at 10:00:00 that never failed is reused
            // at 10:00:59 but replaced at 10:01:01.
            if (this.CurrentServiceInstance == null ||
                this.CurrentServiceInstance.FailureTime + this.interServiceManager.SuspensionDuration >= DateTime.UtcNow ||
                this.serviceInstanceLastUpdate.Value + this.cacheValidityDuration < DateTime.UtcNow)
            {
                this.log.TraceMsg("WcfClientBase.SelectNewConnection: serviceFamily: {0}", this.serviceFamily.Trace());
                // The tried list goes to the manager with each request. The setter stores the
                // result for this thread only.
                this.CurrentServiceInstance = this.interServiceManager.GetPreferredServiceInstance(this.serviceFamily, alreadyTriedInstances);

                if (this.CurrentServiceInstance == null)
                {
                    this.log.TraceErr("WcfClientBase.SelectNewConnection: NoMatchingServiceInstance for {0}.", this.serviceFamily.Trace());
                    throw new NoMatchingServiceInstanceException();
                }
            }

            this.log.TraceEntryExit("WcfClientBase.SelectNewConnection: CurrentServiceInstance: {0}", this.CurrentServiceInstance.Trace());
        }

        private TResult CallOperation<TResult>(Func<T, TResult> operation, CachedServiceInstance serviceInstance)
        {
            this.log.TraceEntryExit("Enter:WcfClientBase.CallOperation for {0} T: {1}, TResult:{2}", this.interServiceManager.IsmType, typeof(T), typeof(TResult));
            // This starts true and goes to the factory by reference. After a failure on a cached
            // connection it is set false to force one fresh connection.
            bool useCache = true;
            while (true)
            {
                var uriBuilder = new UriBuilder(serviceInstance.ServiceInstance.Address);
                // HTTPS addresses always use the secure WS HTTP binding. Every other scheme uses
                // the manager's configured binding.
                var binding = uriBuilder.Scheme == Uri.UriSchemeHttps ? SdkBinding.SecureWSHttp : this.interServiceManager.SdkBinding;

                var connection = WcfClientBase<T>.adminConnectionFactory.GetAdminConnection(serviceInstance.ServiceInstance, binding, this.interServiceManager, ref useCache);
                if (!useCache)
                {
                    this.log.TraceMsg(FmaLog.SeverityLevel.Debug, "WcfClientBase.CallOperation using uncached connection");
                }

                try
                {
                    // Always include the virtual site id first, then any other extra headers last.
                    var headers = new List<MessageHeader> { this.interServiceManager.VirtualSiteIdHeader };
                    if (this.ExtraHeadersToSend != null)
                    {
                        headers.AddRange(this.ExtraHeadersToSend);
                    }

                    var result = connection.CallAndRetry(operation, headers);
                    // A connection goes back to the factory's cache only after a successful call.
                    // Failed connections are disposed below.
                    WcfClientBase<T>.adminConnectionFactory.CacheConnection(connection);
                    return result;
                }
                catch (Exception e)
                {
                    this.log.TraceErr("WcfClientBase.CallOperation failed with {0}", e.Message);
                    // Dispose failures are logged and swallowed, so the original call exception is
                    // the one retried or rethrown.
                    try
                    {
                        if (connection is IDisposable disposableConnection)
                        {
                            disposableConnection.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        this.log.TraceErr("WcfClientBase.CallOperation dispose failed with {0} ", ex.Message);
                    }

                    // A failed cached connection gets exactly one retry on a fresh connection. A
                    // failure on an uncached connection is rethrown, so CallOperation makes at
                    // most two calls.
                    if (useCache)
                    {
                        this.log.TraceMsg("WcfClientBase.CallOperation connection was cached, retrying with fresh connection");
                        useCache = false;
                        continue;
                    }

                    throw;
                }
            }
        }

        private void VerifyMachineIsRegistered()
        {
            if (!this.interServiceManager.Initialized)
            {
                this.log.TraceErr("The inter-service manager has not been initialized.");
                throw new InitializationException();
            }

            // Either condition is enough: a trusted service passes without being registered, and a
            // registered machine passes without being trusted.
            if (!this.interServiceManager.IsThisServiceTrusted() && !this.interServiceManager.IsThisMachineRegistered())
            {
                this.log.TraceErr("The service has not been registered with the Central Configuration Service");
                throw new ServiceNotRegisteredException();
            }
        }
    }
}
