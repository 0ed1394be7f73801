/*
 * Pairs an upgrade type and a release version, both kept private, and renders them as the u and r
 * elements of a bm fragment.
 */
using System.Globalization;

namespace Obrotro.VdaUpdateService.DataModel
{
    public class ReleaseVersionEntity
    {
        private string UpgradeType { get; set; }
        private string ReleaseVersion { get; set; }

        public ReleaseVersionEntity(string upgradeType, string releaseVersion)
        {
            UpgradeType = upgradeType;
            ReleaseVersion = releaseVersion;
        }

        /// <summary>
        /// Both values stay null and render as empty elements:
        /// "&lt;bm&gt;&lt;u&gt;&lt;/u&gt;&lt;r&gt;&lt;/r&gt;&lt;/bm&gt;".
        /// </summary>
        public ReleaseVersionEntity()
        {
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "<bm><u>" + UpgradeType + "</u><r>" + ReleaseVersion + "</r></bm>");
        }
    }
}
