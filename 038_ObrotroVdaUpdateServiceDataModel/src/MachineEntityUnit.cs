/*
 * Holds one private string and renders it inside the i element of a bm fragment.
 */
using System.Globalization;

namespace Obrotro.VdaUpdateService.DataModel
{
    public class MachineEntityUnit
    {
        private string ParamValue { get; set; }

        public MachineEntityUnit(string paramValue)
        {
            ParamValue = paramValue;
        }

        /// <summary>
        /// ParamValue stays null, which concatenates as nothing and gives
        /// "&lt;bm&gt;&lt;i&gt;&lt;/i&gt;&lt;/bm&gt;".
        /// </summary>
        public MachineEntityUnit()
        {
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "<bm><i>" + ParamValue + "</i></bm>");
        }
    }
}
