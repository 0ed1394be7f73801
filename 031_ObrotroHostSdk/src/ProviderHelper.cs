using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;

namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// Contains variables that are used for defining constant parts of paths in HypervisorItems provider.
    /// </summary>
    public static class ProviderHelper
    {
        /// <summary>
        /// Id of HypervisorItems drive.
        /// </summary>
        public const string ProviderId = "Obrotro.Hypervisor";

        /// <summary>
        /// The root of default drive when XD cmdlet provider is loaded.
        /// </summary>
        public const string DefaultDriveRoot = "XDHyp:\\";

        /// <summary>
        /// The common path separator used in powershell
        /// </summary>
        public const string PathSeparator = "\\";

        /// <summary>
        /// the hypervisor path separator used on hypervisor side
        /// </summary>
        public const string HypervisorPathSeparator = "/";

        /// <summary>
        /// The segment name used when displaying a path that contains all the connections.
        /// </summary>
        public const string ConnectionsString = "Connections";

        /// <summary>
        /// The segment name used when displaying a path that contains all the hosting units.
        /// </summary>
        public const string HostingUnitsString = "HostingUnits";

        /// <summary>
        /// The full type name of the hypervisor provider.
        /// </summary>
        public const string ProviderFullName = "Obrotro.Host.Sdk.HypervisorProvider";

        /// <summary>
        /// The hosting unit network mappings key in EventEntity.AdditionalData
        /// </summary>
        public const string NetworkMappings = "NetworkMappings";

        /// <summary>
        /// The Folder path dictionary key in EventEntity.AdditionalData
        /// </summary>
        public const string FolderPath = "FolderPath";

        /// <summary>
        /// The vm and template root path dictionary key in EventEntity.AdditionalData
        /// </summary>
        public const string RootVmAndTemplatePath = "RootVmAndTemplatePath";

        /// <summary>
        /// Order matters. HclEscapeName applies these top to bottom, so "``" is collapsed before
        /// the bracket entries run. PowerShellEscapeName walks the EscapeToPowerShell entries in
        /// reverse, so "&amp;#038;" becomes "&amp;" only after the slash and backslash entities
        /// have been converted.
        /// </summary>
        private static readonly List<HclToPowerShellEscape> EscapeChars = new List<HclToPowerShellEscape>
        {
            new HclToPowerShellEscape("``", "`", "`", false, false,  false),
            new HclToPowerShellEscape("`[", "[", "[", true, false,  false),
            new HclToPowerShellEscape("`]", "]", "]", true, false, false),
            new HclToPowerShellEscape("&", "&#038;", "&", false, true, true),
            new HclToPowerShellEscape(@"`\", "&#092;", "\\", false, true, true),
            new HclToPowerShellEscape("`/", "&#047;", "/", false, true, true)
        };

        private class HclToPowerShellEscape
        {
            public HclToPowerShellEscape(string powershellChar, string hclChar, string displayChar, bool escapeForPSCommand = false, bool escapeToPowerShell = false, bool unescapeInProviderCalls = false)
            {
                PowerShellChar = powershellChar;
                HclChar = hclChar;
                DisplayChar = displayChar;
                EscapeToPowerShell = escapeToPowerShell;
                UnescapeInProviderCalls = unescapeInProviderCalls;
                EscapeForPSCommand = escapeForPSCommand;
            }

            public string PowerShellChar { get; private set; }
            public string HclChar { get; private set; }
            public string DisplayChar { get; private set; }
            public bool EscapeToPowerShell { get; private set; }
            public bool UnescapeInProviderCalls { get; private set; }
            /// <summary>
            /// Only the bracket entries set this. Brackets are wildcard characters in non-literal
            /// PowerShell paths, so they must carry a backtick there.
            /// </summary>
            public bool EscapeForPSCommand { get; private set; } // should this be escaped for scripts that use the -LiteralPath flag
        }

        /// <summary>
        /// The character which we use to escape other character in PowerShell if we need to.
        /// </summary>
        private const char PowershellEscapeCharacter = '`';

        /// <summary>
        /// HCL escape sequence of a slash
        /// </summary>
        public const string HCLSubnetSeparator = "&#047;";

        /// <summary>
        /// Forward slash escape sequence in PowerShell
        /// </summary>
        public const string PoSHSubnetSeparator = @"`/";

        /// <summary>
        /// Escapes a name which we must use when accessing PowerShell objects
        /// </summary>
        public static string PowerShellEscapeName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }

            string escapedName = name;

            // Escape specific Hcl characters for User in powershell work
            foreach (HclToPowerShellEscape element in EscapeChars.Where(x => x.EscapeToPowerShell).Reverse())
            {
                escapedName = escapedName.Replace(element.HclChar, element.PowerShellChar);
            }

            return escapedName;
        }

        /// <summary>
        /// Similar to <see cref="PowerShellEscapeName"/>. This function iterates through the dictionary
        /// and escapes those later parts that must be escaped and stores results back in to the dictionary.
        /// This function changes the things only in those items that have possibility to contain (user input or similar) special characters.
        /// </summary>
        public static void PowerShellEscapeAdditionalData(this Dictionary<string, string> additionalData)
        {
            if (additionalData == null)
            {
                return;
            }

            string networkPaths;
            if (additionalData.TryGetValue(NetworkMappings, out networkPaths))
            {
                // Only the subnet slash is converted here, not the full escape set. A null value
                // stays null.
                additionalData[NetworkMappings] = networkPaths?.Replace(HCLSubnetSeparator, PoSHSubnetSeparator);
            }

            string folderPath;
            if (additionalData.TryGetValue(FolderPath, out folderPath))
            {
                // Like the next key, this value is stored back into the same dictionary, so the
                // caller's instance is changed in place.
                additionalData[FolderPath] = PowerShellEscapeName(folderPath);
            }

            string templateRootPath;
            if (additionalData.TryGetValue(RootVmAndTemplatePath, out templateRootPath))
            {
                additionalData[RootVmAndTemplatePath] = PowerShellEscapeName(templateRootPath);
            }
        }

        /// <summary>
        /// Escapes a name which we must use when interacting with the Provider infrastructure
        /// </summary>
        public static string EscapeProviderPathForPSCommand(string path, bool forUseAsALiteralPath)
        {
            if(forUseAsALiteralPath)
            {
                // Literal paths take no wildcard processing, so the value passes through
                // untouched.
                return path;
            }

            string escapedPath = path;

            // Escape only for specific HCL to powershell for use by getHostingUnitObject where we dont supply the
            // path using the Literal flag
            foreach (HclToPowerShellEscape element in EscapeChars.Where(x => x.EscapeForPSCommand))
            {
                escapedPath = escapedPath.Replace(element.HclChar, element.PowerShellChar);
            }

            return escapedPath;
        }

        /// <summary>
        /// Removes escaping from PowerShell items. Call this method when calling PowerShell commandlets with strings we received from PowerShell
        /// </summary>
        public static string HclEscapeName(this string name, bool fromProvider = false)
        {

            if (string.IsNullOrEmpty(name))
            {
                return name;
            }

            string escapedName = name;
            // Unescape specific PowerShell characters for User in provider work
            foreach (HclToPowerShellEscape element in EscapeChars.Where(x => !fromProvider || x.UnescapeInProviderCalls))
            {
                escapedName = escapedName.Replace(element.PowerShellChar, element.HclChar);
            }

            return escapedName;
        }

        /// <summary>
        /// Removes all instances of PowerShell escape characters from the input string.
        /// IMPORTANT: This should only be used for Provider display!
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string RemovePowerShellEscapeForDisplay(string name)
        {
            // Each PowerShell sequence is mapped to its plain display character, for example
            // "a`\b" becomes "a\b". The result can no longer be split safely.
            return string.IsNullOrEmpty(name) ? name : EscapeChars.Aggregate(name, (current, escapeChar) => current.Replace(escapeChar.PowerShellChar, escapeChar.DisplayChar));
        }

        /// <summary>
        /// Determines if a string is the full provider name for Hosting Unit management
        /// </summary>
        public static bool IsHostingUnitProvider(string fullProviderName)
        {
            // Comparison ignores case. Null or empty input gives false.
            return !string.IsNullOrEmpty(fullProviderName) && fullProviderName.Equals(ProviderFullName, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// This function removes the drive root (like <see cref="DefaultDriveRoot"/>) from the beginning of the path
        /// </summary>
        /// <param name="path"></param>
        /// <param name="driveRoot"></param>
        /// <returns></returns>
        public static string RemoveDriveRootFromPath(this string path, string driveRoot)
        {
            // Null is treated as empty. The root match ignores case, and a path without the root
            // is returned unchanged.
            string pathWithoutDriveRoot = path ?? string.Empty;
            // remove leading drive root
            if (pathWithoutDriveRoot.StartsWith(driveRoot, System.StringComparison.OrdinalIgnoreCase))
            {
                pathWithoutDriveRoot = pathWithoutDriveRoot.Substring(driveRoot.Length);
            }
            return pathWithoutDriveRoot;
        }

        /// <summary>
        /// This function splits the path provided to Segments that are separated by <see cref="PathSeparator">backslash</see> character.
        /// The function removes the driveRoot (like <see cref="DefaultDriveRoot"/>) from the begining of the path.
        /// </summary>
        /// <param name="path">Path that is decoded</param>
        /// <param name="driveRoot">The driveRoot(like <see cref="DefaultDriveRoot"/>) that is stripped from begining of the path.</param>
        /// <returns>Returns array of path segments or null if path is null.</returns>
        /// <remarks>
        /// This function splits the path to segments using the <see cref="PathSeparator">path separator</see> character which is backslash.
        /// While removing the drive root it also removes first backslash separator.
        /// while splitting it uses only unescaped backslashes as separators, eg.
        /// "XDHyp:\Connections\FIRST CONNECTION\a`\b" -> "Connections", "FIRST CONNECTION", "a\b".
        /// </remarks>
        public static string[] StripDriveAndSplitPath(string path, string driveRoot)
        {
            if (path == null)
            {
                return null;
            }

            // Unescaped forward slashes become backslashes first. This lets "XDHyp:/Connections"
            // match the drive root and split the same way as the backslash form. An escaped "`/"
            // is kept.
            path = EscapeAwareReplace(path, '/', '\\');

            // Empty segments are dropped, so leading, trailing and doubled separators produce no
            // empty entries.
            return EscapeAwareSplit(RemoveDriveRootFromPath(path, driveRoot), '\\');
        }

        /// <summary>
        /// This function takes the string representation of powershell path and extracts the
        /// hypervisor path from it.
        /// The function removes the drive root(like <see cref="DefaultDriveRoot"/>) and then removes
        /// segments till it reaches items in second level(excluding those in 1st
        /// (hosting units) and 2nd (hosting unit names) levels.
        /// </summary>
        /// <param name="path">Path that is decoded</param>
        /// <param name="driveInfoRoot">The driveRoot(like <see cref="DefaultDriveRoot"/>) that is stripped from begining of the path.</param>
        /// <returns>
        /// Returns extracted path or the slash if there are no path segments after second level of the powershell path.
        /// </returns>
        public static string ExtractHypervisorPath(this string path, string driveInfoRoot)
        {
            string[] segments = StripDriveAndSplitPath(path, driveInfoRoot);
            // Fewer than three segments means the path is at or above a hosting unit, which maps
            // to the hypervisor root "/".
            if (segments == null || segments.Length <= 2)
            {
                return HypervisorPathSeparator;
            }
            StringBuilder hypervisorPathBuilder = new StringBuilder();
            // The first two segments are skipped. Example: "XDHyp:\HostingUnits\HU1\net\a" gives
            // "/net/a". Segments keep any backtick escapes.
            for (int i = 2; i < segments.Length; i++)
            {
                hypervisorPathBuilder.Append(HypervisorPathSeparator);
                hypervisorPathBuilder.Append(segments[i]);
            }

            return hypervisorPathBuilder.ToString();
        }

        /// <summary>
        /// Splits a string on an unescaped character. Unescaped instances of the character are discarded.
        /// </summary>
        /// <param name="source">The string to split.</param>
        /// <param name="splitOn">The character to split on.</param>
        /// <returns>String segments which did not contain the split character</returns>
        public static string[] EscapeAwareSplit(string source, char splitOn)
        {
            IList<string> result = new List<string>();
            StringBuilder currentString = new StringBuilder();
            // Only the directly preceding character is checked. For example "``\" still counts as
            // an escaped backslash and does not split.
            char lastChar = '\0';

            foreach (char c in source.ToCharArray())
            {
                // An escaped separator is kept in the segment along with its backtick. For example
                // "a`\b" stays one segment, "a`\b".
                if (lastChar == PowershellEscapeCharacter || c != splitOn)
                {
                    lastChar = c;
                    currentString.Append(c);
                }
                else if (currentString.Length > 0)
                {
                    result.Add(currentString.ToString());
                    currentString = new StringBuilder();
                    // This is reset so that a backtick which ended the previous segment cannot
                    // escape the next character.
                    lastChar = '\0';
                }
            }
            if (currentString.Length > 0)
            {
                result.Add(currentString.ToString());
            }
            // An empty or all-separator source gives an empty array. A null source throws.
            return result.ToArray();
        }

        /// <summary>
        /// Escape-aware version of string.Replace that only replaces instances that are not escaped using the PowerShell escape character
        /// </summary>
        /// <param name="source">Source string to do the replace operation on</param>
        /// <param name="replace">Char to replace</param>
        /// <param name="with">Char to replace with</param>
        /// <returns>A string with the unescaped instances of <paramref name="replace"/> replaced by <paramref name="with"/></returns>
        public static string EscapeAwareReplace(this string source, char replace, char with)
        {
            StringBuilder resultString = new StringBuilder();
            char lastChar = '\0';

            foreach (char c in source.ToCharArray())
            {
                // if a character is escaped, or is not the one we want to replace
                if (lastChar == PowershellEscapeCharacter || c != replace)
                {
                    lastChar = c;
                    resultString.Append(c);
                }
                // not escaped, and it's the one we want to replace
                else
                {
                    // The replacement character becomes the previous character. If it is a
                    // backtick, it will escape the character that follows.
                    lastChar = with;
                    resultString.Append(with);
                }
            }

            return resultString.ToString();
        }

        /// <summary>
        /// Provider version of Path.GetFileName. Should be used for all Hypervisor provider paths.
        /// </summary>
        /// <param name="path">The full path</param>
        /// <returns>The last segment of the provider path</returns>
        public static string ProviderPathGetFileName(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }

            // The scan runs from the end and skips separators preceded by a backtick. Example:
            // "a\b`\c" gives "b`\c".
            for (int i = path.Length - 1; i >= 0; i--)
            {
                if (path[i] == PathSeparator[0])
                {
                    if (i == 0 || path[i - 1] != PowershellEscapeCharacter)
                    {
                        return path.Substring(i + 1, path.Length - i - 1);
                    }
                }
            }

            // A path with no unescaped separator is its own last segment.
            return path;
        }

        /// <summary>
        /// Provider version of Path.Combine. Should be used for all Hypervisor provider paths.
        /// </summary>
        /// <param name="path1">Path containing the location where path2 shall be combined</param>
        /// <param name="path2">Path to combine with path1</param>
        /// <returns></returns>
        public static string ProviderPathCombine(string path1, string path2)
        {
            if (!string.IsNullOrEmpty(path1) && path1.EndsWith(PathSeparator, System.StringComparison.OrdinalIgnoreCase))
            {
                // A trailing escaped separator, as in "x`\", belongs to the name and is kept. A
                // lone "\" is trimmed.
                if (path1.Length == 1 || path1[path1.Length - 2] != PowershellEscapeCharacter)
                {
                    // TrimEnd removes every trailing separator, so "a\\" + "b" gives "a\b".
                    path1 = path1.TrimEnd(PathSeparator[0]);
                }
            }

            // Example: "XDHyp:\" + "Connections" gives "XDHyp:\Connections". A null path2 leaves a
            // trailing separator.
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", path1, PathSeparator, path2 ?? string.Empty);
        }
    }
}
