/*
 * Keeps NewStorageJobInfo objects in PowerShell session variables keyed by job group id, so job
 * state survives between calls in one session. Store, get and remove all build the key through
 * CreateJobStatetag, so a value is found again only with the same Guid and session state.
 */
using System;
using System.Globalization;
using System.Management.Automation;
using Obrotro.Host.Sdk.Cmdlets;

namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// Helper class for HostingUnit power and disk management jobs. 
    /// </summary>
    public static class ProviderJobHelper
    {
        internal static NewStorageJobInfo GetStorageJobInfo(Guid jobGroupId, SessionState sessionState)
        {
            // A null session state or empty Guid returns null without a lookup; the "as" cast also
            // returns null when the variable holds another type.
            if (sessionState != null && !jobGroupId.Equals(Guid.Empty))
            {
                var jobStateTag = CreateJobStatetag(jobGroupId);
                return sessionState.PSVariable.GetValue(jobStateTag) as NewStorageJobInfo;
            }
            return null;
        }

        internal static void StoreStorageJobInfo(Guid jobGroupId, SessionState sessionState, NewStorageJobInfo jobState)
        {
            if (sessionState != null && !jobGroupId.Equals(Guid.Empty))
            {
                var jobStateTag = CreateJobStatetag(jobGroupId);
                sessionState.PSVariable.Set(jobStateTag, jobState);
            }
        }

        internal static void RemoveStorageJobInfo(Guid jobGroupId, SessionState sessionState)
        {
            if (sessionState != null && !jobGroupId.Equals(Guid.Empty))
            {
                var jobStateTag = CreateJobStatetag(jobGroupId);
                sessionState.PSVariable.Remove(jobStateTag);
            }
        }

        private static string CreateJobStatetag(Guid jobGroupId)
        {
            // The Guid is written in its default hyphenated form after the fixed prefix.
            return string.Format(CultureInfo.InvariantCulture, "JobState-{0}", jobGroupId);
        }
    }
}
