/*
 * Wraps one GUID parsed from text and renders it as a g element inside an en element.
 */
using System;
using System.Globalization;

namespace Obrotro.VdaUpdateService.DataModel
{
    public class Entity
    {
        public Guid Uuid { get; set; }

        public Entity(string uuid)
        {
            // The Guid string constructor throws on null or malformed text.
            Uuid = new Guid(uuid);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "<en><g>{0}</g></en>", Uuid.ToString());
        }
    }
}
