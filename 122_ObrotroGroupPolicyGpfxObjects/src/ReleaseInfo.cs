/*
 * Holds one release's version strings in an immutable record and keeps a static table of known
 * releases, ordered from latest to oldest. The constructor stores its five arguments as given, and
 * each property only has a getter, so a record never changes after it is built. CurrentRelease
 * reads index 0 of CvadReleases on every call, so adding a new release means inserting it at the
 * front of the array; anywhere else, CurrentRelease keeps returning the old entry. The table's
 * position, not the version text, defines the order, because the versions are strings and compare
 * by character: "7.9" sorts after "7.11" even though 7.11 is the later entry in the table.
 */
using System.Linq;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    /// @brief Provides definitions for the release informations
    public class ReleaseInfo
    {
        /// <summary>
        /// Instantiates a new release information object
        /// </summary>
        /// <param name="internalVersion">Internal version number, i.e. 7.42</param>
        /// <param name="externalVersion">External version number, i.e. 2405</param>
        /// <param name="codeName">Name of release</param>
        /// <param name="burnInDate">Release date</param>
        /// <param name="buildVersion">Build version</param>
        public ReleaseInfo(string internalVersion, string externalVersion, string codeName, string burnInDate, string buildVersion)
        {
            // Stored exactly as passed, with no parsing or format check, so a value such as "7.42"
            // stays a string and is never turned into a number or a Version.
            InternalVersion = internalVersion;
            // Nothing is derived from the internal version here; the external one is whatever the
            // caller passes. In the table the two are equal for older entries such as "7.18" and
            // differ for newer ones, for example internal "7.42" with external "2405".
            ExternalVersion = externalVersion;
            // Kept as given; nothing checks that code names are unique or that they follow any
            // pattern.
            CodeName = codeName;
            // The date stays a string in the table's year.monthday form and is not parsed into a
            // DateTime, so any ordering or comparison of these values has to be done by the
            // caller.
            BurnInDate = burnInDate;
            // Stored as is, like the other four values; none of the properties has a setter, so
            // this constructor is the only place the values are assigned.
            BuildVersion = buildVersion;
        }

        /// <summary>
        /// Internal version number, i.e. 7.42
        /// </summary>
        public string InternalVersion { get; }

        /// <summary>
        /// External version number, i.e. 2405
        /// </summary>
        public string ExternalVersion { get; }

        /// <summary>
        /// Name of release
        /// </summary>
        public string CodeName { get; }

        /// <summary>
        /// Release date
        /// </summary>
        public string BurnInDate { get; }

        /// <summary>
        /// Build version
        /// </summary>
        public string BuildVersion { get; }

        /// <summary>
        /// Current release
        /// </summary>
        public static ReleaseInfo CurrentRelease => CvadReleases[0];

        /// <summary>
        /// Releases from latest to oldest
        /// </summary>
        public static readonly ReleaseInfo[] CvadReleases = new ReleaseInfo[]
        {
            new ReleaseInfo(
                internalVersion: "7.42",
                externalVersion: "2405",
                codeName: "CvadOnPrem2405",
                burnInDate: "2024.0415",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.41",
                externalVersion: "2402",
                codeName: "CvadOnPrem2402EAR1",
                burnInDate: "2024.0115",
                buildVersion: "7.41.10"
            ),
            new ReleaseInfo(
                internalVersion: "7.40",
                externalVersion: "2311",
                codeName: "CvadOnPrem2311",
                burnInDate: "2023.1015",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.39",
                externalVersion: "2308",
                codeName: "Farbauti",
                burnInDate: "2023.0715",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.38",
                externalVersion: "2305",
                codeName: "Enceladus",
                burnInDate: "2023.0415",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.37",
                externalVersion: "2303",
                codeName: "Daphnis",
                burnInDate: "2023.0215",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.36",
                externalVersion: "2212",
                codeName: "Cordelia",
                burnInDate: "2022.1115",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.35",
                externalVersion: "2209",
                codeName: "Bestia",
                burnInDate: "2022.0815",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.34",
                externalVersion: "2206",
                codeName: "Amalthea",
                burnInDate: "2022.0515",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.33",
                externalVersion: "2203",
                codeName: "Zodiac",
                burnInDate: "2022.0215",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.32",
                externalVersion: "2112",
                codeName: "Ymir",
                burnInDate: "2021.1115",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.31",
                externalVersion: "2109",
                codeName: "Xenia",
                burnInDate: "2021.0815",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.30",
                externalVersion: "2106",
                codeName: "Weywot",
                burnInDate: "2021.0515",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.29",
                externalVersion: "2103",
                codeName: "Vega",
                burnInDate: "2021.0215",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.28",
                externalVersion: "2012",
                codeName: "Umbriel",
                burnInDate: "2020.1115",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.27",
                externalVersion: "2009",
                codeName: "Titan",
                burnInDate: "2020.0815",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.26",
                externalVersion: "2006",
                codeName: "Styx",
                burnInDate: "2020.0515",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.25",
                externalVersion: "2003",
                codeName: "Rosalind",
                burnInDate: "2020.0215",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.24",
                externalVersion: "1912",
                codeName: "Quasar",
                burnInDate: "2019.1115",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.23",
                externalVersion: "1909",
                codeName: "Phobos",
                burnInDate: "2019.0815",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.22",
                externalVersion: "1906",
                codeName: "Oberon",
                burnInDate: "2019.0515",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.21",
                externalVersion: "1903",
                codeName: "Nix",
                burnInDate: "2019.0221",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.20",
                externalVersion: "1811",
                codeName: "Miranda",
                burnInDate: "2018.1114",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.19",
                externalVersion: "1808",
                codeName: "Larissa",
                burnInDate: "2018.0815",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.18",
                externalVersion: "7.18",
                codeName: "Kale",
                burnInDate: "2018.0518",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.17",
                externalVersion: "7.17",
                codeName: "Janus",
                burnInDate: "2018.0209",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.16",
                externalVersion: "7.16",
                codeName: "Io",
                burnInDate: "2017.1115",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.15",
                externalVersion: "7.15",
                codeName: "Hyperion",
                burnInDate: "2017.0801",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.14",
                externalVersion: "7.14",
                codeName: "Ganymede",
                burnInDate: "2017.0517",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.13",
                externalVersion: "7.13",
                codeName: "Firebird",
                burnInDate: "2017.0215",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.12",
                externalVersion: "7.12",
                codeName: "Elektra",
                burnInDate: "2016.1117",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.11",
                externalVersion: "7.11",
                codeName: "Daredevil",
                burnInDate: "2016.0908",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.9",
                externalVersion: "7.9",
                codeName: "Coldfire",
                burnInDate: "2016.0518",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.8",
                externalVersion: "7.8",
                codeName: "Blade",
                burnInDate: "2016.0217",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.7",
                externalVersion: "7.7",
                codeName: "Aquaman",
                burnInDate: "2015.1118",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.6",
                externalVersion: "7.6",
                codeName: "Arthur",
                burnInDate: "2014.0815",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.5",
                externalVersion: "7.5",
                codeName: "Merlin",
                burnInDate: "2014.0319",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.1",
                externalVersion: "7.1",
                codeName: "Bruin",
                burnInDate: "2013.0522",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "7.0",
                externalVersion: "7.0",
                codeName: "Excalibur",
                burnInDate: "2013.0522",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "5.6",
                externalVersion: "5.6",
                codeName: "Ibiza",
                burnInDate: "",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "5.2",
                externalVersion: "5.5",
                codeName: "Alsace",
                burnInDate: "",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "5.1",
                externalVersion: "5.1",
                codeName: "Cork",
                burnInDate: "",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "5.0",
                externalVersion: "5.0",
                codeName: "Rhone",
                burnInDate: "",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "4.0",
                externalVersion: "4.0",
                codeName: "Bordeaux",
                burnInDate: "",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "3.1",
                externalVersion: "3.1",
                codeName: "Rioja",
                burnInDate: "",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "3.0",
                externalVersion: "3.0",
                codeName: "Sonoma",
                burnInDate: "",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "2.1",
                externalVersion: "2.1",
                codeName: "Galicia",
                burnInDate: "",
                buildVersion: ""
            ),
            new ReleaseInfo(
                internalVersion: "2.0",
                externalVersion: "2.0",
                codeName: "Barossa",
                burnInDate: "",
                buildVersion: ""
            ),
        };
    }
}
