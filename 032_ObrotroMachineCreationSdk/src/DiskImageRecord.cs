/*
 * Converts DiskRecord values into DiskImageRecord objects with a UTC LastProcessed time.
 * ConvertTask rewrites a disused-image clean-up task so its ImagesToDelete property holds these
 * records. ToLocalTime later shifts the time to local time in place.
 */
using System;
using System.Linq;

using System.Globalization;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk
{
    public class DiskImageRecord : ITimeConvertible
    {
        public Guid HostingUnit { get; set; }
        public DiskImage Image { get; set; }
        public DateTime LastProcessed { get; set; }

        public static DiskImageRecord Convert(DiskRecord record)
        {
            // A null record still yields a record, holding defaults: an empty Guid, a null Image
            // and DateTime.MinValue.
            DiskImageRecord diskImageRecord = new DiskImageRecord();
            if (record != null)
            {
                diskImageRecord.HostingUnit = record.HostingUnit;
                diskImageRecord.Image = record.Image;
                diskImageRecord.LastProcessed = record.LastProcessed.ToUniversalTime();
            }
            return diskImageRecord;
        }

        public static void ConvertTask(Obrotro.Fma.Sdk.CommonCmdlets.Task task)
        {
            // All three checks must hold, and the task type is compared case-insensitively.
            if (task.ExtendedProperties.ContainsKey("Type") &&
                task.ExtendedProperties.ContainsKey("ImagesToDelete") &&
                task.ExtendedProperties["Type"].ToString().Equals("DisusedImageCleanUp", StringComparison.OrdinalIgnoreCase))
            {
                // A value that is not a DiskRecord array, null included, is replaced by an empty
                // DiskImageRecord array.
                task.ExtendedProperties["ImagesToDelete"] = ((task.ExtendedProperties["ImagesToDelete"] as DiskRecord[]) ?? Enumerable.Empty<DiskRecord>()).Select(Convert).ToArray();
            }
        }

        /// <summary>
        /// String representation of a Disk Image Description object
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format(
                CultureInfo.CurrentCulture,
                "HostingUnitUid '{0}', Image '{1}', Last Processed '{2}'", HostingUnit, Image, LastProcessed);
        }

        /// <summary>
        /// Convert Date to local time
        /// </summary>
        /// <returns></returns>
        public bool ToLocalTime()
        {
            // DateTime.ToLocalTime leaves a Local value unchanged and treats Utc or Unspecified
            // values as UTC; the method always returns true.
            LastProcessed = LastProcessed.ToLocalTime();
            return true;
        }
    }
}
