/*
 * P/Invoke declarations for the netapi32 local-group functions; each returns a Win32 status code,
 * zero on success.
 */
using System;
using System.Runtime.InteropServices;

namespace Obrotro.Evretor.Utils.Windows;

/// <summary>
/// netapi32 local-group calls used by <see cref="Groups"/> (Windows only).
/// </summary>
internal static class NativeMethods
{
    /// <summary>
    /// Mirrors LOCALGROUP_INFO_1: Unicode strings in declaration order, the layout level 1 of these
    /// calls expects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct LocalgroupInfo1
    {
        public string lgrpi1_name;
        public string lgrpi1_comment;
    }

    /// <summary>
    /// On success bufptr points to memory the API allocated, which NetApiBufferFree releases.
    /// </summary>
    [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
    internal static extern uint NetLocalGroupGetInfo(string servername, string groupname, uint level, out IntPtr bufptr);

    [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
    internal static extern uint NetLocalGroupAdd(string servername, uint level, ref LocalgroupInfo1 buf, out uint parmErr);

    [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
    internal static extern uint NetLocalGroupDel(string servername, string groupname);
}
