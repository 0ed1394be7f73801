/*
 * Updates an existing package discovery profile, picked by Uid, through one call to
 * Proxy.UpdatePackageDiscoveryProfile that also carries LoggingId. Two parameter sets split the
 * profile kinds: NetworkShareDiscovery (Path and the Discover flags) and AppVServerDiscovery
 * (servers and credentials), while the naming, scheduling and cleanup options belong to both.
 * Optional values are nullable, so an omitted parameter reaches the proxy as null. The only
 * branching is on Password: it is passed as null, or unwrapped from its SecureString inside a
 * disposed PasswordContainer.
 */
using System;
using System.Management.Automation;
using System.Security;

using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Xaxd.Utils.Strings;
using Obrotro.AppLibrary.Sdk.Commands;

namespace Obrotro.AppLibrary.Sdk.Commands
{
    [Cmdlet("Set", "AppLibPackageDiscoveryProfile")]
    public class SetAppLibPackageDiscoveryProfileCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Mandatory in both sets, so PowerShell demands it whichever set binds; it can also come
        /// from a piped object's Uid property.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "NetworkShareDiscovery")]
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "AppVServerDiscovery")]
        public Int32 Uid { get; set; }
        /// <summary>
        /// Name of the package discovery profile
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "NetworkShareDiscovery")]
        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "AppVServerDiscovery")]
        public string Name { get; set; }

        /// <summary>
        /// Stays null when omitted; a supplied value must be 1 or more, so 0 and negatives fail
        /// binding.
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "NetworkShareDiscovery")]
        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "AppVServerDiscovery")]
        [ValidateRange(1, Int32.MaxValue)]
        public int? DesktopGroupUid { get; set; }

        /// <summary>
        /// Mandatory only in the network share set, and capped at 250 characters.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "NetworkShareDiscovery")]
        [ValidateLength(0, 250)]
        public string Path { get; set; }

        /// <summary>
        /// Declared without a ParameterSetName, so it is accepted in both sets.
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true)]
        public Boolean? Recurse { get; set; }

        /// <summary>
        /// Belongs only to the AppV server set and is capped at 250 characters, like
        /// PublishingServer.
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "AppVServerDiscovery")]
        [ValidateLength(0, 250)]
        public string ManagementServer { get; set; }

        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "AppVServerDiscovery")]
        [ValidateLength(0, 250)]
        public string PublishingServer { get; set; }

        /// <summary>
        /// Unlike most parameters, it is not bound from pipeline properties and must be given by
        /// name.
        /// </summary>
        [Parameter(ParameterSetName = "AppVServerDiscovery")]
        public string Username { get; set; }

        /// <summary>
        /// Held as a SecureString until Process needs the plain value.
        /// </summary>
        [Parameter(ParameterSetName = "AppVServerDiscovery")]
        public SecureString Password { get; set; }

        /// <summary>
        /// The Discover flags exist only in the network share set and are passed on as null when
        /// omitted.
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "NetworkShareDiscovery")]
        public Boolean? DiscoverAppV { get; set; }

        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "NetworkShareDiscovery")]
        public Boolean? DiscoverMsix { get; set; }

        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "NetworkShareDiscovery")]
        public Boolean? DiscoverAppAttach { get; set; }

        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "NetworkShareDiscovery")]
        public Boolean? DiscoverFlexApp { get; set; }

        /// <summary>
        /// Indicate whether to automate the package discovery
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "NetworkShareDiscovery")]
        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "AppVServerDiscovery")]
        public Boolean? AutomateDiscovery { get; set; }

        /// <summary>
        /// The time unit Hour|Day|Week for scheduled package discovery
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "NetworkShareDiscovery")]
        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "AppVServerDiscovery")]
        [ValidatePattern("^(Hour|Day|Week)$")]
        public string AutoDiscoveryPeriod { get; set; }

        /// <summary>
        /// The time cadence for the configured period for scheduled package discovery
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "NetworkShareDiscovery")]
        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "AppVServerDiscovery")]
        [ValidateRange(0, Int32.MaxValue)]
        public int? AutoDiscoveryCadence { get; set; }

        /// <summary>
        /// Shared by both sets; null when not given.
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "NetworkShareDiscovery")]
        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "AppVServerDiscovery")]
        public Boolean? CleanupAbsentPackages { get; set; }

        /// <summary>
        /// Calls the proxy once and returns its result as the cmdlet's ReturnRecord; nothing else
        /// is written to the pipeline.
        /// </summary>
        protected override ReturnRecord Process()
		{
            // With no password, null is passed straight through and no PasswordContainer is built.
            if (Password == null)
            {
                return Proxy.UpdatePackageDiscoveryProfile(Uid, Name, DesktopGroupUid, Path, Recurse, ManagementServer, PublishingServer, Username, null, DiscoverAppV, DiscoverMsix, DiscoverAppAttach, DiscoverFlexApp, AutomateDiscovery, AutoDiscoveryPeriod, AutoDiscoveryCadence, CleanupAbsentPackages, LoggingId);
            }
            // The using block disposes the container once the call returns or throws, including on
            // the return inside it.
            using (PasswordContainer container = PasswordContainer.FromSecureString(Password))
            {
                // Same argument order as the null-password call; only the password argument
                // differs, so both calls must change together.
                return Proxy.UpdatePackageDiscoveryProfile(Uid, Name, DesktopGroupUid, Path, Recurse, ManagementServer, PublishingServer, Username, container.Password, DiscoverAppV, DiscoverMsix, DiscoverAppAttach, DiscoverFlexApp, AutomateDiscovery, AutoDiscoveryPeriod, AutoDiscoveryCadence, CleanupAbsentPackages, LoggingId);
            }
		}

    }
}
