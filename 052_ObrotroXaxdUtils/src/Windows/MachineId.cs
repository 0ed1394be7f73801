using System.IO;
using Microsoft.Win32;

namespace Obrotro.Xaxd.Utils.Windows
{
    /// <summary>
    /// This machine's identifier: the Windows MachineGuid, or /etc/machine-id elsewhere; null when
    /// there is none.
    /// </summary>
    public static class MachineId
    {
        public static string GetMachineId()
        {
            if (System.OperatingSystem.IsWindows())
            {
                using var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography");
                return key?.GetValue("MachineGuid") as string;
            }

            return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : null;
        }
    }
}
