namespace Obrotro.MachineCreation.Sdk
{
    /// <summary>
    /// This class allows setting the detailed summary with tag operation error information and successful VM count
    /// </summary>
    public class TagOperationDetailedSummary
    {

        /// <summary>
        /// Constructing the detailed summary with tag operation from the individual values
        /// </summary>
        /// <param name="totalVMCount">Total VM count of the operation</param>
        /// <param name="failedVMCount">Total failed VM count. It sets number of successful VMs with this number by subtracting from total</param>
        /// <param name="tagOperationErrors">Tag operation errors from the Task result set. Keeping null, assign default empty array</param>
        public TagOperationDetailedSummary(int totalVMCount, int failedVMCount, System.Collections.Generic.IEnumerable<TagOperationError> tagOperationErrors)
        {
            // A null error sequence becomes an empty array so callers can enumerate it without
            // checking; otherwise the sequence is copied once.
            TagOperationErrors = tagOperationErrors == null ? System.Array.Empty<TagOperationError>() : System.Linq.Enumerable.ToArray(tagOperationErrors);
            // No range check, so a failed count above the total gives a negative success count,
            // e.g. 3 - 5 = -2.
            SuccessfulVirtualMachineCount = totalVMCount - failedVMCount;
            FailedVirtualMachineCount = failedVMCount;
        }

        /// <summary>
        /// Successful virtual machine count
        /// </summary>
        public int SuccessfulVirtualMachineCount { get; set; }

        /// <summary>
        /// Failed virtual machine count
        /// </summary>
        public int FailedVirtualMachineCount { get; set; }

        /// <summary>
        /// Tag operation errors
        /// </summary>
        public TagOperationError[] TagOperationErrors { get; set; }
    }

    internal static class TaskUtilities
    {
        private const string TaskStateInformation = "TaskStateInformation";
        private const string MasterImageKey = "MasterImage";
        private const string HostingUnitName = "HostingUnitName";

        /// <summary>
        /// format the master image path and task state info in task result with the correct hosting unit name and escape the provider characters in file path and string.
        /// </summary>
        internal static void FixupProviderPaths(Obrotro.Fma.Sdk.CommonCmdlets.Task task, System.Management.Automation.SessionState sessionState)
        {
            if (task != null && task.ExtendedProperties != null)
            {
                if (task.ExtendedProperties.ContainsKey(MasterImageKey))
                {
                    // The hosting unit name is read with an indexer and "as string", so the key
                    // must also be present; a null name just leaves an empty segment in the path.
                    task.ExtendedProperties[MasterImageKey] = AddHostProviderPrefix(task.ExtendedProperties[MasterImageKey] as string, ConstructHostingUnitsPrefix(sessionState), task.ExtendedProperties[HostingUnitName] as string);
                }

                if (task.ExtendedProperties.ContainsKey(TaskStateInformation))
                {
                    task.ExtendedProperties[TaskStateInformation] = Obrotro.Host.Sdk.ProviderHelper.PowerShellEscapeName(task.ExtendedProperties[TaskStateInformation] as string);
                }
            }
        }

        /// <summary>
        /// Add the hypervisor provider path prefix to the image path.
        /// </summary>
        internal static string AddHostProviderPrefix(string imagePath, string pathPrefix, string hostingUnitName)
        {
            // Null or empty paths are returned unchanged instead of being turned into a bare
            // hosting unit path.
            if (string.IsNullOrEmpty(imagePath))
            {
                return imagePath;
            }

            // Forward slashes become backslashes and leading backslashes are dropped, so
            // "/vm/base.vmdk" under unit "Unit1" yields prefix + "Unit1\vm\base.vmdk" with exactly
            // one separator.
            imagePath = pathPrefix + hostingUnitName + "\\" + imagePath.Replace("/", "\\").TrimStart(@"\".ToCharArray());
            imagePath = Obrotro.Host.Sdk.ProviderHelper.PowerShellEscapeName(imagePath);
            return imagePath;
        }

        internal static string ConstructHostingUnitsPrefix(System.Management.Automation.SessionState sessionState)
        {
            string hypProviderPrefix = "XDHyp:\\";

            if (sessionState != null)
            {
                try
                {
                    System.Collections.ObjectModel.Collection<System.Management.Automation.PSDriveInfo> driveInfos = sessionState.Drive.GetAllForProvider("Obrotro.Hypervisor");
                    if (driveInfos != null && driveInfos.Count > 0)
                    {
                        // Only the first drive registered for the hypervisor provider is used; its
                        // root replaces the default drive prefix.
                        hypProviderPrefix = driveInfos[0].Root;
                    }
                }
                catch (System.Management.Automation.ProviderNotFoundException)
                {
                    // When the provider is not loaded, the default drive prefix is kept so a path
                    // can still be built.
                    hypProviderPrefix = "XDHyp:\\";
                }
            }

            // The result always ends in a backslash, which the hosting unit name is appended to
            // directly.
            return hypProviderPrefix + "HostingUnits\\";
        }
    }
}
