using System;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;

namespace Obrotro.Evretor.Utils.Windows;

[System.Runtime.Versioning.SupportedOSPlatform("windows")]
public static class Event
{
    public static EventWaitHandle? OpenOrCreate(string eventName, EventWaitHandleRights eventWaitHandleRights = EventWaitHandleRights.Synchronize | EventWaitHandleRights.Modify, int maxRetries = 100)
    {
        EventWaitHandleSecurity? eventWaitHandleSecurity = null;

        // Each pass first tries to open, then to create, so a loser of a creation race opens the
        // winner's event on the next pass. After maxRetries failed passes, or at once if
        // maxRetries is zero or negative, the result is null.
        for (; maxRetries > 0; maxRetries--)
        {
            // Try opening the event with the requested rights.
            if (EventWaitHandleAcl.TryOpenExisting(eventName, eventWaitHandleRights, out var existingEvent))
            {
                return existingEvent;
            }

            // Create the EventWaitHandleSecurity that grants the requested rights to Everyone and NT AUTHORITY\NETWORK SERVICE.
            if (eventWaitHandleSecurity == null)
            {
                // Well-known SIDs are translated to accounts rather than using localized names, so
                // the lookup works in any system language.
                var usersAccount = new SecurityIdentifier(WellKnownSidType.WorldSid, null).Translate(typeof(NTAccount));
                var serviceAccount = new SecurityIdentifier(WellKnownSidType.NetworkServiceSid, null).Translate(typeof(NTAccount));

                eventWaitHandleSecurity = new EventWaitHandleSecurity();
                eventWaitHandleSecurity.AddAccessRule(new EventWaitHandleAccessRule(usersAccount, eventWaitHandleRights, AccessControlType.Allow));
                eventWaitHandleSecurity.AddAccessRule(new EventWaitHandleAccessRule(serviceAccount, eventWaitHandleRights, AccessControlType.Allow));
            }

            try
            {
                // Starts unsignaled and auto-resets, so each Set releases a single waiter.
                return EventWaitHandleAcl.Create(false, EventResetMode.AutoReset, eventName, out _, eventWaitHandleSecurity);
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                // Another process may be racing to create/open the event, so retry.
                continue;
            }
            catch (UnauthorizedAccessException)
            {
                // Another process may be racing to create/open the event, so retry.
                continue;
            }
        }

        return null;
    }
}
