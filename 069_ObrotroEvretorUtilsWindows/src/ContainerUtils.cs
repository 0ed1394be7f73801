/*
 * Reports whether the process runs in a container, judged by a Windows registry value, and caches
 * the answer.
 */
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Obrotro.Evretor.Utils.Windows;

public static class ContainerUtils
{
    /// <summary>
    /// Null until the first call; later calls return this cached result.
    /// </summary>
    private static bool? _isRunningInContainer;

    /// <summary>
    /// Returns true to indicate whether the current OS is running inside a container.
    /// </summary>
    public static bool IsRunningInContainer()
    {
        // use the cached value
        if (_isRunningInContainer is not null)
        {
            return (bool)_isRunningInContainer;
        }

        try
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                using var controlKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control");
                // Only the presence of ContainerType counts; its value is never inspected.
                if (controlKey?.GetValue("ContainerType") is not null)
                {
                    _isRunningInContainer = true;
                    return (bool)_isRunningInContainer;
                }
            }
        }
        catch
        {
        }

        // Non-Windows platforms, a missing key or value, and any exception all cache false.
        _isRunningInContainer = false;
        return (bool)_isRunningInContainer;
    }
}
