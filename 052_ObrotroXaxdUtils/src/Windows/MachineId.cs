// Missing piece written from its caller (ServiceEndpoints.BuildServiceInstance, which adds a
// non-empty result to the instance metadata as "MachineId"): this machine's identifier, the
// Windows MachineGuid, or /etc/machine-id elsewhere; null when there is none.
using System.IO;
using Microsoft.Win32;

namespace Obrotro.Xaxd.Utils.Windows
{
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
