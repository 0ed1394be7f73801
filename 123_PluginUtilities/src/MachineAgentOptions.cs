/*
 * Flag values are distinct bits, so options combine by bitwise OR; zero means none.
 */
using System;

namespace PluginUtilities
{
    [Flags]
    public enum MachineAgentOptions : int
    {
        None = 0,
        EnableAzureAdJoinAndDeviceEnrollment = 0x1,
        EnablePageFileSettingsCustomization = 0x2
    }
}
