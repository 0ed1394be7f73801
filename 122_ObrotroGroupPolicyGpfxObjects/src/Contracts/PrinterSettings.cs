/*
 * Public copy of Printing.PrinterSettings that PrinterProperties builds from a PrinterInfo. Its
 * internal constructor takes every value over, field by field, from the printing-side object. The
 * parameterless constructor leaves all values at their defaults, for deserializers or for callers
 * that fill the properties themselves. The properties come in groups, each opened by an Override
 * flag and followed by the values listed with it in the copy.
 */
using Obrotro.GroupPolicy.GpfxObjects.Printing;

namespace Obrotro.GroupPolicy.GpfxObjects.Contracts
{
    public class PrinterSettings
    {
        /// <summary>
        /// Leaves every flag false, every numeric value zero, FormName null and the other
        /// properties at their type defaults.
        /// </summary>
        public PrinterSettings()
        {

        }

        /// <summary>
        /// Copies each field from Printing.PrinterSettings.
        /// </summary>
        internal PrinterSettings(Printing.PrinterSettings settings)
        {
            // Each assignment reads one property of the source. A property added to either class
            // must be added here as well, or the copy silently keeps the default for it.
            OverridePaperSize = settings.OverridePaperSize;
            PaperSize = settings.PaperSize;
            Width = settings.Width;
            Height = settings.Height;
            OverrideCopyCount = settings.OverrideCopyCount;
            Collated = settings.Collated;
            CopyCount = settings.CopyCount;
            OverrideScale = settings.OverrideScale;
            Scale = settings.Scale;
            OverrideColor = settings.OverrideColor;
            Color = settings.Color;
            OverridePrintQuality = settings.OverridePrintQuality;
            PrintQuality = settings.PrintQuality;
            XResolution = settings.XResolution;
            YResolution = settings.YResolution;
            OverrideOrientation = settings.OverrideOrientation;
            Orientation = settings.Orientation;
            OverrideDuplex = settings.OverrideDuplex;
            Duplex = settings.Duplex;
            OverrideFormName = settings.OverrideFormName;
            FormName = settings.FormName;
            OverrideTrueTypeOption = settings.OverrideTrueTypeOption;
            TrueTypeOption = settings.TrueTypeOption;
        }

        public bool OverridePaperSize { get; set; }
        public PaperSize PaperSize { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool OverrideCopyCount { get; set; }
        public bool Collated { get; set; }
        public int CopyCount { get; set; }
        public bool OverrideScale { get; set; }
        /// <summary>
        /// Scale and the two resolutions below are short, so the source values they are copied from
        /// must convert implicitly to short.
        /// </summary>
        public short Scale { get; set; }
        public bool OverrideColor { get; set; }
        public PrintColor Color { get; set; }
        public bool OverridePrintQuality { get; set; }
        public PrintQuality PrintQuality { get; set; }
        public short XResolution { get; set; }
        public short YResolution { get; set; }
        public bool OverrideOrientation { get; set; }
        public PrintOrientation Orientation { get; set; }
        /// <summary>
        /// Set through the default constructor, deserialization and the copying constructor.
        /// </summary>
        public bool OverrideDuplex { get; set; }
        public PrintDuplex Duplex { get; set; }
        public bool OverrideFormName { get; set; }
        public string FormName { get; set; }
        public bool OverrideTrueTypeOption { get; set; }
        public PrintTrueTypeOption TrueTypeOption { get; set; }
    }
}
