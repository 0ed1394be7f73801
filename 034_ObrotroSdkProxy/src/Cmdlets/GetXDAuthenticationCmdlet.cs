using Obrotro.Sdk.Proxy.Base;
using Obrotro.Sdk.Proxy.Cmdlets.Base;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters;
using System.Security;
using System.Timers;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Utils.Strings;

namespace Obrotro.Sdk.Proxy.Cmdlets
{
	/// <summary>
    /// <para type="synopsis">Authenticate and authorize subsequent usage of SDK proxy cmdlets.</para>
    /// </summary>
	public abstract class GetXDAuthenticationCmdlet : BaseCmdlet
	{
        /// <summary>
        /// Static, so it is shared across all instances. Each new Get-XDAuthentication call
        /// disposes the previous timer before authenticating again.
        /// </summary>
        private static Timer _refreshTimer;
        private string _xdsdkAuth;
        private readonly object _refreshLock = new object();
        private string _xdAuthToken;
        private string _proxyAddress;
        const string _onPrem = "OnPrem";
        const string HklmRegistryPath = @"SOFTWARE\Obrotro\SDKProxy\Snapin\v1";

        /// <para type="description">N/A</para>
		[Parameter(Mandatory = false)]
		public String CustomerId { get; set; }
        
        /// <para type="description">N/A</para>
		[Parameter(Mandatory = false)]
		public String BearerToken { get; set; }

        /// <para type="description">N/A</para>
		[Parameter(Mandatory = false)]
		public String ProfileName { get; set; }

        /// <para type="description">N/A</para>
		[Parameter(Mandatory = false)]
		public String ServiceProfileName { get; set; }

        /// <para type="description">N/A</para>
		[Parameter(Mandatory = false)]
        [ValidateSet("Commercial", "Japan", "USGovernment", IgnoreCase = true)]
		public String EnvironmentName { get; set; }

        /// <para type="description">A staging profile exists and the current profile is the stage profile. This switch overrides to using production whether or not a stage profile exists. To change the toggle states use the Get-ObviNexAuthenticationProfile or Set-ObviNexAuthenticationProfile cmdlets</para>
		[Parameter(Mandatory = false)]
		public SwitchParameter Staging { get; set; }

        /// <para type="synopsis">Provide the username for an authenticating proxy. Can only be used in combination with the ProxyPassword a domain account should be supplied.</para>
        [Parameter(Mandatory = false)]
		public String ProxyUsername { get; set; }

        /// <para type="synopsis">Provide the password for an authenticating proxy. Can only be used in combination with the ProxyUsername.</para>
        [Parameter(Mandatory = false)]
		public SecureString ProxyPassword { get; set; }

        /// <para type="synopsis">Provide credential information of user logged on to the computer on which this script is being run for an authenticating proxy.</para>
        [Parameter(Mandatory = false)]
		public SwitchParameter ProxyUseDefault { get; set; }

		protected override ReturnRecord ProcessRecordInternal( )
        {
            VerboseWriter("Get-XDAuthentication: Enter");
            // This replaces the whole process-wide protocol set with TLS 1.2 only, which affects
            // every later request in the host.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            var forcePvs = false;

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                using (var hkLm = Registry.LocalMachine.OpenSubKey(HklmRegistryPath))
                {
                    if (hkLm != null)
                    {
                        // The default 0 stands in for an absent value. A value of a non-int
                        // registry type makes the cast throw, and this happens before the try
                        // block.
                        var regValue = hkLm.GetValue("ForcePvsAdmin", (object)0);
                        forcePvs = (regValue != null) && ((int)regValue == 1);
                    }
                }
            }

            if (forcePvs)
            {
                // Adds the Get-AdminAdministrator alias only when it is missing. New-Alias fails
                // if the alias already exists.
                Runspace.DefaultRunspace.CreateNestedPipeline("If ((Test-Path alias:Get-AdminAdministrator) -eq $false) {New-Alias -name Get-AdminAdministrator -value Get-XDAdminAdministrator}", false).Invoke();
            }

            var rs = ReturnRecord.CreateRecord(AuthStatus.Success);

            try
                {
                    // Stop and remove existing refresh timer object for token if one exists
                    if (_refreshTimer != null)
                    {
                        _refreshTimer.Stop();
                        _refreshTimer.Close();
                        _refreshTimer.Dispose();
                        _refreshTimer = null;
                    }
                    // Failures inside this call usually return a record rather than throw. The
                    // catch here handles only unexpected exceptions.
                    rs = CallGetXDAuthenticationEx();
                }
                catch (Exception exc)
                {
                    VerboseWriter("Get-XDAuthentication: Exception: " + (exc.InnerException != null ? exc.InnerException.Message : exc.Message));
                    rs = ReturnRecord.CreateRecord(exc, AuthStatus.ExceptionThrown, ErrorCategory.NotSpecified);
                }
                finally
                {
                    VerboseWriter("Get-XDAuthentication: Exit");
                }
            return rs;
        }

        /// <summary>
        /// Runs on a thread-pool thread. The lock stops overlapping refreshes, and stopping first
        /// keeps the interval from firing again during a slow call.
        /// </summary>
        private void RefreshBearerToken(object sender, EventArgs elapsedEventArgs)
        {
            lock (_refreshLock)
            {
                _refreshTimer.Stop();

                // if cloud web api call using the CallGetXDAuthenticationEx call without passing in the bearer token
                // otherwise call CallGetXDAuthenticationEx and pass in bearer token
                if (_xdsdkAuth == "CloudApi")
                {
                    VerboseWriter("Get-XDAuthentication: RefreshBearerToken - CloudApi");
                    // CloudApi refreshes from the stored profile. Other types pass the current
                    // token so it can be exchanged.
                    CallGetXDAuthenticationEx();
                }
                else
                {
                    VerboseWriter("Get-XDAuthentication: RefreshBearerToken - CloudMC");
                    CallGetXDAuthenticationEx(_xdAuthToken);
                }

                // A null token means the refresh failed. The timer stays stopped, so refreshing
                // ends until the next Get-XDAuthentication call.
                if (_xdAuthToken == null)
                {
                    SessionState.PSVariable.Set(new PSVariable("GLOBAL:XDAuthToken", null, ScopedItemOptions.AllScope));
                    return;
                }

                SessionState.PSVariable.Set(new PSVariable("GLOBAL:XDAuthToken", _xdAuthToken, ScopedItemOptions.AllScope));
                _refreshTimer.Start();
            }
        }

        /// <summary>
        /// If the SDKProxy is loaded by a third-party non-5.0 PowerShell, we need to make sure our bundled Newtonsoft.Json NuGet
        /// doesn’t conflict with an older Newtonsoft.Json already loaded by PowerShell.
        /// Since A PowerShell module can only use the Newtonsoft.Json version that is loaded into the AppDomain first without crashing,
        /// we need to see if an OOP runspace is needed by checking the loaded Newtonsoft.Json version in assembly cache.
        /// </summary>
        private static bool IsNewtonSoftOldVersionLoaded()
        {
            var allAssemblies = AppDomain.CurrentDomain.GetAssemblies();
            // Any loaded Newtonsoft.Json with a major version below 13 counts as old.
            var majorVersion = 13;

            foreach (var assembly in allAssemblies)
            {
                if (assembly.FullName.Contains("Newtonsoft.Json") && assembly.GetName().Version.Major < majorVersion)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Acquires a token by running Get-XDAuthenticationEx in a separate runspace and copies the
        /// results back into the caller's globals. authToken is set only by the refresh timer.
        /// </summary>
        private ReturnRecord CallGetXDAuthenticationEx(string authToken = null)
        {
            var addTestModeMarker = false;
            string serialXdProfile = null;

            // Unpick  the v1 credentials from their state in the cloud wrappers to serialised profile object.

            if (string.IsNullOrEmpty(ProfileName))
            {
                // A stored credential is used only when no ProfileName is given; an explicit
                // profile name takes precedence.
                var credentials = SessionState.PSVariable.GetValue("XDStoredCredentials");

                // Covers this version and the deprecated profiles API scenarios
                var sprof = credentials as ObviNexAuthenticationProfile;
                if (sprof != null)
                {
                    if (sprof.ProfileType == ObviNexProfileType.OnPrem)
                    {
                        SessionState.PSVariable.Set(new PSVariable("GLOBAL:XDSDKAuth", _onPrem, ScopedItemOptions.AllScope));
                        VerboseWriter("Get-XDAuthentication: Set XDSDKAuth to [OnPrem]");
                        // OnPrem needs no token. It returns before any runspace is created, so no
                        // timer is started.
                        return (ReturnRecord.CreateRecord(AuthStatus.Success));
                    }
                    serialXdProfile = JsonConvert.SerializeObject(sprof);
                    // For this profile type, and for CloudServiceKey below, the token is not
                    // copied to the client.
                    addTestModeMarker = sprof.ProfileType == ObviNexProfileType.AuthCodeAllowClientSecretCache;
                }
                else
                {
                    var xdAuth = credentials as XDProfile;
                    if (xdAuth != null)
                    {
                        if (xdAuth.ProfileType == ProfileType.OnPrem)
                        {
                            SessionState.PSVariable.Set(new PSVariable("GLOBAL:XDSDKAuth", _onPrem, ScopedItemOptions.AllScope));
                            VerboseWriter("Get-XDAuthentication: Set XDSDKAuth to [OnPrem]");
                            return (ReturnRecord.CreateRecord(AuthStatus.Success));
                        }
                        serialXdProfile = JsonConvert.SerializeObject(xdAuth.ToNewProfile());
                        addTestModeMarker = xdAuth.ProfileType == ProfileType.CloudServiceKey;
                    }
                }
            }

            // Direct Newtonsoft.Json calls to a separate out-of-proc PS Runspace to prevent crashing the PS host

            // Initialize a new, isolated runspace using a custom TypeTable

            var runspace = IsNewtonSoftOldVersionLoaded()
                ? RunspaceFactory.CreateOutOfProcessRunspace(new TypeTable(Array.Empty<string>()))
                : RunspaceFactory.CreateRunspace();

            // An out-of-process runspace is used when an older Newtonsoft.Json is already loaded,
            // because two versions cannot coexist in one AppDomain.
            try
            {
                runspace.Open();

                // Execute a scriptblock that imports the module
                using (var proxyShell = PowerShell.Create())
                {
                    proxyShell.Runspace = runspace;

                    try
                    {
                        // If we have one (ie. not the OnPrem employee logon scenario) load the v1 token from its serialised representation
                        if (serialXdProfile != null)
                        {
                            proxyShell.Runspace.SessionStateProxy.SetVariable("XDSerialCredentials", serialXdProfile);
                        }

                        // Capture all the information we need to pass into the isolated runspace.
                        var path = Assembly.GetExecutingAssembly().Location;

                        // Hack: We can't get $MyInvocation$ values for the built in variables because they're being executed under a different invocation context.
                        // We currently only expect those options... (verbose) and (-whatif) to be available, so just checking if the whole string contains any trace of the switch.
                        var switchVerbose = MyInvocation.Line.ToLower().Contains("-verbose");

                        // Create a pipeline to import this proxy into the sandbox.
                        proxyShell.AddCommand("Import-Module").AddArgument(path);
                        // The module is imported into the new runspace so Get-XDAuthenticationEx
                        // exists there.
                        proxyShell.Invoke();
                        proxyShell.Commands.Clear();

                        // Supplying either proxy field requires both. One without the other fails
                        // before any proxy setting is changed.
                        if (!string.IsNullOrEmpty(ProxyUsername) || ((ProxyPassword != null) && (ProxyPassword.Length != 0)))
                        {
                            if (string.IsNullOrEmpty(ProxyUsername) || ((ProxyPassword == null) || (ProxyPassword.Length == 0)))
                            {
                                VerboseWriter("Get-XDAuthentication: ProxyUsername or ProxyPassword is null or empty.");
                                return (ReturnRecord.CreateRecord(AuthStatus.ExceptionThrown, ErrorCategory.NotSpecified));
                            }

                            using (PasswordContainer pwDataContainer = PasswordContainer.FromSecureString(ProxyPassword))
                            {
                                // The plain-text password lives as a string until garbage
                                // collection. The script removes its copy from the runspace after
                                // converting it.
                                string proxyPassword = string.Concat<char>(pwDataContainer.Password);
                                proxyShell.Runspace.SessionStateProxy.SetVariable("XDProxyUsername", ProxyUsername);
                                proxyShell.Runspace.SessionStateProxy.SetVariable("XDProxyPassword", proxyPassword);
                                const string passwordPrepareCommand = "$PWord = ConvertTo-SecureString -String $XDProxyPassword -AsPlainText -Force; Remove-Variable -Name XDProxyPassword";
                                const string proxyAuthenticationCommand = "[System.Net.WebRequest]::DefaultWebProxy.Credentials = New-Object -TypeName System.Management.Automation.PSCredential -ArgumentList $XDProxyUsername, $PWord";

                                proxyShell.Commands.AddScript(passwordPrepareCommand);
                                proxyShell.Commands.AddScript(proxyAuthenticationCommand);
                                // This sets DefaultWebProxy only inside the runspace's process. In
                                // the out-of-process case, line 625 sets it in this process too.
                                proxyShell.Invoke();
                                proxyShell.Commands.Clear();

                                // NOTE: Set the proxy credentials corresponding to the shell's runspace to PoweShell 5 or 7 since this can't be done in OOP runspace
                                if (IsNewtonSoftOldVersionLoaded())
                                {
                                    WebRequest.DefaultWebProxy.Credentials = new NetworkCredential(ProxyUsername, proxyPassword);
                                }
                            }
                        }
                        else if (ProxyUseDefault)
                        {
                            const string proxyDefaultAuthenticationCommand =
                            "[System.Net.WebRequest]::DefaultWebProxy.Credentials = [System.Net.CredentialCache]::DefaultNetworkCredentials";

                            proxyShell.Commands.AddScript(proxyDefaultAuthenticationCommand);
                            proxyShell.Invoke();
                            proxyShell.Commands.Clear();

                            // NOTE: Set the proxy credentials corresponding to the shell's runspace to PoweShell 5 or 7 since this can't be done in OOP runspace
                            if (IsNewtonSoftOldVersionLoaded())
                            {
                                WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                            }
                        }

                        proxyShell.AddCommand("Get-XDAuthenticationEx");

                        // Pass any v1 overrides into the underlying token acquisition processing
                        if (!string.IsNullOrEmpty(CustomerId))
                        {
                            proxyShell.AddParameter("CustomerId", CustomerId);
                        }

                        // Use bearer token from CallGetXDAuthenticationEx if passed in
                        if (!string.IsNullOrEmpty(authToken))
                        {
                            // A token from the refresh timer wins over the BearerToken parameter.
                            proxyShell.AddParameter("BearerToken", authToken);
                        }
                        else if (!string.IsNullOrEmpty(BearerToken))
                        {
                            proxyShell.AddParameter("BearerToken", BearerToken);
                        }

                        if (!string.IsNullOrEmpty(ProfileName))
                        {
                            proxyShell.AddParameter("ProfileName", ProfileName);
                        }

                        if (!string.IsNullOrEmpty(ServiceProfileName))
                        {
                            proxyShell.AddParameter("ServiceProfileName", ServiceProfileName);
                        }

                        if (!string.IsNullOrEmpty(EnvironmentName))
                        {
                            proxyShell.AddParameter("EnvironmentName", EnvironmentName);
                        }

                        if (Staging)
                        {
                            proxyShell.AddParameter("Staging", true);
                        }

                        if (switchVerbose)
                        {
                            proxyShell.AddParameter("verbose", true);
                        }

                        VerboseWriter("invoking Get-XDAuthenticationEx: ");

                        // Errors from the invoked command go to its error stream, not to
                        // exceptions. They show up below as missing variables.
                        proxyShell.Invoke();

                        foreach (var verboseRecord in proxyShell.Streams.Verbose)
                        {
                            VerboseWriter(verboseRecord.Message);
                        }

                        if (addTestModeMarker)
                        {
                            // Set XDAuthToken to null on client if token value should not be accessible on client
                            SessionState.PSVariable.Set(new PSVariable("Global:XDAuthToken", null, ScopedItemOptions.AllScope));
                        }
                        else
                        {
                            // Pull the resultant bearer token out of the dll process back into the proxy process.
                            _xdAuthToken = proxyShell.Runspace.SessionStateProxy.GetVariable("XDAuthToken")?.ToString();
                            SessionState.PSVariable.Set(new PSVariable("Global:XDAuthToken", _xdAuthToken, ScopedItemOptions.AllScope));
                        }

                        // Pull the resultant auth proxy address out of the dll process back into the proxy process.
                        _proxyAddress = proxyShell.Runspace.SessionStateProxy.GetVariable("XDSDKProxy")?.ToString();

                        // Pull the resultant authentication type out of the dll process back into the proxy process
                        _xdsdkAuth = proxyShell.Runspace.SessionStateProxy.GetVariable("XDSDKAuth")?.ToString();


                        SessionState.PSVariable.Set(new PSVariable("Global:XDSDKProxy", _proxyAddress, ScopedItemOptions.AllScope));
                        SessionState.PSVariable.Set(new PSVariable("Global:XDSDKAuth", _xdsdkAuth, ScopedItemOptions.AllScope));

                        // OnPrem succeeds without a token or proxy address.
                        if (_xdsdkAuth == _onPrem)
                        {
                            return (ReturnRecord.CreateRecord(AuthStatus.Success));
                        }

                        // When the token is hidden, a missing token is expected. A missing proxy
                        // address or auth type is still a failure.
                        if ((string.IsNullOrEmpty(_xdAuthToken) && !addTestModeMarker) ||
                            string.IsNullOrEmpty(_proxyAddress) || string.IsNullOrEmpty(_xdsdkAuth))
                        {
                            return ReturnRecord.CreateRecord(AuthStatus.ExceptionThrown, ErrorCategory.NotSpecified);
                        }

                        // If authentication type is CloudMC or Web Api, set up timer for refreshing token.
                        if (_xdsdkAuth == "CloudMC" || _xdsdkAuth == "CloudApi")
                        {
                            // pull customerId from authTokenService address to use later on in refreshing token
                            CustomerId = _proxyAddress.Split('.')[0];

                            if (_refreshTimer == null)
                            {
                                // A 55-minute period, 3,300,000 ms, presumably so the refresh runs
                                // ahead of the token's expiry.
                                _refreshTimer = new Timer(55 * 60 * 1000) // 55 minutes
                                {
                                    AutoReset = true
                                };
                                _refreshTimer.Elapsed += RefreshBearerToken;
                                _refreshTimer.Start();
                                _refreshTimer.Enabled = true;
                            }
                        }

                        return (ReturnRecord.CreateRecord(AuthStatus.Success));
                    }
                    catch (Exception exc)
                    {
                        foreach (var verboseRecord in proxyShell.Streams.Verbose)
                        {
                            VerboseWriter(verboseRecord.Message);
                        }

                        SessionState.PSVariable.Set(new PSVariable("Global:XDSDKAuth", null, ScopedItemOptions.AllScope));
                        SessionState.PSVariable.Set(new PSVariable("Global:XDSDKProxy", null, ScopedItemOptions.AllScope));
                        SessionState.PSVariable.Set(new PSVariable("Global:XDAuthToken", null, ScopedItemOptions.AllScope));

                        VerboseWriter("Get-XDAuthentication: Exception: " + (exc.InnerException != null ? exc.InnerException.Message : exc.Message));
                        return (ReturnRecord.CreateRecord(exc, AuthStatus.ExceptionThrown, ErrorCategory.NotSpecified));
                    }
                    finally
                    {
                        // Closed here before the outer block disposes it, on every return path,
                        // including early ones.
                        runspace.Close();
                    }
                }
            }
            finally
            {
                runspace?.Dispose();
            }
        }
	}
}
