/*
 * Implements the item-level operations of a PowerShell navigation provider for hypervisor
 * connections, hosting units and their inventory: removing, renaming and fetching items, plus
 * splitting, joining and validating paths. A path is resolved by stripping the drive root and
 * splitting it, then picking a connection or hosting unit by the second part, which may be a GUID
 * or a name. Connection operations check the in-memory cache on HypervisorDriveInfo first and fall
 * back to a WcfConnection to the back end, while hosting-unit operations always go to the back
 * end. Failures become error records that are written and then thrown as terminating errors, and
 * VerboseWriter both writes verbose output and traces each message.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Provider;
using System.Security;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Wcf.Client.Models;
using Obrotro.Host.Sdk;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;

namespace Obrotro.Host.Sdk
{
    public partial class HypervisorProvider : NavigationCmdletProvider, IVerboseWriter
    {
        #region RemoveItem VirtualConnection
        /// <summary>
        /// Removes a connection named by entityId, which may be a GUID or a name. The cached copy
        /// on the drive is tried first, and the back end is asked to delete only when there is no
        /// drive or the cache removed nothing, so rc keeps its initial Success value when the cache
        /// removal succeeds.
        /// </summary>
        private ReturnRecord RemoveConnection(string path, string entityId, Guid? loggingId)
        {
            VerboseWriter("RemoveConnection: path={0}, entityId={1}", path, entityId);

            var rc = ReturnRecord.CreateRecord(HostStatus.Success);

            var driveInfo = HypervisorDriveInfo;
            var removed = false;

            // A GUID-shaped entityId is treated as an id and anything else as a name; both
            // branches follow the same cache-then-back-end order.
            if (HostingUnitServiceSdkHelper.TryGetUidFromPathPart(entityId, out var uid))
            {
                if (driveInfo != null)
                {
                    removed = driveInfo.RemoveHypervisorConnectionById(uid);
                }

                if (!removed)
                {
                    var wcfConnection = new WcfConnection(this);
                    rc = wcfConnection.DeleteHypervisorConnectionById(uid, loggingId);
                }
            }
            else
            {
                if (driveInfo != null)
                {
                    removed = driveInfo.RemoveHypervisorConnectionByName(entityId);
                }

                if (!removed)
                {
                    var wcfConnection = new WcfConnection(this);
                    rc = wcfConnection.DeleteHypervisorConnectionByName(entityId, loggingId);
                }
            }

            VerboseWriter("RemoveConnection: rc={0}", rc.ReturnValue);

            return rc;
        }
        #endregion

        #region RemoveItem HostingUnit
        /// <summary>
        /// Unlike connections, hosting units are not looked up in the drive cache here, so both the
        /// id and name forms go straight to the back-end delete and its record is returned
        /// unchanged.
        /// </summary>
        private ReturnRecord RemoveHostingUnit(string path, string entityId, Guid? loggingId)
        {
            VerboseWriter("RemoveHostingUnit: path={0}, entityId={1}", path, entityId);

            var rc = ReturnRecord.CreateRecord(HostStatus.Success);

            if (HostingUnitServiceSdkHelper.TryGetUidFromPathPart(entityId, out var uid))
            {
                var wcfConnection = new WcfConnection(this);
                rc = wcfConnection.DeleteHostingUnitById(uid, loggingId);
            }
            else
            {
                var wcfConnection = new WcfConnection(this);
                rc = wcfConnection.DeleteHostingUnitByName(entityId, loggingId);
            }

            VerboseWriter("RemoveHostingUnit: rc={0}", rc.ReturnValue);

            return rc;
        }
        #endregion

        #region RemoveItem
        /// <summary>
        /// Removes an inventory object found under a connection path. Only security groups can be
        /// removed; a missing item yields ObjectsNotFound and any other object type yields
        /// ObjectCannotBeRemoved.
        /// </summary>
        private ReturnRecord RemoveInventoryObject(string path, string entityId, Guid? loggingId)
        {
            VerboseWriter("RemoveInventoryObject: path={0}, entityId={1}", path, entityId);

            ReturnRecord rc;
            if (!(GetItemAtPath(path) is HypervisorObject targetInventoryObject))
            {
                VerboseWriter("RemoveInventoryObject: Not found");
                rc = ReturnRecord.CreateRecord(HostStatus.ObjectsNotFound);
            }
            else
            {
                VerboseWriter(
                    "RemoveInventoryObject: Type={0}, Name={1}, Id={2}",
                    targetInventoryObject.ObjectType,
                    targetInventoryObject.Name,
                    targetInventoryObject.Id);

                if (targetInventoryObject.ObjectType == NodeType.SecurityGroup)
                {
                    var wcfConnection = new WcfConnection(this);
                    // The security group is removed through the connection that owns the path, so
                    // that connection must be resolved first; if resolution fails, rc already
                    // holds the status from that lookup and is returned as is.
                    if (
                        HostingUnitServiceSdkHelper.TryGetHypervisorConnectionFromPath(wcfConnection, this, DriveRoot, path, out var hCHelper, out rc))
                    {
                        rc = wcfConnection.RemoveSecurityGroup(hCHelper.HypervisorConnection, targetInventoryObject.Id, loggingId);
                        VerboseWriter("RemoveInventoryObject: RemoveSecurityGroup rc={0}", rc.ReturnValue);
                    }
                    else
                    {
                        VerboseWriter(
                            "RemoveInventoryObject: TryGetHypervisorConnectionFromPath failed with rc={0}",
                            rc.ReturnValue);
                    }
                }
                else
                {
                    VerboseWriter(
                        "RemoveInventoryObject: Object type {0} cannot be removed by Remove-Item",
                        targetInventoryObject.ObjectType);
                    rc = ReturnRecord.CreateRecord(HostStatus.ObjectCannotBeRemoved);
                }
            }

            VerboseWriter("RemoveInventoryObject: rc={0}", rc.ReturnValue);

            return rc;
        }
        #endregion

        #region RenameItem

        /// <summary>
        /// Renames a connection or hosting unit. The path is checked first, then the new name's
        /// characters, and each failure writes an error and then throws, so later steps run only
        /// with a known container type and a validated name. On success the renamed object is
        /// written to the pipeline at its new path.
        /// </summary>
        protected override void RenameItem(string path, string newName)
        {
            VerboseWriter("Rename item cmdlet");

            var containerType = HostingUnitServiceSdkHelper.ValidateItemPathForModifyOperation(
                path,
                DriveRoot,
                out var entityId,
                2,
                2);
            if (containerType == HostingUnitServiceSdkHelper.PathContainerType.Unknown)
            {
                VerboseWriter("The path is invalid.");
                var errorRecord = CreateErrorRecordForReturnRecord(ReturnRecord.CreateRecord(HostStatus.InputPathInvalid));
                WriteError(errorRecord);
                ThrowTerminatingError(errorRecord);
            }

            if (!HostingUnitServiceSdkHelper.ValidateNameChars(newName))
            {
                VerboseWriter("The new name has invalid characters.");
                var errorRecord = CreateErrorRecordForReturnRecord(ReturnRecord.CreateRecord(HostStatus.InputNameInvalid));
                WriteError(errorRecord);
                ThrowTerminatingError(errorRecord);
            }

            object returnObject;
            // isUid decides later whether the back end is called with the parsed uid or with the
            // raw entityId text.
            var isUid = HostingUnitServiceSdkHelper.TryGetUidFromPathPart(entityId, out var uid);
            ReturnRecord rc;
            if (containerType == HostingUnitServiceSdkHelper.PathContainerType.Connections)
            {
                // Both branches read the logging id from the dynamic parameters supplied by
                // RenameItemDynamicParameters.
                var adp = DynamicParameters as LoggingAdminCmdletParameters;
                rc = RenameHypervisorConnection(newName, isUid, uid, entityId, adp.LoggingId, path, out returnObject);
            }
            else
            {
                var adp = DynamicParameters as LoggingAdminCmdletParameters;
                rc = RenameHostingUnit(newName, isUid, uid, entityId, adp.LoggingId, path, out returnObject);
            }

            // A non-success record from either helper becomes a terminating error, so the pipeline
            // write below happens only after a successful rename.
            if (!rc.Matches(HostStatus.Success))
            {
                var errorRecord = CreateErrorRecordForReturnRecord(rc);
                WriteError(errorRecord);
                ThrowTerminatingError(errorRecord);
            }

            // The new path keeps the original parent and swaps the last part, so
            // XDHyp:\Connections\Old renamed to New gives XDHyp:\Connections\New.
            var createdPath = PathToRenamedObject(path, newName);
            // The renamed object is always written as a container.
            returnObject = WriteDisplayableItem(returnObject, createdPath, true);

            VerboseWriter("The returnObject name is {0}", returnObject);
        }

        protected override object RenameItemDynamicParameters(string path, string newName) => new LoggingAdminCmdletParameters();

        /// <summary>
        /// Replaces the final backslash-separated part with newName. When the path has no
        /// backslash, LastIndexOf gives -1, Substring(0, 0) is empty and the result is just
        /// newName.
        /// </summary>
        private static string PathToRenamedObject(string originalPath, string newName)
        {
            var index = originalPath.LastIndexOf(@"\", StringComparison.OrdinalIgnoreCase);
            return originalPath.Substring(0, index + 1) + newName;
        }

        /// <summary>
        /// Renames a connection after rejecting any name already in use, checked in both the drive
        /// cache and the back end; either duplicate throws a terminating error before anything is
        /// renamed. The rename is tried in the cache first and sent to the back end only if the
        /// cache rename did not succeed.
        /// </summary>
        private ReturnRecord RenameHypervisorConnection(
            string newName,
            bool isUid,
            Guid uid,
            string entityId,
            Guid? loggingId,
            string path,
            out object returnObject)
        {
            var rc = ReturnRecord.CreateRecord(HostStatus.Success);

            var driveInfo = HypervisorDriveInfo;
            VerboseWriter("Rename of a connection");

            bool renameSucceeded = false;

            // In memory check for existing connection, same name.
            if (driveInfo != null)
            {
                var getConnectionByNameResult = driveInfo.GetHypervisorConnectionByName(newName);
                // A match on either the connection or its stored password counts as an existing
                // name.
                if (getConnectionByNameResult.Item1 != null || getConnectionByNameResult.Item2 != null)
                {
                    VerboseWriter("VirtualConnection with same name already exists.");
                    var errorRecord = CreateErrorRecordForReturnRecord(
                        ReturnRecord.CreateRecord(HostStatus.HypervisorConnectionDuplicateNameExists));
                    WriteError(errorRecord);
                    ThrowTerminatingError(errorRecord);
                }
            }

            // Back end check for existing connection, same name.
            var wcfConnection = new WcfConnection(this);
            // Here a Success status means a connection named newName was found, which is the
            // duplicate case; any other status lets the rename go ahead and stays in rc until a
            // back-end rename replaces it.
            rc = HypervisorConnection.GetHypervisorConnectionByName(out var hypervisorConnection, newName, wcfConnection);
            if (rc.Matches(HostStatus.Success))
            {
                VerboseWriter("Connection with the same name already exists.");
                var errorRecord = CreateErrorRecordForReturnRecord(
                    ReturnRecord.CreateRecord(HostStatus.HypervisorConnectionDuplicateNameExists));
                WriteError(errorRecord);
                ThrowTerminatingError(errorRecord);
            }

            // In memory
            if (isUid)
            {
                if (driveInfo != null)
                {
                    renameSucceeded = driveInfo.RenameHypervisorConnectionById(uid, newName, out hypervisorConnection);
                }

                // If the in-mem rename didn't work, need to do the back-end rename and possibly create a new hypconn for in mem cache
                if (!renameSucceeded)
                {
                    // Send to fmasdk cmdlets
                    VerboseWriter("Going to backend.");
                    rc = wcfConnection.RenameHypervisorConnectionById(out hypervisorConnection, uid, newName, loggingId);
                }
            }
            else
            {
                if (driveInfo != null)
                {
                    renameSucceeded = driveInfo.RenameHypervisorConnectionByName(entityId, newName, out hypervisorConnection);
                }

                // If the in-mem rename didn't work, need to do the back-end rename, possibly update in-mem cache from backend
                if (!renameSucceeded)
                {
                    // Send to fmasdk cmdlets
                    VerboseWriter("Renaming at back end.");
                    rc = wcfConnection.RenameHypervisorConnectionByName(out hypervisorConnection, entityId, newName, loggingId);
                }
            }

            // The returned connection gets a path built from the request path with its last part
            // swapped for newName.
            hypervisorConnection.FullPath = PathToRenamedObject(path, newName);
            returnObject = hypervisorConnection;
            return rc;
        }

        /// <summary>
        /// Renames a hosting unit through the back end only, by uid when the path part parsed as a
        /// GUID and by name otherwise. A failed rename throws here, so the FullPath assignment runs
        /// only on success.
        /// </summary>
        private ReturnRecord RenameHostingUnit(
            string newName,
            bool isUid,
            Guid uid,
            string entityId,
            Guid? loggingId,
            string path,
            out object returnObject)
        {
            VerboseWriter("Rename of a hosting unit");

            ReturnRecord rc;
            HostingUnit hostingUnit;

            var wcfConnection = new WcfConnection(this);
            if (isUid)
            {
                rc = wcfConnection.RenameHostingUnitById(out hostingUnit, uid, newName, loggingId);
            }
            else
            {
                rc = wcfConnection.RenameHostingUnitByName(out hostingUnit, entityId, newName, loggingId);
            }

            if (!rc.Matches(HostStatus.Success))
            {
                var errorRecord = CreateErrorRecordForReturnRecord(rc);
                WriteError(errorRecord);
                ThrowTerminatingError(errorRecord);
            }

            hostingUnit.FullPath = PathToRenamedObject(path, newName);
            returnObject = hostingUnit;
            return rc;
        }
        #endregion

        /// <summary>
        /// When set, VerboseWriter skips the pipeline verbose output but still traces to the log.
        /// </summary>
        public bool StopWriteVerbose { get; set; }

        /// <summary>
        /// Root of the current drive, used to strip the drive from paths before they are split.
        /// </summary>
        private string DriveRoot
        {
            get
            {
                if (PSDriveInfo != null)
                {
                    return PSDriveInfo.Root;
                }

                // per PowerShell convention, use our convenient dummy provider roots
                return @"XDHyp:\";
            }
        }

        /// <summary>
        /// Drive-level connection cache used by the connection lookups, renames and removals. It is
        /// null when there is no current drive and the provider has no drives, and callers then go
        /// straight to the back end.
        /// </summary>
        private HypervisorDriveInfo HypervisorDriveInfo
        {
            get
            {
                // Magically passed into tab completion, but not the others
                if (PSDriveInfo == null)
                {
                    if (ProviderInfo.Drives != null && ProviderInfo.Drives.Count > 0)
                    {
                        // The first registered drive is used; if it is not a HypervisorDriveInfo,
                        // the cast yields null.
                        return ProviderInfo.Drives[0] as HypervisorDriveInfo;
                    }

                    return null;
                }
                return PSDriveInfo as HypervisorDriveInfo;
            }
        }

        /// <summary>
        /// Formats message with args using the invariant culture and writes it as verbose output
        /// unless StopWriteVerbose is set. A format string whose placeholders do not match the
        /// arguments throws FormatException, which is caught and replaced by a message reporting
        /// the argument count. The raw message and args are traced to the log in every case.
        /// </summary>
        public void VerboseWriter(string message, params object[] args)
        {
            if (!StopWriteVerbose)
            {
                try
                {
                    WriteVerbose(string.Format(CultureInfo.InvariantCulture, message, args));
                }
                catch (FormatException)
                {
                    WriteVerbose(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "Invalid Argument count on message '{0}' called with '{1}' parameters",
                            message,
                            args.Length));
                }
            }

            Constants.Instance.Log.TraceMsg(message, args);
        }

        /// <summary>
        /// Returns the last part of a path, so XDHyp:\Connections\MyConn gives MyConn, or the path
        /// unchanged when it names the drive itself.
        /// </summary>
        protected override string GetChildName(string path)
        {
            using (var methodLogger = new MethodLogger(this.VerboseWriter, "GetChildName", "{0}", path))
            {
                if (PathIsDrive(path))
                {
                    return path; // don't need to split the path if it refers to the drive itself...
                }

                var components = HostingUnitServiceSdkHelper.StripDriveAndSplitPath(path, DriveRoot);

                return components[components.Length - 1];
            }
        }

        /// <summary>
        /// Drops the child name and its separator from the path, so for XDHyp:\Connections\MyConn
        /// the child MyConn plus one character is removed, giving XDHyp:\Connections. A drive path
        /// returns an empty string because its child name is the whole path.
        /// </summary>
        protected override string GetParentPath(string path, string root)
        {
            using (var methodLogger = new MethodLogger(this.VerboseWriter, "GetParentPath", "{0}, root {1}", path, root))
            {
                var childName = GetChildName(path);

                if (childName.Length == path.Length)
                {
                    return string.Empty;
                }

                var parentPath = path.Substring(0, path.Length - (childName.Length + 1));
                // Trailing backslashes are trimmed unless the character before the last one is a
                // colon, so a drive root such as XDHyp:\ keeps its backslash.
                while (parentPath.EndsWith(@"\", StringComparison.OrdinalIgnoreCase) &&
                       parentPath[parentPath.Length - (@"\".Length + 1)] != ':')
                {
                    parentPath =
                        parentPath.TrimEnd(@"\".ToCharArray()); // Chop off any remaining slashes, unless preceeded by :
                }

                return parentPath;
            }
        }

        /// <summary>
        /// Joins parent and child with one separator. Forward slashes in the parent are converted
        /// in an escape-aware way, a backslash is added when the parent is non-empty and lacks one,
        /// and the child has backslashes trimmed from both ends. An empty parent yields just the
        /// trimmed child.
        /// </summary>
        protected override string MakePath(string parent, string child)
        {
            using (new MethodLogger(
                this.VerboseWriter,
                "MakePath",
                "parent=>{0}, child=>{1}",
                parent,
                child))
            {
                var parentPath = ProviderHelper.EscapeAwareReplace(parent, '/', HostingUnitServiceSdkHelper.PathSeparatorChar);

                if (!string.IsNullOrEmpty(parentPath) && !parentPath.EndsWith(@"\", StringComparison.OrdinalIgnoreCase))
                {
                    parentPath += @"\";
                }

                parentPath += child.Trim(@"\".ToCharArray()); // Strip any extra slashes from the end
                return parentPath;
            }
        }

        /// <summary>
        /// Writes the item at path to the pipeline, or nothing when the lookup returns null.
        /// getItemCmdletCall is set for the duration of the lookup and reset in the finally block,
        /// so it is cleared even if the lookup throws.
        /// </summary>
        protected override void GetItem(string path)
        {
            using (new MethodLogger(this.VerboseWriter, "GetItem", "{0}", path))
            {
                this.VerboseWriter("GetItem ");
                try
                {
                    getItemCmdletCall = true;
                    var hypervisorObject = GetItemAtPath(path);
                    if (hypervisorObject != null)
                    {
                        var isContainer = IsObjectContainer(hypervisorObject);
                        WriteDisplayableItem(hypervisorObject, path, isContainer);
                    }
                }
                finally
                {
                    getItemCmdletCall = false;
                    this.VerboseWriter("GetItem end.");
                }
            }
        }

        protected override object GetItemDynamicParameters(string path) => new AdminCmdletParameters();

        /// <summary>
        /// Anything that is not a HypervisorObject, including null when nothing is found, is
        /// reported as a container by IsObjectContainer.
        /// </summary>
        protected override bool IsItemContainer(string path)
        {
            using (new MethodLogger(this.VerboseWriter, "IsItemContainer", "{0}", path))
            {
                VerboseWriter("IsItemContainer entry");
                return IsObjectContainer(GetItemAtPath(path));
            }
        }

        /// <summary>
        /// An empty path writes a non-terminating error and reports false; otherwise the item
        /// exists when GetItemAtPath returns something, which also covers the drive itself.
        /// </summary>
        protected override bool ItemExists(string path)
        {
            using (new MethodLogger(this.VerboseWriter, "ItemExists", "{0}", path))
            {
                VerboseWriter("ItemExists check, path to check is '{0}'", path);
                if (string.IsNullOrEmpty(path))
                {
                    WriteError(SdkErrorRecord.CreateErrorRecord(new ArgumentNullException("path"), HostStatus.InvalidPath, ErrorCategory.InvalidArgument, path));
                    return false;
                }

                var result = GetItemAtPath(path);

                if (result == null)
                {
                    VerboseWriter("Item does not exist!");
                    return false;
                }
                VerboseWriter("Item exists!");
                return true;
            }
        }

        protected override object ItemExistsDynamicParameters(string path) => new AdminCmdletParameters();

        /// <summary>
        /// A path is valid only when it is non-empty, has no empty component between separators (a
        /// doubled backslash, for example) and resolves to a known container type.
        /// </summary>
        protected override bool IsValidPath(string path)
        {
            using (new MethodLogger(this.VerboseWriter, "IsValidPath", "{0}", path))
            {
                this.VerboseWriter("IsValidPath, the path is {0}", path);
                if (string.IsNullOrEmpty(path))
                {
                    return false;
                }
                // PowerShellHelper provides MakePath, which creates an empty item for each empty string when calling Concat
                // due to that, it doesn't call our MakePath.
                foreach (var component in ProviderHelper.EscapeAwareSplit(path, HostingUnitServiceSdkHelper.PathSeparatorChar))
                {
                    if (component.Length == 0)
                    {
                        return false;
                    }
                }
                var pct = HostingUnitServiceSdkHelper.ValidatePathContainer(path, DriveRoot);
                if (pct == HostingUnitServiceSdkHelper.PathContainerType.Unknown)
                {
                    this.VerboseWriter("Path is invalid ");
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Only a HypervisorObject can report itself as a leaf; every other object, including null,
        /// the drive info and the plain string for a top-level part, counts as a container.
        /// </summary>
        private static bool IsObjectContainer(object obj)
        {
            var isContainer = true;
            if (obj is HypervisorObject item)
            {
                isContainer = item.IsContainer;
            }

            return isContainer;
        }

        /// <summary>
        /// This method invoked when we are done processing an item, to send it down the pipeline.
        /// </summary>
        /// <param name="item">
        /// The object being sent down.
        /// </param>
        /// <param name="path">
        /// The relative name of the item.
        /// </param>
        /// <param name="isContainer">
        /// Is it a container, i.e. we will have child items.
        /// </param>
        private object WriteDisplayableItem(object item, string path, bool isContainer)
        {
            WriteItemObject(item, path, isContainer);

            return item;
        }

        /// <summary>
        /// This function should be used for everywhere where we need to retrieve an Item at path
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private object GetItemAtPath(string path)
        {
            // The drive path returns the drive info. Otherwise the path is split after the drive
            // root is removed and its container type is validated, with an unknown type giving
            // null. The part count then picks the lookup: one part returns that part's string, two
            // parts return a connection or hosting unit, and more parts return the first object
            // found beneath it, so XDHyp:\Connections\MyConn\a\b has four parts and is looked up
            // under MyConn.
            VerboseWriter("GetItemAtPath '{0}'", path);

            object item = null;

            var strippedPath = path;
            if (PathIsDrive(strippedPath))
            {
                VerboseWriter("The path is the drive!");
                return PSDriveInfo;
            }

            var pathParts = HostingUnitServiceSdkHelper.StripDriveAndSplitPath(strippedPath, DriveRoot);

            VerboseWriter("There are {0} path parts, when the path is split on \\.", pathParts.Length);
            var pct = HostingUnitServiceSdkHelper.ValidatePathContainer(strippedPath, DriveRoot);
            if (pct == HostingUnitServiceSdkHelper.PathContainerType.Unknown)
            {
                VerboseWriter("Path is invalid ");
                return null;
            }
            // The container type, not the part count, decides whether pathParts[1] names a
            // connection or a hosting unit.
            var isConnPath = pct == HostingUnitServiceSdkHelper.PathContainerType.Connections;

            switch (pathParts.Length)
            {
                case 1:
                {
                    // This can only be providerHome (e.g. xdhyp://ConnectionsAndHostingUnits)
                    item = pathParts[0];
                    break;
                }
                case 2:
                {
                    // It can be either a Connection or a HostingUnit
                    if (isConnPath)
                    {
                        // Since we should have a connection arrangement, let's get it.
                        (item, _) = GetHypervisorConnection(pathParts[1]);
                    }
                    else
                    {
                        item = GetHostingUnit(pathParts[1]);
                    }
                    break;
                }
                default:
                {
                    // It can be either a connection child item, or a HostingUnit child item.
                    this.VerboseWriter("Getting connection item or hosting unit item with name: {0}", pathParts[1]);
                    // Passing true asks for the item itself, which comes back as a one-element
                    // array; null means the connection could not be found.
                    HypervisorObject[] objectsReturned = isConnPath
                                           ? GetConnectionItemOrContents(pathParts[1], strippedPath, true)
                                           : GetHostingUnitItemOrContents(pathParts[1], strippedPath, true);
                    if (objectsReturned != null)
                    {
                        item = objectsReturned[0];
                    }

                    break;
                }
            }

            return item;
        }

        /// <summary>
        /// Helper function to retrieve a hosting unit with either name or id.
        /// </summary>
        private HostingUnit GetHostingUnit(string pathPart)
        {
            // Resolves a hosting unit from the back end, by GUID when the part parses as one and
            // by name otherwise. Both Success and HostingUnitObjectNotFound lead to path
            // assignment on the unit and its connection; any other status throws a terminating
            // error.
            ReturnRecord rc;
            HostingUnit hostingUnit;
            if (HostingUnitServiceSdkHelper.TryGetUidFromPathPart(pathPart, out var uid))
            {
                this.VerboseWriter("GetHostingUnitById {0}", uid);

                var wcfConnection = new WcfConnection(this);
                rc = HostingUnit.GetHostingUnitByUid(out hostingUnit, uid, wcfConnection);
            }
            else
            {
                this.VerboseWriter("GetHostingUnitByName {0}", pathPart);
                var wcfConnection = new WcfConnection(this);
                rc = HostingUnit.GetHostingUnitByName(out hostingUnit, pathPart, wcfConnection);
            }
            if (rc.Matches(HostStatus.Success) || rc.Matches(HostStatus.HostingUnitObjectNotFound))
            {
                PrefixPathWithProviderConnectionLocation(hostingUnit);
                hostingUnit.FullPath =
                    HostingUnitServiceSdkHelper.GeneratePathToHostingUnit(hostingUnit.HostingUnitName);

                //Assigning path for hypervisor connection object inside hosting unit. This path is used for "Remove-HypHostingUnit"
                hostingUnit.HypervisorConnection.FullPath =
                    HostingUnitServiceSdkHelper.GeneratePathToConnection(hostingUnit.HypervisorConnection.HypervisorConnectionName);
                return hostingUnit;
            }

            var errorRecord = CreateErrorRecordForReturnRecord(rc);
            WriteError(errorRecord);
            ThrowTerminatingError(errorRecord);

            // ThrowTerminatingError throws, so this return only satisfies the method's signature.
            return null;
        }

        // This function is used to create a full path of hosting unit. Note that "PSDrive.Root" is not always the
        // path where the Obrotro Provider connection is.
        private void PrefixPathWithProviderConnectionLocation(HostingUnit hostingUnit) =>
            HostingUnitServiceSdkHelper.PrefixPathWithProviderConnectionLocation(this, DriveRoot, hostingUnit);

        /// <summary>
        /// Helper function to retrieve a connection with either name or id.
        /// </summary>
        private (HypervisorConnection, SecureString) GetHypervisorConnection(string pathPart)
        {
            // Resolves a connection together with its cached password. The drive cache is checked
            // first; on a miss the back end is queried and the result carries a null password.
            // Both Success and HypervisorConnectionObjectNotFound lead to a return with FullPath
            // set, while other statuses throw.
            ReturnRecord rc;
            HypervisorConnection hypConn;
            SecureString pwd;
            (HypervisorConnection, SecureString) res;
            if (HostingUnitServiceSdkHelper.TryGetUidFromPathPart(pathPart, out var uid))
            {
                this.VerboseWriter("GetConnectionById {0}", uid);
                var driveInfo = HypervisorDriveInfo;
                if (driveInfo != null)
                {
                    res = driveInfo.GetHypervisorConnectionById(uid);
                    (hypConn, pwd) = res;
                    if (hypConn != null || pwd != null)
                    {
                        // For an id lookup the cached entry is used only when it holds a
                        // connection; an entry with only a password falls through to the back end.
                        if (res.Item1 != null)
                        {
                            return res;
                        }
                    }
                }

                var wcfConnection = new WcfConnection(this);
                rc = HypervisorConnection.GetHypervisorConnectionByUid(out hypConn, uid, wcfConnection);
            }
            else
            {
                this.VerboseWriter("GetConnectionByName {0}", pathPart);
                var driveInfo = HypervisorDriveInfo;
                if (driveInfo != null)
                {
                    res = driveInfo.GetHypervisorConnectionByName(pathPart);
                    (hypConn, pwd) = res;
                    // For a name lookup a cached entry is returned when either the connection or
                    // the password is present, so the connection may be null here.
                    if (hypConn != null || pwd != null)
                    {
                        return res;
                    }
                }

                var wcfConnection = new WcfConnection(this);
                rc = HypervisorConnection.GetHypervisorConnectionByName(out hypConn, pathPart, wcfConnection);
            }

            if (rc.Matches(HostStatus.Success) || rc.Matches(HostStatus.HypervisorConnectionObjectNotFound))
            {
                hypConn.FullPath = HostingUnitServiceSdkHelper.GeneratePathToConnection(hypConn.HypervisorConnectionName);
                return (hypConn, null);
            }

            var errorRecord = CreateErrorRecordForReturnRecord(rc);
            WriteError(errorRecord);
            ThrowTerminatingError(errorRecord);
            // As above, the throw ends the call before this default is returned.
            return default;
        }

        /// <summary>
        /// True when nothing is left after the drive root is removed, as for XDHyp:\ itself.
        /// </summary>
        private bool PathIsDrive(string path)
        {
            return string.IsNullOrEmpty(path.RemoveDriveRootFromPath(DriveRoot));
        }

        /// <summary>
        /// Resolves the connection named by nameOrId, then uses that connection and its password to
        /// fetch either the single item at the remaining hypervisor path (item true) or that path's
        /// children (item false). A null connection returns null before any hypervisor call.
        /// </summary>
        private HypervisorObject[] GetConnectionItemOrContents(string nameOrId, string path, bool item)
        {
            this.VerboseWriter("GetConnectionItemOrContents for path {0}", path);
            (HypervisorConnection hypervisorConnection, SecureString password) = GetHypervisorConnection(nameOrId);
            if (hypervisorConnection == null)
            {
                return null;
            }

            var hypervisorPath = path.ExtractHypervisorPath(DriveRoot);

            // Now that we've retrieved the connection, we need to do GetItem or GetContents with the remainder of the path
            // Extract the current path so we can prefix each hypervisorObject's path with it.
            var currentPathPrefix = path.ExtractProviderLocationPrefix(DriveRoot);

            HypervisorObject[] retObject;
            if (item)
            {
                var hypervisorObject = GetHypervisorItem(hypervisorPath, hypervisorConnection, password);
                retObject = new[] { hypervisorObject };
            }
            else
            {
                retObject = GetHypervisorItemContents(hypervisorPath, string.Empty, hypervisorConnection, password);
            }

            // Null entries are skipped. Each object's FullPath becomes the provider location
            // prefix followed by its ObjectPath with slashes turned into backslashes, so an
            // ObjectPath of a/b becomes the prefix plus a\b, and its AdditionalData is escaped for
            // PowerShell.
            retObject?.ToList().ForEach(obj =>
            {
                if (obj != null)
                {
                    // Construct full path using the prefix and the path received
                    // retrieved from the child obj path
                    obj.FullPath = currentPathPrefix + obj.ObjectPath.EscapeAwareReplace('/', '\\');

                    ProviderHelper.PowerShellEscapeAdditionalData(obj.AdditionalData);
                }
            });

            return retObject;
        }

    }
}
