using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using static Obrotro.Evretor.Utils.Windows.NativeMethods;

namespace Obrotro.Evretor.Utils.Windows;

[System.Runtime.Versioning.SupportedOSPlatform("windows")]
public static class Groups
{
    /// <summary>
    /// Find if the group already exists on this machine.
    /// </summary>
    /// <param name="groupName"></param>
    /// <returns>True if the group does already exists.</returns>
    public static bool DoesLocalGroupExists(string groupName)
    {
        if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            throw new NotSupportedException("The OS platform needs to be Windows");
        }

        // Level 1 is queried but the buffer is discarded; only the status code matters, and any
        // nonzero status, not just "group not found", counts as absent.
        var returnValue = NetLocalGroupGetInfo(null, groupName, 1, out _);

        return returnValue == 0;
    }


    /// <summary>
    /// Create a group on this machine.
    /// </summary>
    /// <param name="groupName"></param>
    /// <param name="comment"></param>
    /// <returns>True if the group already exists or created. False otherwise.</returns>
    public static bool CreateLocalGroup(string groupName, string comment)
    {
        if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            throw new NotSupportedException("The OS platform needs to be Windows");
        }

        // Checking first makes the call idempotent: an existing group returns true and its comment
        // is left unchanged.
        var returnValue = NetLocalGroupGetInfo(null, groupName, 1, out _);

        // group already exists
        if (returnValue == 0)
        {
            return true;
        }

        var localGroupInfo = new LocalgroupInfo1
        {
            lgrpi1_name = groupName,
            lgrpi1_comment = comment,
        };

        // A group created by another process between the check and this call makes the add fail,
        // returning false.
        returnValue = NetLocalGroupAdd(null, 1, ref localGroupInfo, out _);

        return returnValue == 0;
    }

    /// <summary>
    /// Remove a group on this machine.
    /// </summary>
    /// <param name="groupName"></param>
    /// <returns>True if the group already deleted or removed. False otherwise.</returns>
    public static bool RemoveLocalGroup(string groupName)
    {
        if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            throw new NotSupportedException("The OS platform needs to be Windows");
        }

        // Any lookup failure, not only a missing group, is treated as already removed and returns
        // true without attempting deletion.
        var returnValue = NetLocalGroupGetInfo(null, groupName, 1, out _);

        // group doesn't exists
        if (returnValue != 0)
        {
            return true;
        }

        returnValue = NetLocalGroupDel(null, groupName);

        return returnValue == 0;
    }
}
