/*
 * Pairs an upgrade track with a version that is kept as plain text.
 */
using System;

namespace Obrotro.VdaUpdateService.DataModel
{
    public class VDAVersion
    {
        public UpgradeType UpgradeType { get; set; }
        public string Version { get; set; }
    }
}
