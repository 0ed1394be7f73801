/*
 * Defines PowerShell cmdlets that create, update, list and remove App Library items: App-V
 * packages, isolation groups and their package links, package discovery profiles, discovery runs,
 * App-V servers and the MSIX application policy. Each class derives from LoggingCmdletBase and
 * overrides Process. Process hands the bound parameters, usually with LoggingId, to one Proxy
 * method and returns the ReturnRecord that method produces. The creating and listing commands get
 * their objects back through out parameters and write them to the pipeline only when the record
 * reports success; the MSIX policy getter writes its object without that check. Where a command
 * has several parameter sets, Process picks the Proxy method by testing which parameters are null
 * or zero. SecureString passwords are opened through PasswordContainer just before the Proxy call.
 */
using Obrotro.AppLibrary.Sdk.Resources;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Security;
using Obrotro.Xaxd.Utils.Strings;

namespace Obrotro.AppLibrary.Sdk.Commands
{
    /// <summary>
    /// Removes an App-V package
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "AppLibAppVPackage")]
    public class RemoveAppLibAppVPackageCommand : LoggingCmdletBase
    {
        /// <summary>
        /// constructor
        /// </summary>
        public RemoveAppLibAppVPackageCommand()
        {
            // Purge is a plain bool rather than a switch, so it starts true here and a caller
            // turns purging off only by passing -Purge $false.
            Purge = true;
        }

        #region Parameters

        /// <summary>
        /// Package Uid
        /// </summary>
        [Parameter(Mandatory = true, Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public int Uid
        {
            get;
            set;
        }
        /// <summary>
        /// Server Uid
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true)]
        public int ServerUid
        {
            get;
            set;
        }
        /// <summary>
        /// Whether the package is purged
        /// </summary>
        [Parameter]
        public bool Purge { get; set; }

        #endregion

        /// <summary>
        /// Invoke the cmdlet
        /// </summary>
        /// <returns>the result of the command</returns>
        protected override ReturnRecord Process()
        {
            // ServerUid is an int, so it stays 0 when not bound. Any non-zero value, such as 7,
            // routes the removal through the dual call with that server; 0 falls back to the
            // single-package removal.
            if (ServerUid != 0) 
            { 
                return Proxy.RemoveDualAppVPackage(Uid, ServerUid, Purge, LoggingId);
            }
            else
            {
                return Proxy.RemoveAppVPackage(Uid, Purge, LoggingId);
            }
        }
    }

    /// <summary>
    /// Creates a new Isolation Group
    /// </summary>
    [Cmdlet(VerbsCommon.New, "AppLibIsolationGroup"), OutputType(typeof(IsolationGroup))]
    public class NewAppLibIsolationGroupCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Parameter which determines the Uid of the new isolation group
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        [ValidateSet("1", "3", "4")]
        [Alias("Uid")]
        public int LibraryUid { get; set; }

        /// <summary>
        /// Parameter which specifies the name of the new isolation group
        /// </summary>
        [ValidateNotNullOrEmpty, ValidateCharactersAttribute("\\/;:#.*?=<>|[]()\"'")]
        [ValidateLengthAttribute(1, 64)]
        [Parameter(Mandatory = true, Position = 2)]
        public string Name { get; set; }

        /// <summary>
        /// Parameter to allow the specification of a description for the new isolation group
        /// </summary>
        [ValidateLength(0, 255)]
        [Parameter()]
        public string Description { get; set; }

        /// <summary>
        /// Parameter to allow the specification of a version for the new isolation group
        /// </summary>
        [ValidateLength(0, 20)]
        [Parameter()]
        public string Version { get; set; }

        /// <summary>
        /// Invoke the cmdlet
        /// </summary>
        /// <returns>the result of the command</returns>
        protected override ReturnRecord Process()
        {
            // The out value is only meaningful when the call succeeds. The record is returned
            // whether or not it succeeded.
            IsolationGroup isolationGroup;
            ReturnRecord result =
                Proxy.NewIsolationGroup(out isolationGroup, LibraryUid, Name, Description, Version,
                    LoggingId);

            // The new group reaches the pipeline only on success. A failed call writes nothing and
            // leaves reporting to whatever consumes the returned record.
            if (result.IsSuccess)
            {
                WriteObject(isolationGroup);
            }

            return result;
        }
    }

    /// <summary>
    /// Update an existing Isolation Group
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "AppLibIsolationGroup")]
    public class SetAppLibIsolationGroupCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Parameter which determines the Uid of the Isolation Group to be updated
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true, Mandatory = true, Position = 1)]
        public int IsolationGroupUid { get; set; }

        /// <summary>
        /// Parameter which specifies the new name
        /// </summary>
        [ValidateNotNullOrEmpty, ValidateCharactersAttribute("\\/;:#.*?=<>|[]()\"'")]
        [ValidateLengthAttribute(1, 64)]
        [Parameter(ValueFromPipelineByPropertyName = true, Mandatory = false)]
        public string Name { get; set; }

        /// <summary>
        /// Parameter which allows the specified description to be updated
        /// </summary>
        [ValidateLength(0, 255)]
        [Parameter(ValueFromPipelineByPropertyName = true, Mandatory = false)]
        public string Description { get; set; }

        /// <summary>
        /// Parameter which allows the specified version to be updated
        /// </summary>
        [ValidateLength(0, 20)]
        [Parameter(ValueFromPipelineByPropertyName = true, Mandatory = false)]
        public string Version { get; set; }

        /// <summary>
        /// Invoke the cmdlet
        /// </summary>
        /// <returns>the result of the command</returns>
        protected override ReturnRecord Process()
        {
            // check  at least one optional property was specified
            if ((Name == null) && (Description == null) && (Version == null))
            {
                // A property is null here only when it was not bound. Name cannot be bound empty
                // because of ValidateNotNullOrEmpty, but Description or Version bound as "" counts
                // as supplied and passes this check. The throw happens before any Proxy call.
                throw new PSInvalidOperationException(Resources.Resources.ErrorSetAppLibIsolationGroupParametersNotSupplied);
            }

            // Properties that were not supplied are forwarded as null alongside the ones that
            // were.
            return Proxy.UpdateIsolationGroup(IsolationGroupUid, Name, Description, Version, LoggingId);
        }
    }

    /// <summary>
    /// Removes an existing Isolation Group
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "AppLibIsolationGroup")]
    public class RemoveAppLibIsolationGroupCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Parameter which determines the Uid of the Isolation Group to be removed
        /// </summary>
        [Parameter(Mandatory = true, Position = 1, ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true)]
        public int IsolationGroupUid { get; set; }

        /// <summary>
        /// Invoke the cmdlet
        /// </summary>
        /// <returns>the ResultType of the command</returns>
        protected override ReturnRecord Process()
        {
            // The group is removed by Uid alone. Because of ValueFromPipeline, each piped integer
            // triggers its own call.
            return Proxy.RemoveIsolationGroup(IsolationGroupUid, LoggingId);
        }
    }

    /// <summary>
    /// Add an existing Isolation Group to an existing package
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "AppLibIsolationGroupPackage")]
    public class SetAppLibIsolationGroupPackageCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Parameter which determines the Uid of the Isolation Group
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true, Mandatory = true, Position = 1)]
        public int IsolationGroupUid { get; set; }

        /// <summary>
        /// Parameter which determines the Uid of the package
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true, Mandatory = true)]
        public int AppVPackageUid { get; set; }

        /// <summary>
        /// Parameter which determines order that packages are added
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true, Mandatory = true)]
        public int OrderNumber { get; set; }

        /// <summary>
        /// Parameter which determines order whether the package is to be included explicitly
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true, Mandatory = true)]
        public bool ExplicitInclusion { get; set; }
        
        /// <summary>
        /// Invoke the cmdlet
        /// </summary>
        /// <returns>the result of the command</returns>
        protected override ReturnRecord Process()
        {
            // The link is described by group, package, order number and inclusion flag. All four
            // are mandatory, so none reaches the Proxy at its default value unless the caller
            // passed it.
            IsolationGroupPackage isolationGroupPackage;
            ReturnRecord result =
                Proxy.UpdateIsolationGroupPackage(out isolationGroupPackage, IsolationGroupUid, AppVPackageUid,
                    OrderNumber, ExplicitInclusion, LoggingId);

            // The resulting link object is written only when the update reports success.
            if (result.IsSuccess)
            {
                WriteObject(isolationGroupPackage);
            }

            return result;
        }
    }

    /// <summary>
    /// Removes an existing Isolation Group from an existing Package
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "AppLibIsolationGroupPackage")]
    public class RemoveAppLibIsolationGroupPackageCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Parameter which determines the Uid of the Isolation Group
        /// </summary>
        [Parameter(Mandatory = true, Position = 1, ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true)]
        public int IsolationGroupUid { get; set; }

        /// <summary>
        /// Parameter which determines the Uid of the package
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true, Mandatory = true)]
        public int AppVPackageUid { get; set; }

        /// <summary>
        /// Invoke the cmdlet
        /// </summary>
        /// <returns>the ResultType of the command</returns>
        protected override ReturnRecord Process()
        {
            // The group-to-package link is identified by the pair of Uids; no order or inclusion
            // data is needed to remove it.
            return Proxy.RemoveIsolationGroupPackage(IsolationGroupUid, AppVPackageUid, LoggingId);
        }
    }

    /// <summary>
    /// Lists package discovery profiles, optionally narrowed to one Uid, writing each returned
    /// profile to the pipeline.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "AppLibPackageDiscoveryProfile", DefaultParameterSetName = "Filter"), OutputType(typeof(PackageDiscoveryProfile))]
    public class GetAppLibPackageDiscoveryProfileCommand : LoggingCmdletBase
    {
        #region Parameters

        /// <summary>
        /// The nullable int stays null when the parameter is omitted, and that null is passed to
        /// the Proxy unchanged.
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true)]
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        public int? Uid { get; set; }

        #endregion

        protected override ReturnRecord Process()
        {
            PackageDiscoveryProfile[] packageDiscoveryProfiles;
            // Unlike most calls in this file, this Proxy call is made without LoggingId.
            ReturnRecord result = Proxy.GetPackageDiscoveryProfile(out packageDiscoveryProfiles, Uid);
            
            if (result.IsSuccess)
            {
                // Profiles are written one at a time, so the pipeline receives separate objects
                // rather than a single array.
                foreach (PackageDiscoveryProfile packageDiscoveryProfile in packageDiscoveryProfiles)
                {
                    WriteObject(packageDiscoveryProfile);
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Creates a discovery profile for either a network share or a pair of App-V servers, chosen by
    /// parameter set. Process passes every parameter regardless of the set, so fields from the
    /// other set arrive null or at their defaults.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "AppLibPackageDiscoveryProfile", DefaultParameterSetName = "NetworkShareDiscovery"), OutputType(typeof(PackageDiscoveryProfile))]
    public class NewAppLibPackageDiscoveryProfileCommand : LoggingCmdletBase
    {
        #region Parameters

        [Parameter(Mandatory = true, ParameterSetName = "NetworkShareDiscovery")]
        [Parameter(Mandatory = true, ParameterSetName = "AppVServerDiscovery")]
        public string Name { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "NetworkShareDiscovery")]
        [Parameter(Mandatory = true, ParameterSetName = "AppVServerDiscovery")]
        [ValidateRange(1, int.MaxValue)]
        public int DesktopGroupUid { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "NetworkShareDiscovery")]
        [ValidateLength(0, 250)]
        public string Path { get; set; }

        /// <summary>
        /// Recurse starts true and can be bound only in the network share set. In the server set it
        /// therefore still reaches the Proxy as true.
        /// </summary>
        [Parameter(ParameterSetName = "NetworkShareDiscovery")]
        public bool Recurse { get; set; } = true;

        [Parameter(Mandatory = true, ParameterSetName = "AppVServerDiscovery")]
        [ValidateLength(0, 250)]
        public string ManagementServer { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "AppVServerDiscovery")]
        [ValidateLength(0, 250)]
        public string PublishingServer { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "AppVServerDiscovery")]
        public string Username { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "AppVServerDiscovery")]
        public SecureString Password { get; set; }

        /// <summary>
        /// Among the package type flags only App-V discovery is on by default; MSIX, App Attach and
        /// FlexApp start false.
        /// </summary>
        [Parameter(ParameterSetName = "NetworkShareDiscovery")]
        public bool DiscoverAppV { get; set; } = true;

        [Parameter(ParameterSetName = "NetworkShareDiscovery")]
        public bool DiscoverMsix { get; set; }

        [Parameter(ParameterSetName = "NetworkShareDiscovery")]
        public bool DiscoverAppAttach { get; set; }

        [Parameter(ParameterSetName = "NetworkShareDiscovery")]
        public bool DiscoverFlexApp { get; set; }

        [Parameter(ParameterSetName = "NetworkShareDiscovery")]
        [Parameter(ParameterSetName = "AppVServerDiscovery")]
        public bool AutomateDiscovery { get; set; }

        /// <summary>
        /// Validation runs only on bound values, so the default "None" survives when the parameter
        /// is omitted. A caller can bind only Hour, Day or Week.
        /// </summary>
        [Parameter(ParameterSetName = "NetworkShareDiscovery")]
        [Parameter(ParameterSetName = "AppVServerDiscovery")]
        [ValidatePattern("^(Hour|Day|Week)$")]
        public string AutoDiscoveryPeriod { get; set; } = "None";

        /// <summary>
        /// Zero is allowed here, which is also the value the cadence keeps when it is not supplied.
        /// </summary>
        [Parameter(ParameterSetName = "NetworkShareDiscovery")]
        [Parameter(ParameterSetName = "AppVServerDiscovery")]
        [ValidateRange(0, int.MaxValue)]
        public int AutoDiscoveryCadence { get; set; }

        [Parameter(ParameterSetName = "NetworkShareDiscovery")]
        [Parameter(ParameterSetName = "AppVServerDiscovery")]
        public bool CleanupAbsentPackages { get; set; }

        #endregion

        protected override ReturnRecord Process()
        {
            PackageDiscoveryProfile packageDiscoveryProfile;
            // Password is mandatory in the server set and absent from the network share set, so in
            // the latter password stays null and null is sent.
            char[] password = null;
            if (Password != null)
            {
                // The characters are copied into a fresh array inside the using block so the copy
                // outlives the container's disposal at the end of the block. The Proxy call below
                // receives that copy.
                using (PasswordContainer passwordContainer = PasswordContainer.FromSecureString(Password))
                {
                    password = new char[passwordContainer.Password.Length];
                    passwordContainer.Password.CopyTo(password, 0);
                }
            }
            // The argument order must match the Proxy signature exactly. Several neighbouring
            // arguments share a type (strings, bools), so a swap would still compile.
            ReturnRecord result = Proxy.NewPackageDiscoveryProfile(
                out packageDiscoveryProfile, Name, DesktopGroupUid, Path, Recurse, ManagementServer, PublishingServer, Username, password,
                DiscoverAppV, DiscoverMsix, DiscoverAppAttach, DiscoverFlexApp, AutomateDiscovery, AutoDiscoveryPeriod, AutoDiscoveryCadence, CleanupAbsentPackages, LoggingId);

            if (result.IsSuccess)
            {
                WriteObject(packageDiscoveryProfile);
            }

            return result;
        }
    }

    /// <summary>
    /// Deletes one discovery profile by Uid. The Uid may be piped in directly or taken from a piped
    /// object's Uid property.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "AppLibPackageDiscoveryProfile")]
    public class RemoveAppLibPackageDiscoveryProfileCommand : LoggingCmdletBase
    {
        [Parameter(Mandatory = true, Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public int Uid { get; set; }

        protected override ReturnRecord Process()
        {
            return Proxy.RemovePackageDiscoveryProfile(Uid, LoggingId);
        }
    }

    /// <summary>
    /// Lists discovery runs either by run Id or by owning profile Uid. The two are in separate
    /// mandatory sets, so one is bound and the other reaches the Proxy as null.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "AppLibPackageDiscovery", DefaultParameterSetName = "Filter"), OutputType(typeof(PackageDiscovery))]
    public class GetAppLibPackageDiscoveryCommand : LoggingCmdletBase
    {
        #region Parameters

        [Parameter(Mandatory = true, ParameterSetName = "ByPackageDiscoveryId")]
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        public Guid? Id { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByPackageDiscoveryProfileUid")]
        [ValidateRange(1, int.MaxValue)]
        public int? DiscoveryProfileUid { get; set; }

        #endregion

        protected override ReturnRecord Process()
        {
            PackageDiscovery[] packageDiscoveries;
            // Both filters are passed every time. The unbound one is null, so the Proxy receives
            // at most one value.
            ReturnRecord result = Proxy.GetPackageDiscovery(out packageDiscoveries, Id, DiscoveryProfileUid,
                LoggingId);

            if (result.IsSuccess)
            {
                // Each discovery is written separately so downstream cmdlets receive individual
                // objects.
                foreach (PackageDiscovery discoveryPackage in packageDiscoveries)
                {
                    WriteObject(discoveryPackage);
                }
            }

            return result;
        }

    }

    /// <summary>
    /// Starts a discovery run from an existing profile, or ad hoc from a share path or from App-V
    /// servers. The parameter set decides which of DiscoveryProfileUid, Path or the server names
    /// are bound.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "AppLibPackageDiscovery", DefaultParameterSetName = "ByPackageDiscoveryProfileUid"), OutputType(typeof(PackageDiscovery))]
    public class NewAppLibPackageDiscoveryCommand : LoggingCmdletBase
    {
        #region Parameters

        /// <summary>
        /// Nullable, so in the two ad hoc sets it stays null. Likewise DesktopGroupUid stays null
        /// in the profile set.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByPackageDiscoveryProfileUid")]
        [ValidateRange(1, int.MaxValue)]
        public int? DiscoveryProfileUid { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "NetworkShareDiscovery")]
        [Parameter(Mandatory = true, ParameterSetName = "AppVServerDiscovery")]
        [ValidateRange(1, int.MaxValue)]
        public int? DesktopGroupUid { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "NetworkShareDiscovery")]
        [ValidateLength(0, 250)]
        public string Path { get; set; }

        /// <summary>
        /// These flags are nullable bools, so an omitted flag reaches the Proxy as null rather than
        /// false. Only flags the caller actually gave are set.
        /// </summary>
        [Parameter(ParameterSetName = "NetworkShareDiscovery")]
        public bool? Recurse { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "AppVServerDiscovery")]
        [ValidateLength(0, 250)]
        public string ManagementServer { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "AppVServerDiscovery")]
        [ValidateLength(0, 250)]
        public string PublishingServer { get; set; }

        /// <summary>
        /// Unlike the profile cmdlet, credentials are optional here even in the server set.
        /// </summary>
        [Parameter(ParameterSetName = "AppVServerDiscovery")]
        public string Username { get; set; }

        [Parameter(ParameterSetName = "AppVServerDiscovery")]
        public SecureString Password { get; set; }

        [Parameter(ParameterSetName = "NetworkShareDiscovery")]
        public bool? DiscoverAppV { get; set; }

        [Parameter(ParameterSetName = "NetworkShareDiscovery")]
        public bool? DiscoverMsix { get; set; }

        [Parameter(ParameterSetName = "NetworkShareDiscovery")]
        public bool? DiscoverAppAttach { get; set; }

        [Parameter(ParameterSetName = "NetworkShareDiscovery")]
        public bool? DiscoverFlexApp { get; set; }

        [Parameter(ParameterSetName = "NetworkShareDiscovery")]
        [Parameter(ParameterSetName = "AppVServerDiscovery")]
        public bool CleanupAbsentPackages { get; set; }

        #endregion

        protected override ReturnRecord Process()
        {
            PackageDiscovery packageDiscovery;
            ReturnRecord result;

            // Without a password the Proxy gets a literal null. No PasswordContainer is created in
            // that case.
            if (Password == null)
            {
                result = Proxy.NewPackageDiscovery(out packageDiscovery, DiscoveryProfileUid, DesktopGroupUid, Path, Recurse,
                    ManagementServer, PublishingServer, Username, null, DiscoverAppV, DiscoverMsix, DiscoverAppAttach, DiscoverFlexApp, CleanupAbsentPackages, LoggingId);
            }
            else 
            {
                // The container is kept open for the whole Proxy call because its Password is
                // passed directly rather than copied. Disposal happens only after the call
                // returns.
                using (PasswordContainer passwordContainer = PasswordContainer.FromSecureString(Password))
                {
                    result = Proxy.NewPackageDiscovery(out packageDiscovery, DiscoveryProfileUid, DesktopGroupUid, Path, Recurse,
                        ManagementServer, PublishingServer, Username, passwordContainer.Password, DiscoverAppV, DiscoverMsix, DiscoverAppAttach, DiscoverFlexApp, CleanupAbsentPackages, LoggingId);
                }
            }

            // The new discovery is written only on success, whichever branch produced the result.
            if (result.IsSuccess)
            {
                WriteObject(packageDiscovery);
            }

            return result;
        }
    }

    /// <summary>
    /// Adds an App-V, MSIX or App Attach package through one of four Proxy calls. The call is
    /// chosen from which of AppManifestXml and ManagementServer are set and, for external
    /// discovery, from the Path text.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "AppLibAppVPackage", DefaultParameterSetName = "WithInternalDiscovery"), OutputType(typeof(AppVPackage))]
    public class NewAppLibAppVPackageCommand : LoggingCmdletBase
    {
        #region Parameters

        /// <summary>
        /// ValidateRange(1, 1) means 1 is the only value that can be bound. In the other sets the
        /// property keeps its default 0.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "WithInternalDiscovery")]
        [ValidateRange(1, 1)]
        [Alias("Uid")]
        public int LibraryUid { get; set; }

        /// <summary>
        /// Path is mandatory in all three sets, so the extension test in Process always has a bound
        /// string to inspect.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "WithInternalDiscovery")]
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "WithExternalDiscovery")]
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "WithDualAdminDiscovery")]
        [ValidateLength(0, 4000)]
        public string Path { get; set; }

        [Parameter(ParameterSetName = "WithInternalDiscovery")]
        [Parameter(ParameterSetName = "WithDualAdminDiscovery")]
        public bool RetrieveIcon { get; set; }

        /// <summary>
        /// The manifest XML and its icons are mandatory together in the external and dual-admin
        /// sets. AppManifestXml is null only in the internal discovery set.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "WithExternalDiscovery")]
        [Parameter(Mandatory = true, ParameterSetName = "WithDualAdminDiscovery")]
        public string AppManifestXml { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "WithExternalDiscovery")]
        [Parameter(Mandatory = true, ParameterSetName = "WithDualAdminDiscovery")]
        public Dictionary<string, byte[]> AppManifestIcons { get; set; }

        /// <summary>
        /// ManagementServer is mandatory only in the dual-admin set, so a non-null value identifies
        /// that set in Process.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "WithDualAdminDiscovery")]
        public string ManagementServer { get; set; }

        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "WithDualAdminDiscovery")]
        public string PublishingServer { get; set; }

        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "WithDualAdminDiscovery")]
        public Dictionary<string, object> PackageProperties { get; set; }
        #endregion

        protected override ReturnRecord Process()
        {
            AppVPackage appVPackage;
            ReturnRecord result;

            // If the parameters are not supplied default to the WithInternalDiscovery parameter set
            if ((AppManifestXml == null) && (ManagementServer == null))
            {
                // Reached only in the internal discovery set, where LibraryUid is bound and
                // therefore 1. The expression then yields 1; an unbound 0 would pass through as 0.
                result = Proxy.NewAppVPackage(out appVPackage, LibraryUid == 0 ? LibraryUid : 1, Path, RetrieveIcon, LoggingId);
            }
            else if (ManagementServer != null)
            {
                // The dual-admin call also carries the manifest, its icons and the caller's
                // property dictionary.
                result = Proxy.NewDualAppVPackage(out appVPackage, ManagementServer, PublishingServer, AppManifestXml, Path, PackageProperties, AppManifestIcons, LoggingId);
            }
            else if (System.IO.Path.GetExtension(Path).Equals(".msix", StringComparison.OrdinalIgnoreCase) || Path.Contains(".vhd"))
            {
                result = Proxy.NewMsixPackage(out appVPackage, Path, AppManifestXml, AppManifestIcons, LoggingId);
            }
            else
            {
                // Any external path that is neither .msix nor contains ".vhd" is registered as a
                // cloud App-V package.
                result = Proxy.NewCloudAppVPackage(out appVPackage, Path, AppManifestXml, AppManifestIcons, LoggingId);
            }

            if (result.IsSuccess)
            {
                // The package object comes from whichever branch ran. It is written only when that
                // call reported success.
                WriteObject(appVPackage);
            }

            return result;
        }
    }

    /// <summary>
    /// Removes an App-V server by Uid. Here the Uid is at Position 0, whereas the other removal
    /// cmdlets in this file use Position 1.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "AppLibAppVServer")]
    public class RemoveAppLibAppVServerCommand : LoggingCmdletBase
    {
        #region Parameters

        [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public int Uid { get; set; }

        #endregion
        protected override ReturnRecord Process()
        {
            return Proxy.RemoveAppVServer(Uid, LoggingId);
        }
    }

    [Cmdlet(VerbsCommon.Get, "AppLibMsixApplicationsPolicy", DefaultParameterSetName = "Filter"), OutputType(typeof(MsixPolicy))]
    public class GetAppLibMsixApplicationsPolicyCommand : LoggingCmdletBase
    {
        #region Parameters

        /// <summary>
        /// Optional. When omitted the array stays null and is forwarded as null.
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true, Position = 1)]
        public string[] AppIdentifierList { get; set; }

        #endregion

        protected override ReturnRecord Process()
        {
            // The out variable is declared inline, and this call is made without LoggingId.
            ReturnRecord result = Proxy.GetMsixApplicationsPolicy(out MsixPolicy msixPolicy, AppIdentifierList);
            // Unlike the other commands, the policy is written without checking IsSuccess, so the
            // pipeline receives whatever value the Proxy assigned to the out parameter.
            WriteObject(msixPolicy);

            return result;
        }
    }
}
