using System;
using System.Collections.Generic;

namespace Obrotro.CloudServices.ServiceRuntime.Strings
{
    static class StringExtensions
    {
        public static string ReplaceEx(this string self, string oldString, string newString, StringComparison comparison)
        {
            // Scans on from the end of each replacement, with the given comparison. Example:
            // "aXa" with "x" to "y", ignoring case, gives "aya".
            if (oldString == string.Empty)
                return self;
            for (int i = self.IndexOf(oldString, comparison); i != -1; i = self.IndexOf(oldString, i + newString.Length, comparison))
                self = self.Remove(i, oldString.Length).Insert(i, newString);

            return self;
        }
    }
}
