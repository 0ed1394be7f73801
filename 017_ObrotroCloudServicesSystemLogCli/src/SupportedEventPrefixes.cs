/*
 * Holds string constants for event name prefixes, each ending in a slash.
 */
using System;

namespace Obrotro.CloudServices.SystemLog.Client
{
    public static class SupportedEventPrefixes
    {
        public const String Platform = "platform/";
        public const String Swa = "swa/";
        public const String Wsx = "wxp/";
    }
}
