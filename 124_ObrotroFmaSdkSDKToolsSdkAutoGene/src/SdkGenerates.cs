/*
 * Bit flags for generated outputs. All is 0xFFFF, so it contains every named flag from 1 through
 * 16 plus the unnamed bits up to 16 bits.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [Flags]
    public enum SdkGenerates
    {
        None = 0,
        Cmdlet = 1,
        CmdletHelp = 2,
        AdminServiceInterface = 4,
        AdminService = 8,
        SdkLogicInterface = 16,
        All = 0xFFFF
    }
}
