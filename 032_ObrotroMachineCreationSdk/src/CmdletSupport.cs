/*
 * Validates the PowerShell paths that cmdlets receive, splits them into a hosting unit name and
 * the path below that unit, and turns a hashtable of device-to-network-path entries into
 * NetworkMap records. GetPathStatus resolves an item through the caller's session state and checks
 * its provider. It then hands the path to IsPathValid, which requires a HostingUnits, unit,
 * sub-path shape and may confirm through Get-Item that the unit exists. The network mapping
 * overloads share a private worker that calls GetPathStatus for each entry in sorted key order,
 * and one overload also requires every entry to use the same hosting unit. A registry key, read at
 * most once per process, switches off both the provider resolution and the hosting unit lookup.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Runtime.InteropServices;
using Microsoft.Win32;

using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.MachineCreation.Sdk.Utilities;
using Obrotro.Host.Sdk;

namespace Obrotro.MachineCreation.Sdk
{
    public static class CmdletSupport
    {
        private const string JarMockRegKey = @"SOFTWARE\Obrotro\JarService\";

        /// <summary>
        /// True only on Windows when the HKLM key exists; Lazy reads the registry once and reuses
        /// the answer for the life of the process.
        /// </summary>
        private static readonly Lazy<bool> HostServiceMocked = new Lazy<bool>(() => RuntimeInformation.IsOSPlatform(OSPlatform.Windows) && Registry.LocalMachine.OpenSubKey(JarMockRegKey) != null);

        private static bool IsHostingUnitVaild(Action<string> logger, string hostingUnitName, out string message)
        {
            // Empty on success; on failure it holds the message of the first error Get-Item wrote.
            message = string.Empty;
            // Builds the provider path to the hosting unit (provider paths take backslashes on every
            // platform). Get-Item runs in the caller's runspace, so it sees the caller's drives.
            var psPath = Obrotro.Host.Sdk.ProviderHelper.ProviderPathCombine(ProviderHelper.XdPath + ":\\HostingUnits", hostingUnitName);
            var hostingUnit = PowerShell.Create(RunspaceMode.CurrentRunspace);
            hostingUnit.AddCommand("Get-Item").AddArgument(psPath);
            hostingUnit.Invoke();
            if (hostingUnit.HadErrors)
            {
                logger($"Path {hostingUnitName} is not valid. Unable to get the HostingUnit");
                // Only the first error is reported, even if Get-Item wrote several.
                message = hostingUnit.Streams.Error[0].Exception.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Verify that the resolved path name is valid
        /// </summary>
        /// <param name="resolvedPath">item Resolved path</param>
        /// <param name="pathResolutionErrorStatus">Status to indicate path resolution problem</param>
        /// <param name="itemNotInHostingUnitErrorStatus">Status to indicate the given name is not withiin the HostingUnits tree</param>
        /// <param name="hostingUnitName">Hosting unit that the item is in</param>
        /// <param name="imagePath">Remaining hierarchy path</param>
        internal static ReturnRecord IsPathValid(Action<string> logger, string resolvedPath, MachineCreationStatus pathResolutionErrorStatus, MachineCreationStatus itemNotInHostingUnitErrorStatus, out string hostingUnitName, out string imagePath)
        {
            // Every path that does not reach the success branch returns this initial status,
            // including one with three or fewer segments after the separator, which produces no
            // specific log line.
            MachineCreationStatus status = pathResolutionErrorStatus;
            hostingUnitName = string.Empty;
            imagePath = string.Empty;
            if (!string.IsNullOrEmpty(resolvedPath))
            {
                logger($"ResolvedPath = {resolvedPath}");
                // typically XDHyp:\
                var dvPos = resolvedPath.IndexOf(ProviderHelper.XdSeparator);
                // A result of -1 (no separator) or 0 (separator first, no drive name) both fall to
                // the no-drive branch.
                if (dvPos > 0)
                {
                    var parts = resolvedPath.Substring(dvPos + 1).StripDriveAndSplitPath();
                    if (parts.Length > 2)
                    {
                        if (!parts[0].Equals("HostingUnits", StringComparison.OrdinalIgnoreCase))
                        {
                            logger("The Path is not within the HostingUnits tree");
                            status = itemNotInHostingUnitErrorStatus;
                        }
                        else
                        {
                            // Example: segments ["HostingUnits", "Unit1", "vm", "disk"] give
                            // hosting unit "Unit1" and sub-path segments "vm" and "disk".
                            hostingUnitName = parts[1];

                            // The lookup runs only when not mocked and only for paths on the
                            // hosting drive, matched case-insensitively. A failed lookup throws
                            // instead of returning a status, so callers see an exception here
                            // rather than a ReturnRecord.
                            if (!HostServiceMocked.Value && resolvedPath.StartsWith(ProviderHelper.XdPath + ":\\", StringComparison.OrdinalIgnoreCase) && !IsHostingUnitVaild(logger, hostingUnitName, out var message))
                            {
                                logger($"Path {resolvedPath} is not valid. Unable to get the HostingUnit");
                                throw new ArgumentException($"Path {resolvedPath} is not valid: {message}");
                            }

                            if (parts.Length > 2)
                            {
                                // Joins segments from index 2 with the platform separator: "vm"
                                // and "disk" become "vm\disk" on Windows and "vm/disk" elsewhere,
                                // before HclEscapeName is applied.
                                for (int i = 2; i < parts.Length; i++)
                                {
                                    if (!string.IsNullOrEmpty(imagePath))
                                    {
                                        imagePath += $"{Path.DirectorySeparatorChar}";
                                    }
                                    imagePath += parts[i];
                                }
                            }

                            imagePath = imagePath.HclEscapeName();
                            status = MachineCreationStatus.Success;
                        }
                    }
                }
                else
                {
                    logger("The Path is not valid no drive found.");
                }
            }
            else
            {
                status = pathResolutionErrorStatus;
                logger("The Path resolution failed.");
            }

            return ReturnRecord.CreateRecord(status);
        }

        internal static ReturnRecord GetPathStatus(PSCmdlet context, Action<string> logger, string itemValue, MachineCreationStatus pathResolutionErrorStatus, MachineCreationStatus itemNotInHostingUnitErrorStatus,
            out string itemHostingUnitName, out string itemPath)
        {
            // If the cmdlet has no SessionState, nothing is checked: the method returns Success
            // with both out values empty.
            ReturnRecord retVal = ReturnRecord.CreateRecord(MachineCreationStatus.Success);

            itemHostingUnitName = string.Empty;
            itemPath = string.Empty;

            // Default provider name "Obrotro.Host.Sdk.HypervisorProvider", used as-is when the
            // host service is mocked and the path is passed through unresolved.
            var providerType = $"{nameof(Obrotro)}.{nameof(Host)}.{nameof(Sdk)}.{nameof(HypervisorProvider)}";
            var resolvedPath = itemValue;

            if (context.SessionState is not null)
            {
                if (!HostServiceMocked.Value)
                {
                    // Converts the PowerShell path to a provider path without requiring the item
                    // to exist, and records the provider that actually handles it.
                    resolvedPath = context.SessionState.Path.GetUnresolvedProviderPathFromPSPath(itemValue, out var providerInfo, out _);
                    providerType = providerInfo.ImplementingType.FullName;
                }

                // A path served by any other provider fails with the caller's path resolution
                // status and never reaches IsPathValid.
                retVal = providerType.IsHostingUnitProvider() ?
                            CmdletSupport.IsPathValid(logger, resolvedPath, pathResolutionErrorStatus, itemNotInHostingUnitErrorStatus, out itemHostingUnitName, out itemPath) :
                            ReturnRecord.CreateRecord(pathResolutionErrorStatus);
            }

            return retVal;
        }

        internal static ReturnRecord ResolveRequestedNetworkConnections(Hashtable networkMapping, Action<string> logger, PSCmdlet context, out NetworkMap[] mappings)
        {
            var status = ResolveRequestedNetworkConnections(networkMapping, logger, context, out (string, NetworkMap)[] networkMap);
            // Drops the per-entry hosting unit names; a null result becomes an empty array.
            mappings = networkMap is not null ? networkMap.Select(m => m.Item2).ToArray() : Array.Empty<NetworkMap>();
            return status;
        }

        internal static ReturnRecord ResolveRequestedNetworkConnections(Hashtable networkMapping, Action<string> logger, PSCmdlet context, out string networkMapHostingUnitName, out NetworkMap[] mappings)
        {
            networkMapHostingUnitName = string.Empty;
            mappings = Array.Empty<NetworkMap>();

            var status = ResolveRequestedNetworkConnections(networkMapping, logger, context, out (string, NetworkMap)[] networkMaps);
            // On failure or with no entries, both out values stay empty and the worker's status is
            // returned.
            if (!status.Matches(MachineCreationStatus.Success) || networkMaps is null || networkMaps.Length == 0)
            {
                return status;
            }

            // from the hostunit we have to make sure all the network maps use the same hosting unit
            string[] hostingUnits = networkMaps.Select(m => m.Item1).ToArray();
            // Example: entries in "UnitA" and "UnitB" give two distinct names and fail. The
            // comparison is case-sensitive, so "UnitA" and "unita" also count as two. Without a
            // SessionState every name is empty, so the check passes with an empty name.
            if (hostingUnits.Distinct().Count() != 1)
            {
                status = ReturnRecord.CreateRecord(MachineCreationStatus.NetworkPathIsNotPartOfImageSpecHostingUnit);
                return status;
            }
            networkMapHostingUnitName = hostingUnits[0];
            mappings = networkMaps.Select(m => m.Item2).ToArray();
            return status;
        }

        private static ReturnRecord ResolveRequestedNetworkConnections(Hashtable networkMapping, Action<string> logger, PSCmdlet context, out (string, NetworkMap)[] mappings)
        {
            var status = ReturnRecord.CreateRecord(MachineCreationStatus.Success);
            if (networkMapping is null)
            {
                // A null hashtable is not an error: it yields Success and no mappings.
                mappings = Array.Empty<(string, NetworkMap)>();
                return status;
            }
            mappings = new (string, NetworkMap)[networkMapping.Count];
            int i = 0;
            // Sorting the keys fixes the output order regardless of Hashtable enumeration order.
            // Keys and values are cast to string, so an entry of another type throws
            // InvalidCastException.
            foreach (var key in networkMapping.Keys.Cast<string>().OrderBy(c => c))
            {
                string hostingUnitName = string.Empty;
                string networkPath = string.Empty;
                if (context.SessionState is not null)
                {
                    // Each value gets the network-specific failure statuses, and the first entry
                    // that fails stops the loop and returns its status.
                    status = GetPathStatus(context, logger, (string)networkMapping[key],
                                    MachineCreationStatus.NetworkPathResolutionFailed, MachineCreationStatus.NetworkPathMustSpecifyHostingUnitFolder,
                                    out hostingUnitName, out networkPath);

                    if (!status.Matches(MachineCreationStatus.Success))
                    {
                        return status;
                    }
                }

                // The hashtable key becomes the device id; the network id is left empty, and the
                // path is the resolved sub-path below the hosting unit.
                var networkMap = new NetworkMap
                {
                    DeviceId = key,
                    NetworkId = string.Empty,
                    NetworkPath = networkPath
                };

                mappings[i] = (hostingUnitName, networkMap);
                i++;
            }

            return status;
        }
    }
}
