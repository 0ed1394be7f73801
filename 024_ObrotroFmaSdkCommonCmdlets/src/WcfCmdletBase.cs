namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Management.Automation;
    using System.Management.Automation.Runspaces;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.ServiceModel;
    using System.Text;
    using Obrotro.Fma.Sdk.InterServiceManager;
    using Obrotro.Fma.Sdk.InterServiceManager.Types;
    using Obrotro.Fma.Sdk.ServiceCommon.Settings;
    using Obrotro.Fma.Sdk.Utilities;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Obrotro.Xaxd.Authentication.Interfaces;
    using Obrotro.Xaxd.Authentication.Profiles;
    using Obrotro.Xaxd.RateLimiting.Core;
    using Obrotro.Xaxd.Wcf.Client.Models;
    using Microsoft.Win32;
    using AllowNullAttribute = System.Management.Automation.AllowNullAttribute;
    using SdkBinding = Obrotro.Xaxd.Wcf.Client.Models.SdkBinding;

    /// <summary>
    /// Base class for remote management cmdlets.
    /// </summary>
    /// <typeparam name="T">Type of the remote object proxy.</typeparam>
    public abstract class WcfCmdletBase<T> : PSCmdlet where T : class
    {
        /// <summary>
        /// Creates the error record for errors while create remote proxy.
        /// </summary>
        /// <param name="ex">exception which is encounter while getting remote proxy.</param>
        /// <returns>Error record.</returns>
        protected static ErrorRecord ErrorRecordGenerator(AdminConnectionException ex)
        {
            return SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.CommunicationError, ErrorCategory.InvalidOperation);
        }

        private static readonly object CostAccumulatorAccessLock = new ();

        /// <summary>Registry key to check if SDK Proxy Snap-In is installed.</summary>
        private const string SdkProxyHklmRegistryPath = @"SOFTWARE\Obrotro\SDKProxy\Snapin\v1";

        /// <summary>Registry path to check if websockets are enabled.</summary>
        private const string HklmWebsocketsEnabledPath = @"SOFTWARE\Obrotro\Snapins\";

        /// <summary>Registry format string to check which services have websockets enabled.</summary>
        private const string WebSocketsEnabledValueFormat = "{0}WebsocketsEnabled";

        /// <summary>Registry value to check if a command has been excluded from websockets.</summary>
        private const string WebsocketsExclusionListValue = "ExcludedFromWebsockets";

        /// <summary> The ISM cloud trust is currently used. </summary>
        private bool isIsmCloudTrust;

        private readonly string endpointAddress;

        private readonly StatusCodes statusCodes;

        private string adminAddress;
        private SdkBinding? adminBinding;
        private bool isInMainCmdletMethods;
        private string bearerToken;
        private string adminClientIP;
        private string traceParent;
        private string traceState;
        private string virtualSiteId;
        private T proxy;

        /// <summary>
        /// Process the main logic.
        /// </summary>
        /// <returns>Result.</returns>
        protected abstract ReturnRecord Process();

        /// <summary>
        /// Create the proxy for the remote object.
        /// This proxy is responsible for making the actual call to remote service.
        /// </summary>
        /// <param name="adminAddress">Specifies the address of host to connect.</param>
        /// <param name="endpointAddress">End point for binding.</param>
        /// <param name="adminBinding">WCF binding to use.</param>
        /// <param name="authType">auth type to use.</param>
        /// <param name="bearerToken">bearer token to use for authentication at service.</param>
        /// <param name="adminClientIP">admin client IP to use for authentication at service.</param>
        /// <param name="traceParent">trace parent to use for tracing cmdlet execution.</param>
        /// <param name="traceState">trace state to use for tracing cmdlet execution.</param>
        /// <param name="log">The FMA log.</param>
        /// <param name="virtualSiteId">virtual site Id to use for authentication at service.</param>
        /// <param name="authenticationProfile">Authentication profile to use.</param>
        /// <param name="securityMode">Security mode to use.</param>
        /// <returns>Proxy for remote type.</returns>
        protected abstract T CreateProxy(
            string adminAddress,
            string endpointAddress,
            SdkBinding? adminBinding,
            CmdletAuthType authType,
            string bearerToken,
            string adminClientIP,
            string traceParent,
            string traceState,
            IFmaLog log,
            string virtualSiteId,
            IAuthenticationProfile authenticationProfile,
            SecurityMode? securityMode);

        /// <summary>
        /// Gets or sets bearer token.
        /// </summary>
        [Parameter]
        [AllowNull]
        public string BearerToken
        {
            get
            {
                return this.bearerToken;
            }

            set
            {
                // Only a shortened form of the token is logged.
                this.Log.TraceMsg("{0} : WcfCmdletBase.BearerToken: setting bearer token to '{1}'", this.MyInvocation.MyCommand, WcfHelper.ShortenBearerToken(value));
                this.bearerToken = value;
            }
        }

        /// <summary>
        /// Gets or sets admin client IP.
        /// </summary>
        [Parameter]
        public string AdminClientIP
        {
            get
            {
                return this.adminClientIP;
            }

            set
            {
                // Null or unparsable addresses are rejected during parameter binding, before any
                // value is stored.
                if (value == null || !IPAddress.TryParse(value, out IPAddress _))
                {
                    throw new ArgumentException("Value must be a valid IP address");
                }

                this.Log.TraceMsg("{0} : WcfCmdletBase.AdminClientIP: setting AdminClientIP to '{1}'", this.MyInvocation.MyCommand, value);
                this.adminClientIP = value;
            }
        }

        /// <summary>
        /// Gets or sets trace parent.
        /// </summary>
        [Parameter]
        [AllowNull]
        public string TraceParent
        {
            get
            {
                return this.traceParent;
            }

            set
            {
                this.Log.TraceMsg("{0} : WcfCmdletBase.TraceParent: setting trace parent to '{1}'", this.MyInvocation.MyCommand, value);
                this.traceParent = value;
            }
        }

        /// <summary>
        /// Gets or sets trace state.
        /// </summary>
        [Parameter]
        [AllowNull]
        public string TraceState
        {
            get
            {
                return this.traceState;
            }

            set
            {
                this.Log.TraceMsg("{0} : WcfCmdletBase.TraceState: setting trace state to '{1}'", this.MyInvocation.MyCommand, value);
                this.traceState = value;
            }
        }

        /// <summary>
        /// Gets or sets virtual site id.
        /// </summary>
        [Parameter]
        [AllowNull]
        public string VirtualSiteId
        {
            get
            {
                return this.virtualSiteId;
            }

            set
            {
                this.Log.TraceMsg(
                    "{0} : WcfCmdletBase.VirtualSiteId: setting VirtualSiteId to '{1}'",
                    this.MyInvocation.MyCommand,
                    string.IsNullOrEmpty(value) ? "**empty**" : value);

                this.virtualSiteId = value;
            }
        }

        /// <summary>
        /// Gets or sets admin server address.
        /// </summary>
        [Parameter]
        public string AdminAddress
        {
            get
            {
                return this.adminAddress;
            }

            set
            {
                this.Log.TraceMsg(
                    "{0} : WcfCmdletBase.AdminAddress: setting admin server address to '{1}'",
                    this.MyInvocation.MyCommand,
                    string.IsNullOrEmpty(value) ? "**empty**" : value);

                this.adminAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets admin server binding.
        /// </summary>
        public SdkBinding? AdminBinding
        {
            get
            {
                return this.adminBinding;
            }

            set
            {
                this.Log.TraceMsg(
                    "{0} : WcfCmdletBase.AdminBinding: Setting admin server binding to '{1}'",
                    this.MyInvocation.MyCommand,
                    !value.HasValue ? "**empty**" : value.Value.ToString());

                this.adminBinding = value;
            }
        }

        /// <summary>
        /// Gets Log.
        /// </summary>
        protected IFmaLog Log { get; private set; }

        /// <summary>
        /// Gets Proxy.
        /// </summary>
        protected T Proxy
        {
            [DebuggerStepThrough]
            get
            {
                return this.proxy;
            }

            private set
            {
                this.proxy = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether stop writing verbose data or not
        /// Disables message writes with info level.
        /// </summary>
        /// <returns>the value</returns>
        protected bool StopWriteVerbose { get; set; }

        /// <summary>
        /// Gets a value indicating whether bearer token was specified usin the cmdlet or not.
        /// </summary>
        protected bool BearerTokenSpecified
        {
            // "Specified" requires the parameter to be bound and also non-empty. An explicit empty
            // string counts as not given.
            get { return this.MyInvocation.BoundParameters.ContainsKey("BearerToken") && !string.IsNullOrEmpty(this.bearerToken); }
        }

        /// <summary>
        /// Gets a value indicating whether TraceParent was specified or not.
        /// </summary>
        protected bool TraceParentSpecified
        {
            get { return this.MyInvocation.BoundParameters.ContainsKey("TraceParent") && !string.IsNullOrEmpty(this.traceParent); }
        }

        /// <summary>
        /// Gets a value indicating whether TraceState was specified or not.
        /// </summary>
        protected bool TraceStateSpecified
        {
            get { return this.MyInvocation.BoundParameters.ContainsKey("TraceState") && !string.IsNullOrEmpty(this.traceState); }
        }

        /// <summary>
        /// Gets a value indicating whether VirtualSiteId was specified or not.
        /// </summary>
        protected bool VirtualSiteIdSpecified
        {
            get
            {
                return this.MyInvocation.BoundParameters.ContainsKey("VirtualSiteId")
                    && !string.IsNullOrEmpty(this.virtualSiteId);
            }
        }

        /// <summary>
        /// Gets the bearer token auth type.
        /// </summary>
        protected CmdletAuthType BearerTokenAuthType
        {
            get
            {
                if (!this.BearerTokenSpecified)
                {
                    return CmdletAuthType.None;
                }

                return CmdletAuthType.BearerToken;
            }
        }

        /// <summary>Gets the value for the WebsocketsEnabled of this service in the given mode.</summary>
        protected string WebSocketsEnabledValue { get; private set; }

        /// <summary>Fetches whether the ISM cloud trust is currently used.</summary>
        private void FetchIsmCloudTrustState()
        {
            // Outside cloud or connector mode, the flag keeps its previous value.
            if (FmaEnv.IsCloud || FmaEnv.IsRunningOnCloudConnector)
            {
                IsmSettings profile = IsmSettings.GetIgnoreCache();
                // Missing settings fall back to the enum default, which is not CloudTrust.
                InterServiceManagerType ismType = profile?.IsmType ?? default;
                this.isIsmCloudTrust = ismType == InterServiceManagerType.IsmCloudTrust;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WcfCmdletBase{T}"/> class.
        /// </summary>
        /// <param name="constants">Service specific constants</param>
        protected WcfCmdletBase(IConstants constants)
        {
            this.endpointAddress = constants.EndpointAddress;
            this.Log = constants.Log;
            this.statusCodes = constants.StatusCodes;
            this.FetchIsmCloudTrustState();

            if (FmaEnv.IsCloud || FmaEnv.IsRunningOnCloudConnector)
            {
                // The value name is built only in cloud or connector mode. For a service name
                // "Broker" it becomes "BrokerWebsocketsEnabled". Elsewhere it stays null.
                this.WebSocketsEnabledValue = string.Format(CultureInfo.InvariantCulture, WebSocketsEnabledValueFormat, constants.ServiceName);
            }
        }

        /// <summary>Write an object to the pipeline with conversion on client machine. </summary>
        /// <param name="sendToPipeline">Object to send to pipeline.</param>
        [SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "object is the suggested parameter ")]
        public void WriteObject(object sendToPipeline)
        {
            if (sendToPipeline != null)
            {
                // Null values are not written. Each value goes through the same conversion as the
                // enumerated overload.
                this.WriteObjectToPipeline(this.PerformClientSideConversion(new object[] { sendToPipeline })[0]);
            }
        }

        /// <summary>Write an object to the pipeline. </summary>
        /// <param name="sendToPipeline">Object to send to pipeline.</param>
        [SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "object is the suggested parameter ")]
        protected virtual void WriteObjectToPipeline(object sendToPipeline)
        {
            base.WriteObject(sendToPipeline);
        }

        /// <summary>Write an object to the pipeline with conversion on client machine. </summary>
        /// <param name="sendToPipeline">Object to send to pipeline.</param>
        /// <param name="enumerateCollection">If true, treat collections as groups of items.</param>
        [SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "object is the suggested parameter ")]
        public void WriteObject(object sendToPipeline, bool enumerateCollection)
        {
            IEnumerator enumerator = enumerateCollection
                ? LanguagePrimitives.GetEnumerator(sendToPipeline)
                : null;

            if (enumerator != null)
            {
                // The collection is copied into a list so that conversion sees every item at once.
                // The converted array is then written with enumeration.
                List<object> itemsToConvertTimes = new List<object>();
                while (enumerator.MoveNext())
                {
                    itemsToConvertTimes.Add(enumerator.Current);
                }

                sendToPipeline = this.PerformClientSideConversion(itemsToConvertTimes.ToArray());
            }
            else
            {
                // Without enumeration, or for a non-enumerable value, the object is converted as a
                // single item.
                sendToPipeline = this.PerformClientSideConversion(new object[] { sendToPipeline })[0];
            }

            this.WriteObjectToPipeline(sendToPipeline, enumerateCollection);
        }

        /// <summary>Write an object to the pipeline. If the object is a collection, enumerate it. </summary>
        /// <param name="sendToPipeline">Object to send to pipeline.</param>
        /// <param name="enumerateCollection">If true, treat collections as groups of items.</param>
        [SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "object is the suggested parameter ")]
        protected virtual void WriteObjectToPipeline(object sendToPipeline, bool enumerateCollection)
        {
            base.WriteObject(sendToPipeline, enumerateCollection);
        }

        [SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "object is the suggested parameter ")]
        protected virtual object[] PerformClientSideConversion(object[] values)
        {
            // Times are converted in place on the array passed in, and that same array is
            // returned.
            TimeConversion.ToLocalTime(values);
            return values;
        }

        private void TraceString(string dbgMessage, params object[] args)
        {
            // Formats with the invariant culture before writing the trace.
            this.TraceString(string.Format(CultureInfo.InvariantCulture, dbgMessage, args));
        }

        /// <summary>Trace a string. </summary>
        /// <param name="dbgMessage">String to trace.</param>
        private void TraceString(string dbgMessage)
        {
            // WriteDebug is only valid inside the cmdlet's pipeline methods. Any failure is
            // ignored so that tracing never breaks the command.
            try
            {
                // These methods can only be invoked in a cmdlet.
                if (this.isInMainCmdletMethods)
                {
                    base.WriteDebug(dbgMessage);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Creates the error record for given result.
        /// </summary>
        /// <param name="result">Result.</param>
        /// <returns>Error record.</returns>
        protected ErrorRecord CreateErrorRecordForReturnRecord(ReturnRecord result)
        {
            // Permission Denied url contains type of ReturnCode. For PermissionDenied, Gets the localized string from XDPowershell
            return !result.Matches(ReturnCode.PermissionDenied) && !result.Matches(ReturnCode.AuthorizationError) && !result.Matches(ReturnCode.InvalidBearerToken) // If Don't do this. Error message is shown twice as we search for Permission Denied type in XDPowerShell
                ? new SdkErrorRecord(result, this.ReturnCodeTable, this.StatusCodeTable)
                : new SdkErrorRecord(result, this.ReturnCodeTable, this.StatusCodeTable, ErrorCategory.PermissionDenied);
        }

        private string ReturnCodeTable(string code)
        {
            // Codes whose type ends in ".ReturnCode" resolve against the shared status table.
            if (code.EndsWith(".ReturnCode", StringComparison.Ordinal))
            {
                return "Obrotro.XDPowerShell.Status";
            }

            // We may recieve an error code from the SDK service in the form of an integer cast to a string.
            // Since the last character of the class type is an integer, we use presence of service status
            // type as opposed to a simple EndsWith check.
            return code.EndsWith(this.statusCodes.ServiceStatusTypeName, StringComparison.Ordinal)
                ? "Obrotro.XDPowerShell." + this.statusCodes.ServiceStatusTypeName
                : ReturnCodes.GetString(code);
        }

        private string StatusCodeTable(string code, string type)
        {
            // Status text is looked up only for this service's status type. Other types give an
            // empty string.
            return !type.EndsWith(
                   this.statusCodes.ServiceStatusTypeName,
                   StringComparison.Ordinal)
                ? string.Empty
                : this.statusCodes.GetString(code);
        }

        /// <summary>Check if we should use websockets for the current command.</summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", Justification = "Internal registry, no need to localize.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Failure is equivalent to a negative result.")]
        private bool UseWebsocketForCommand()
        {
            string optInValue;

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                try
                {
                    using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(HklmWebsocketsEnabledPath))
                    {
                        // A missing key or a missing value (default 0) disables websockets. A
                        // non-integer value raises InvalidCastException, which is handled below as
                        // disabled.
                        if (registryKey == null || (((int?)registryKey.GetValue(this.WebSocketsEnabledValue, 0) ?? 0) == 0))
                        {
                            return false;
                        }

                        // The exclusion list must be a multi-string value. Any other type throws
                        // the cast exception caught below. A missing value means no exclusions.
                        var value = (string[])registryKey.GetValue(WebsocketsExclusionListValue);
                        return !this.IsCommandExcluded(value);
                    }
                }
                catch (InvalidCastException castException)
                {
                    this.VerboseWriter("Websockets registry key is not of the correct type: " + castException.Message);
                    return false;
                }
            }

            // Fall back to session variable when Registry isn't available, for e.g non-windows OS.
            optInValue = this.SessionState?.PSVariable.GetValue(this.WebSocketsEnabledValue)?.ToString();
            // Only the text "true", in any case, enables websockets. Any other value, or an absent
            // variable, disables them.
            var isWebsocketEnabled = !string.IsNullOrEmpty(optInValue) && optInValue.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (isWebsocketEnabled)
            {
                var exclusions = this.SessionState?.PSVariable.GetValue(WebsocketsExclusionListValue) as string[];
                return !this.IsCommandExcluded(exclusions);
            }

            return isWebsocketEnabled;
        }

        /// <summary>Executed before each call to ProcessRecord </summary>
        protected override void BeginProcessing()
        {
            // Failing to connect at the start ends the command before any record is processed.
            this.OpenConnection(true);
        }

        /// <summary>Executed after calls to ProcessRecord are finished.</summary>
        protected override void EndProcessing()
        {
            // A null thread cost means nothing was recorded. Neither variable is touched then, so
            // an earlier "obrotroApiCost" value stays visible.
            long? finalCost = ObrotroCost.ThreadCost;
            if (finalCost.HasValue)
            {
                // This holds the last command's cost only. The accumulated variable below keeps
                // the sum across commands.
                this.SessionState.PSVariable.Set(new PSVariable("obrotroApiCost", finalCost.Value, ScopedItemOptions.AllScope));

                // lock this part to prevent any race and ensure an accurate reflection of total cost.
                lock (CostAccumulatorAccessLock)
                {
                    // The lock is static, so every instance of this class in the process shares
                    // it. The read-add-write of the running total therefore cannot interleave
                    // between commands. The 0L default covers the first command in a session. For
                    // example, a stored total of 40 plus a cost of 15 stores 55.
                    long cost = (long)this.SessionState.PSVariable.GetValue("obrotroApiAccumulatedCost", 0L); // null coalesce not available in PowerShell
                    cost += finalCost.Value;
                    this.SessionState.PSVariable.Set(new PSVariable("obrotroApiAccumulatedCost", cost, ScopedItemOptions.AllScope));
                }
            }
        }

        private bool IsSdkProxySnapInInstalled()
        {
            string sdkRemoteFlag;
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(SdkProxyHklmRegistryPath))
                {
                    if (registryKey != null)
                    {
                        return true;
                    }
                }
            }

            // On non-windows machines, $XDSDKRemotePosh env. variable needs to be set to "true" for detecting sdkprosy.
            sdkRemoteFlag = this.SessionState?.PSVariable.GetValue("XDSDKRemotePosh")?.ToString();
            if (!string.IsNullOrEmpty(sdkRemoteFlag))
            {
                return sdkRemoteFlag.Equals("true", StringComparison.OrdinalIgnoreCase);
            }

            return false;
        }

        /// <summary>
        /// Opens connection to given system.
        /// </summary>
        /// <param name="terminateOnFailure">If true, terminate if the connection fails.</param>
        /// <returns>
        /// Returns true if connection is successfull, false otherwise.
        /// </returns>
        protected virtual bool OpenConnection(bool terminateOnFailure)
        {
            // This must be set before any tracing so that TraceString may call WriteDebug from
            // here on.
            this.isInMainCmdletMethods = true;

            try
            {
                ObviNexAuthenticationProfile authenticationProfile = null;
                SecurityMode? securityMode = null;

                if (FmaEnv.IsCloud || FmaEnv.IsRunningOnCloudConnector)
                {
                    // In cloud or connector mode this binding replaces any AdminBinding the caller
                    // set. The proxy branch below may replace it again.
                    this.adminBinding = SdkBinding.BasicHttp;

                    // re-fetch the isb cloud trust state
                    this.FetchIsmCloudTrustState();

                    // Under the ISM cloud trust the transport security is forced to None.
                    // Otherwise null leaves the choice to CreateProxy.
                    securityMode = this.isIsmCloudTrust ? SecurityMode.None : null;

                    if (this.IsSdkProxySnapInInstalled())
                    {
                        // A missing "XDSDKAuth" variable yields null, which is not "OnPrem", so an
                        // unset mode takes the cloud proxy path.
                        if (this.GetAuthMode() != "OnPrem")
                        {
                            this.adminAddress = this.GetProxyAddress();
                            this.adminBinding = this.GetAdminBinding();

                            // The customer id is the first dot-separated label of the proxy
                            // address, so "cust1.svc.net" gives "cust1". A null address leaves the
                            // profile null.
                            string customerId = this.adminAddress?.Split('.')[0];
                            if (!string.IsNullOrEmpty(customerId))
                            {
                                authenticationProfile = this.GetAuthenticationProfile(customerId);
                            }

                            // An explicitly bound, non-empty VirtualSiteId wins over the session
                            // variable. An empty session value leaves the field unchanged.
                            if (!this.VirtualSiteIdSpecified)
                            {
                                string siteId = this.GetVirtualSiteId();
                                if (!string.IsNullOrEmpty(siteId))
                                {
                                    this.virtualSiteId = siteId;
                                }
                            }
                        }
                    }
                    else if (this.isIsmCloudTrust && !this.BearerTokenSpecified)
                    {
                        // This is reached only without the proxy snap-in, under cloud trust, and
                        // when no bearer token was given. An explicit token takes precedence over
                        // the stored trust profile.
                        authenticationProfile = ObviNexTrustSettings.Get(this.virtualSiteId).Profile;
                    }
                }

                this.Proxy = this.CreateProxy(
                    this.adminAddress, this.endpointAddress, this.adminBinding, this.BearerTokenAuthType, this.bearerToken, this.adminClientIP, this.traceParent, this.traceState, this.Log, this.virtualSiteId, authenticationProfile, securityMode);
            }
            catch (AdminConnectionException ex)
            {
                // Connection setup errors terminate regardless of terminateOnFailure.
                this.ThrowTerminatingError(ErrorRecordGenerator(ex));
            }
            catch (CommunicationException e)
            {
                try
                {
                    // This refresh is best-effort. A failure is only logged so that the original
                    // communication error still decides the outcome.
                    this.FetchIsmCloudTrustState();
                }
                catch (Exception exg)
                {
                    this.Log.TraceErr("Failed to fetch ISM cloud trust state: {0}", exg);
                }

                // When termination is not requested, a communication failure is swallowed. The
                // result then depends on whether Proxy is non-null.
                if (terminateOnFailure)
                {
                    this.HandleConnectionException(e);
                }
            }
            catch (Exception ex)
            {
                // Any other exception also terminates regardless of terminateOnFailure.
                this.HandleConnectionException(ex);
            }

            // True only when a proxy exists, which includes one left from an earlier call.
            return this.Proxy != null;
        }

        private string GetAuthMode()
        {
            object authMode = this.SessionState?.PSVariable.GetValue("XDSDKAuth");
            return authMode?.ToString();
        }

        private string GetProxyAddress()
        {
            try
            {
                string ret = this.GetVariableValue("XDSDKProxy")?.ToString();
                if (string.IsNullOrEmpty(ret))
                {
                    // If the admin address is not set, the user has not executed Get-XDAuthentication yet, so run it and retry
                    Runspace.DefaultRunspace.CreateNestedPipeline("asnp Obrotro.Sdk.Proxy.V1", false).Invoke();
                    Runspace.DefaultRunspace.CreateNestedPipeline("Get-XDAuthentication", false).Invoke();
                    ret = this.GetVariableValue("XDSDKProxy")?.ToString();

                    if (string.IsNullOrEmpty(ret))
                    {
                        throw new AdminConnectionException(ReturnCode.AuthorizationError, ErrorCategory.AuthenticationError, "Get-XDAuthentication failed: XDSDKProxy not set");
                    }
                }

                // Any failure in this method, including the error thrown above, ends with a null
                // return instead of an exception.
                return ret;
            }
            catch
            {
            }

            return null;
        }

        private SdkBinding GetAdminBinding()
        {
            var useWebsocket = this.UseWebsocketForCommand();
            this.TraceString("WCFCmdlet {0} using websockets.", useWebsocket ? "is" : "is not");
            // Websocket use selects the websocket binding. Otherwise the HTTPS token binding is
            // used.
            return useWebsocket ? SdkBinding.NetHttps : SdkBinding.BasicHttps;
        }

        /// <summary>
        /// Gets the authentication profile for the given customer from the stored credentials or the auth token.
        /// </summary>
        /// <param name="customerId">Customer id.</param>
        /// <returns>Authentication profile.</returns>
        protected ObviNexAuthenticationProfile GetAuthenticationProfile(string customerId)
        {
            dynamic storedCredentials = this.GetVariableValue("XDStoredCredentials");

            // ProfileType is compared as an int because the stored object is dynamic and its enum
            // type may not be this one.
            if (storedCredentials != null && (int)storedCredentials.ProfileType == (int)ObviNexProfileType.CloudServiceKey)
            {
                return new ObviNexAuthenticationProfile
                {
                    ProfileType = ObviNexProfileType.CloudServiceKey,
                    CustomerId = customerId,
                    ServiceName = !string.IsNullOrEmpty(storedCredentials.ServiceName)
                        ? storedCredentials.ServiceName
                        : storedCredentials.Credentials.ServiceName,
                    ServiceKey = !string.IsNullOrEmpty(storedCredentials.ServiceKey)
                        ? storedCredentials.ServiceKey
                        : storedCredentials.Credentials.ServiceKeyV2,
                    InstanceId = !string.IsNullOrEmpty(storedCredentials.ServiceKey)
                        ? storedCredentials.InstanceId
                        : storedCredentials.Credentials.InstanceId,
                    InMemoryOnly = true
                };
            }
            else
            {
                // Without stored key credentials, the profile carries the session auth token in
                // ProfileName.
                return new ObviNexAuthenticationProfile
                {
                    ProfileType = ObviNexProfileType.CloudToken,
                    CustomerId = customerId,
                    ProfileName = this.GetAuthToken(),
                    InMemoryOnly = true
                };
            }
        }

        private string GetAuthToken()
        {
            string authToken = this.GetVariableValue("XDAuthToken")?.ToString();
            // The token must contain the lowercase text "bearer". Otherwise the connection fails
            // with an authorization error.
            if (string.IsNullOrEmpty(authToken) || !authToken.Contains("bearer"))
            {
                throw new AdminConnectionException(ReturnCode.AuthorizationError, ErrorCategory.AuthenticationError, "XDAuthToken not set");
            }

            return authToken;
        }

        private string GetVirtualSiteId()
        {
            try
            {
                // Any failure reading the variable is treated as no site id.
                return this.GetVariableValue("XDVirtualSiteId")?.ToString();
            }
            catch
            {
            }

            return null;
        }

        /// <summary>Handles exception thrown when creating connection. </summary>
        /// <param name="exception"> Exception encountered while establishing connection.</param>
        protected void HandleConnectionException(Exception exception)
        {
            // The message lists the outer exception text followed by each inner message on its own
            // tab-indented line. The full exceptions go to the log.
            StringBuilder messageBuilder = new (exception.Message);
            this.Log.TraceErr("WcfCmdletBase.HandleConnectionException: Exception: {0}", exception);
            for (var innerException = exception.InnerException; innerException != null; innerException = innerException.InnerException)
            {
                this.Log.TraceErr("WcfCmdletBase.HandleConnectionException: Inner Exception: {0}", innerException);
                messageBuilder.Append("\r\n\t" + innerException.Message);
            }

            string msg = string.Format(
                CultureInfo.CurrentCulture,
                ReturnCodes.GetString(ReturnCode.InvalidAdminServer),
                this.adminAddress,
                messageBuilder.ToString());

            // This always ends the command. Callers never continue after this method.
            this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new InvalidOperationException(msg, exception), ReturnCode.CommunicationError, ErrorCategory.InvalidOperation));
        }

        /// <summary>
        /// override method for validation the parameter passed
        /// should be implmented in the individual cmdlets signal error in Parameters.
        /// </summary>
        /// <returns>returns the error string, if any</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Acceptable")]
        protected virtual string ValidateParameters()
        {
            return null;
        }

        /// <summary>Executed for each object in the pipeline. </summary>
        protected override void ProcessRecord()
        {
            try
            {
                //// now validate the parameter for that cmdlet
                string errorString = this.ValidateParameters();
                if (!string.IsNullOrEmpty(errorString))
                {
                    this.ThrowTerminatingError(
                        SdkErrorRecord.CreateErrorRecord(
                            new InvalidOperationException(errorString), ReturnCode.InvalidParameterCombination, ErrorCategory.InvalidArgument));
                }

                // Any unsuccessful result is raised as a terminating error built from its return
                // codes.
                ReturnRecord result = this.Process();
                if (!result.IsSuccess)
                {
                    this.ThrowTerminatingError(this.CreateErrorRecordForReturnRecord(result));
                }
            }
            catch (CommunicationException e)
            {
                // This code is used to change the generic communication exception thrown by .NET runtime
                // (Categoty OpenError) to a user friendly exception message.
                this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(e, ReturnCode.CommunicationError, ErrorCategory.NotSpecified));
            }
            catch (Exception ex)
            {
                this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.ExceptionThrown, ErrorCategory.NotSpecified));
            }
        }

        /// <summary>Writes the verbose message.</summary>
        /// <param name="message">message to write.</param>
        protected void VerboseWriter(string message)
        {
            if (!this.StopWriteVerbose)
            {
                this.WriteVerbose(message);
            }

            // Messages are logged even when verbose output is suppressed.
            this.Log.TraceMsg("{0}", message);
        }

        /// <summary>
        /// Returns true if command is chosen to be excluded from websockets.
        /// </summary>
        /// <param name="exclusions">Commands to exclude.</param>
        /// <returns>Returns true if command is chosen to be excluded from websockets.</returns>
        private bool IsCommandExcluded(string[] exclusions)
        {
            if (exclusions == null)
            {
                // A missing exclusion list excludes nothing.
                return false;
            }

            var commandsToExclude = new List<string>(exclusions);

            // Matches against the name as typed (InvocationName), so an alias must itself be
            // listed to be excluded.
            return commandsToExclude.Exists(x => x.Equals(this.MyInvocation.InvocationName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
