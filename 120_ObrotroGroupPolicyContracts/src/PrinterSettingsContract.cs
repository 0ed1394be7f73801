/*
 * Lists printer settings, each value preceded by an Override flag; flag and value are separate
 * members, and nothing here ties one to the other.
 */
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class PrinterSettingsContract
    {
        [DataMember]
        public bool OverridePaperSize {get; set; }
        [DataMember]
        public PrinterPaperSize PaperSize {get; set; }
        [DataMember]
        public int Width {get; set; }
        [DataMember]
        public int Height {get; set; }
        [DataMember]
        public bool OverrideCopyCount {get; set; }
        [DataMember]
        public bool Collated {get; set; }
        [DataMember]
        public int CopyCount {get; set; }
        [DataMember]
        public bool OverrideScale {get; set; }
        /// <summary>
        /// Scale, XResolution and YResolution are shorts, so they hold only -32768 to 32767.
        /// </summary>
        [DataMember]
        public short Scale {get; set; }
        [DataMember]
        public bool OverrideColor {get; set; }
        [DataMember]
        public PrinterColorSetting Color {get; set; }
        [DataMember]
        public bool OverridePrintQuality {get; set; }
        /// <summary>
        /// An unset PrintQuality is 0 (Custom) and an unset Orientation is 0 (Portrait); Color,
        /// Duplex and TrueTypeOption start at 1, so their unset 0 names no member.
        /// </summary>
        [DataMember]
        public PrintQualitySetting PrintQuality {get; set; }
        [DataMember]
        public short XResolution {get; set; }
        [DataMember]
        public short YResolution {get; set; }
        [DataMember]
        public bool OverrideOrientation {get; set; }
        [DataMember]
        public PrintOrientationSetting Orientation {get; set; }
        [DataMember]
        public bool OverrideDuplex {get; set; }
        [DataMember]
        public PrintDuplexSetting Duplex {get; set; }
        [DataMember]
        public bool OverrideFormName {get; set; }
        /// <summary>
        /// FormName is the only string value among these settings, so it is the only one that can
        /// be null.
        /// </summary>
        [DataMember]
        public string FormName {get; set; }
        [DataMember]
        public bool OverrideTrueTypeOption {get; set; }
        [DataMember]
        public PrintTrueTypeOption TrueTypeOption {get; set; }
    }
}
