/*
 * Holds one machine's identity by UUID, SID and name, with its upgrade track and state.
 * LastUpgradeCheck is nullable, so it can be absent.
 */
using System;

namespace Obrotro.VdaUpdateService.DataModel
{
    public class MachineObject
    {
        public System.Guid MachineUUID { get; set; }
        public string  MachineSID { get; set; }
        public string MachineName { get; set; }
        public UpgradeType UpgradeType { get; set; }
        public UpgradeState UpgradeState { get; set; }
        public DateTime? LastUpgradeCheck { get; set; }
    }
}
