/*
 * Plain enum of 31 identifiers with no attributes, numbered 0 to 30 by declaration order. ToString
 * yields the member name, so renaming a member changes its text and reordering members changes
 * their numbers.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    public enum VirtualChannelIdentifiers
    {
        CTXCAM,
        CTXEUEM,
        CTXCTL,
        CTXIME,
        CTXLIC,
        CTXMTOP,
        CTXMOB,
        CTXMTCH,
        CTXTWI,
        CTXSENS,
        CTXSCRD,
        CTXTW,
        CTXCSB,
        CTXCDM,
        CTXCLIP,
        CTXFILE,
        CTXDND,
        CTXGDT,
        CTXPFWD,
        CTXMM,
        CTXTUI,
        CTXTWN,
        CTXGUSB,
        CTXZLFK,
        CTXZLC,
        CTXCCM,
        CTXCPM,
        CTXCOM1,
        CTXCOM2,
        CTXLPT1,
        CTXLPT2
    }
}
