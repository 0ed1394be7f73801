/*
 * Keeps a set of printer options, each paired with an override flag, and converts them to and from
 * a comma-separated key=value string. Every value setter raises the flag for its group, so
 * ToString emits only groups that were assigned. The internal constructor builds an instance
 * through those same setters from the contracts type. ParseParameter handles one key/value pair at
 * a time and mirrors the encoding ToString writes, so the output can be read back pair by pair in
 * its written order. Paper size and form name are rival overrides that clear each other, and the
 * static AllPaperSizes map links predefined sizes to names in both directions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Obrotro.Diagnostics.Tracing;
using Obrotro.GroupPolicy.GpfxObjects.Contracts;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{
    /// <summary>
    /// Reading a property never changes state; each value setter writes its field and then raises
    /// its override flag, so assigning a value equal to the default still marks it as overridden.
    /// </summary>
    public class PrinterSettings
    {

        /// <summary>
        /// Lazily built int-keyed copy of AllPaperSizes, filled on the first PaperSizeNames call
        /// and then reused.
        /// </summary>
        private static Dictionary<int, string> _paperSizeNames;
        private bool _overridePaperSize;
        /// <summary>
        /// Letter is the starting size; it is only written out once OverridePaperSize is raised.
        /// </summary>
        private PaperSize _paperSize = PaperSize.Letter;
        /// <summary>
        /// Width and height are kept at ten times the value the properties take and return; the
        /// defaults 2100 and 2970 read back as 210 and 297.
        /// </summary>
        private int _width = 2100;
        private int _height = 2970;
        private bool _collated = true;
        private int _copyCount = 1;
        private short _scale = 100;
        private PrintColor _color = PrintColor.Color;
        private PrintQuality _printQuality = PrintQuality.Medium;
        /// <summary>
        /// Resolutions start at 0 and are written by ToString only when PrintQuality is Custom.
        /// </summary>
        private short _xResolution;
        private short _yResolution;
        private PrintOrientation _orientation;
        private PrintDuplex _duplex = PrintDuplex.Simplex;
        /// <summary>
        /// Starts empty; an empty or null form name never raises OverrideFormName.
        /// </summary>
        private string _formName = string.Empty;
        private bool _overrideFormName;
        private PrintTrueTypeOption _trueTypeOption = PrintTrueTypeOption.Bitmap;

        /// <summary>
        /// Constructor.
        /// </summary>
        public PrinterSettings() {}

        /// <summary>
        /// Constructor.
        /// </summary>
        internal PrinterSettings(Contracts.PrinterSettings settings)
        {
            // Values are copied only for groups whose contract flag is set; the local flags come
            // from the setters, not from the contract, so a group with its flag off keeps the
            // field defaults.
            if (settings.OverridePaperSize)
            {
                PaperSize = settings.PaperSize;
                Width = settings.Width;
                Height = settings.Height;
            }
            if (settings.OverrideCopyCount)
            {
                Collated = settings.Collated;
                CopyCount = settings.CopyCount;
            }
            if (settings.OverrideScale)
            {
                Scale = settings.Scale;
            }
            if (settings.OverrideColor)
            {
                Color = settings.Color;
            }
            if (settings.OverridePrintQuality)
            {
                // PrintQuality is set before the resolutions, and all three raise
                // OverridePrintQuality.
                PrintQuality = settings.PrintQuality;
                XResolution = settings.XResolution;
                YResolution = settings.YResolution;
            }
            if (settings.OverrideOrientation)
            {
                Orientation = settings.Orientation;
            }
            if (settings.OverrideDuplex)
            {
                Duplex = settings.Duplex;
            }
            // Runs after the paper-size block, so when both contract flags are on and FormName is
            // non-empty, the form-name override wins and OverridePaperSize ends false; an empty
            // FormName leaves the paper-size override in place.
            if (settings.OverrideFormName)
            {
                FormName = settings.FormName;
            }
            if (settings.OverrideTrueTypeOption)
            {
                TrueTypeOption = settings.TrueTypeOption;
            }
        }

        /// <summary>
        /// Map with the IDs and names of the available paper sizes.
        /// </summary>
        public static Dictionary<int, string> PaperSizeNames()
        {
            // The ?? assignment builds the map once from AllPaperSizes with each enum key cast to
            // int; later calls return that same instance, so changes a caller makes to it are seen
            // by every later caller.
            return _paperSizeNames ?? (_paperSizeNames = AllPaperSizes.ToDictionary((v) => (int)v.Key, (v) => v.Value));
        }

        /// <summary> Overrides the paper size setting. When FormName is set, OverridePaperSize is set to "false". </summary>
        public bool OverridePaperSize
        {
            get { return _overridePaperSize; }
            set
            {
                // Turning this on clears the form name and its flag, which keeps the two rival
                // overrides from both being on; turning it off touches nothing else.
                _overridePaperSize = value;
                if (value)
                {
                    // Setting OverrideFormName to false does not call back into this setter, so
                    // the two setters cannot loop.
                    OverrideFormName = false;
                    FormName = string.Empty;
                }
            }
        }

        /// <summary> Predefined paper size. To use custom paper size, set this property to PaperSize.Custom and then specify width/height. </summary>
        public PaperSize PaperSize
        {
            get { return _paperSize; }
            set
            {
                _paperSize = value;
                // Any assignment, including PaperSize.Custom, raises OverridePaperSize and
                // therefore drops a form name that was set.
                OverridePaperSize = true;
            }
        }

        /// <summary> If PaperSize is PaperSize.Custom, specifies the paper width. </summary>
        public int Width
        {
            // The setter stores ten times the given value, so 215 is kept as 2150 and read back as
            // 215.
            get { return _width / 10; }
            set
            {
                // Negative values throw before anything changes, so a failed set leaves both the
                // field and the override flag as they were.
                if (value < 0)
                {
                    throw new InvalidOperationException(Resources.Printing.ErrorInvalidNumber);
                }
                // Setting Width or Height alone raises OverridePaperSize but leaves PaperSize as
                // it is; ToString writes width and height only when PaperSize is Custom.
                _width = value * 10;
                OverridePaperSize = true;
            }
        }

        /// <summary> If PaperSize is PaperSize.Custom, specifies the paper height. </summary>
        public int Height
        {
            get { return _height / 10; }
            set
            {
                if (value < 0)
                {
                    throw new InvalidOperationException(Resources.Printing.ErrorInvalidNumber);
                }
                _height = value * 10;
                OverridePaperSize = true;
            }
        }

        /// <summary> Overrides the copy count setting. </summary>
        public bool OverrideCopyCount { get; set; }

        /// <summary> Specifies whether the pages are collated when printing multiple copies. </summary>
        public bool Collated
        {
            get { return _collated; }
            set
            {
                _collated = value;
                // Collated shares the copy-count override, so ToString always writes copies and
                // collate together.
                OverrideCopyCount = true;
            }
        }

        /// <summary> Number of copies. </summary>
        public int CopyCount
        {
            get { return _copyCount; }
            set
            {
                // Zero is accepted; only negative counts throw.
                if (value < 0)
                {
                    throw new InvalidOperationException(Resources.Printing.ErrorInvalidNumber);
                }
                _copyCount = value;
                OverrideCopyCount = true;
            }
        }

        /// <summary> Overrides the scale setting. </summary>
        public bool OverrideScale { get; set; }

        /// <summary> Specifies the scale factor in percentage. </summary>
        public short Scale
        {
            get { return _scale; }
            set
            {
                // Only the sign is checked, so 0 or values far above 100 are stored as given.
                if (value < 0)
                {
                    throw new InvalidOperationException(Resources.Printing.ErrorInvalidNumber);
                }
                _scale = value;
                OverrideScale = true;
            }
        }

        /// <summary> Overrides the color setting. </summary>
        public bool OverrideColor { get; set; }

        /// <summary> Specifies whether the printer is printing in monochrome or color. </summary>
        public PrintColor Color
        {
            get { return _color; }
            set
            {
                _color = value;
                OverrideColor = true;
            }
        }

        /// <summary> Overrides the print quality setting. When OverridePrintQuality is set to true, PrintQuality default is PrintQuality.Medium. </summary>
        public bool OverridePrintQuality { get; set; }

        /// <summary> Specifies the printer-defined print quality. </summary>
        public PrintQuality PrintQuality
        {
            get { return _printQuality; }
            set
            {
                // Setting Custom here does not change XResolution or YResolution, which keep their
                // last values (0 by default).
                _printQuality = value;
                OverridePrintQuality = true;
            }
        }

        /// <summary>
        /// The horizontal resolution in dots per inch, used when PrintQuality is PrintQuality.Custom.
        /// If the override is not set to true, this setting is ignored.
        /// </summary>
        public short XResolution
        {
            get { return _xResolution; }
            set
            {
                if (value < 0)
                {
                    throw new InvalidOperationException(Resources.Printing.ErrorInvalidNumber);
                }
                // Raises OverridePrintQuality without changing PrintQuality; unless PrintQuality
                // is Custom, ToString leaves this value out.
                _xResolution = value;
                OverridePrintQuality = true;
            }
        }

        /// <summary>
        /// The vertical resolution in dots per inch, used when PrintQuality is PrintQuality.Custom.
        /// If the override is not set to true, this setting is ignored.
        /// </summary>
        public short YResolution
        {
            get { return _yResolution; }
            set
            {
                if (value < 0)
                {
                    throw new InvalidOperationException(Resources.Printing.ErrorInvalidNumber);
                }
                _yResolution = value;
                OverridePrintQuality = true;
            }
        }

        /// <summary> Overrides the print orientation setting. </summary>
        public bool OverrideOrientation { get; set; }

        /// <summary> Specifies the printer's orientation. </summary>
        public PrintOrientation Orientation
        {
            get { return _orientation; }
            set
            {
                // ToString writes only landscape or portrait, so any orientation other than
                // Landscape is emitted as portrait.
                _orientation = value;
                OverrideOrientation = true;
            }
        }

        /// <summary> Overrides the duplex setting. </summary>
        public bool OverrideDuplex { get; set; }

        /// <summary> Specifies whether the output is printed on one side or both sides of the paper. </summary>
        public PrintDuplex Duplex
        {
            get { return _duplex; }
            set
            {
                _duplex = value;
                OverrideDuplex = true;
            }
        }

        /// <summary> Overrides the form name setting. When PaperSize is set, OverrideFormName is set to "false". </summary>
        public bool OverrideFormName
        {
            get { return _overrideFormName; }
            set
            {
                // Turning this on clears OverridePaperSize but keeps PaperSize, Width and Height,
                // which ToString uses again if the paper-size override is raised later.
                _overrideFormName = value;
                if (value)
                {
                    OverridePaperSize = false;
                }
            }
        }

        /// <summary> Specifies the name of the paper form to use. Setting this value changes OverrideFormName to "true". </summary>
        public string FormName
        {
            get { return _formName; }
            set
            {
                _formName = value;
                // Only a non-null, non-empty name raises OverrideFormName; assigning empty or null
                // stores it but leaves the flags as they are, which is how the OverridePaperSize
                // setter clears the name without undoing itself.
                if (!string.IsNullOrEmpty(_formName))
                {
                    OverrideFormName = true;
                }
            }
        }

        /// <summary> Overrides the TrueType font printing setting. </summary>
        public bool OverrideTrueTypeOption { get; set; }

        /// <summary> Specifies how TrueType fonts should be printed. </summary>
        public PrintTrueTypeOption TrueTypeOption
        {
            get { return _trueTypeOption; }
            set
            {
                _trueTypeOption = value;
                OverrideTrueTypeOption = true;
            }
        }

        /// <summary> Performs a deep clone of this object. </summary>
        public PrinterSettings Clone()
        {
            // MemberwiseClone copies every instance field, including the auto-property flags;
            // since these are value types and strings, the copy shares no mutable state with this
            // instance.
            return (PrinterSettings)MemberwiseClone();
        }

        /// <summary>
        /// Returns the conventional string representation of the printer settings.
        /// </summary>
        public override string ToString()
        {
            // Each overridden group appends its own pairs with a leading comma, and the first
            // comma is dropped at the end. With only CopyCount 2 and Scale 50 set, the result is
            // copies=2,collate=True,scale=50.
            var result = new StringBuilder();
            if (OverrideCopyCount)
            {
                result.Append($",copies={CopyCount}");
                result.Append($",collate={Collated.ToString(CultureInfo.InvariantCulture)}");
            }
            if (OverrideScale)
            {
                result.Append($",scale={Scale}");
            }
            if (OverrideColor)
            {
                // Color, Duplex and TrueTypeOption are written as their underlying integers, and
                // ParseParameter reads them back by casting the integer.
                result.Append($",color={(int)Color}");
            }
            if (OverridePrintQuality)
            {
                // A predefined quality is written as its integer; Custom writes XResolution under
                // the printQuality key and YResolution under its own key, and ParseParameter reads
                // a non-negative printQuality back as a Custom X resolution.
                if (PrintQuality != PrintQuality.Custom)
                {
                    result.Append($",printQuality={(int)PrintQuality}");
                }
                else
                {
                    result.Append($",printQuality={XResolution}");
                    result.Append($",yResolution={YResolution}");
                }
            }
            if (OverrideOrientation)
            {
                result.Append($",orientation={(Orientation == PrintOrientation.Landscape ? "landscape" : "portrait")}");
            }
            if (OverrideDuplex)
            {
                result.Append($",duplex={(int)Duplex}");
            }
            // Paper size and form name share one block: the paper-size path writes the enum number
            // (plus width and height for Custom), and the form-name path searches the map for an
            // entry whose name matches FormName and writes that entry's number when found.
            if (OverridePaperSize || OverrideFormName)
            {
                var paperSize = PaperSize;
                if (OverridePaperSize)
                {
                    result.Append($",paperSize={(int)PaperSize}");
                    if (PaperSize == PaperSize.Custom)
                    {
                        result.Append($",width={Width}");
                        result.Append($",height={Height}");
                    }
                }
                else
                {
                    // The match ignores case using the current culture, so the result can differ
                    // between cultures; FirstOrDefault returns a pair with a null Value when
                    // nothing matches, which the next check relies on.
                    var pair = AllPaperSizes.FirstOrDefault(p => p.Value.Equals(FormName, StringComparison.CurrentCultureIgnoreCase));
                    if (pair.Value != null)
                    {
                        result.Append($",paperSize={(int)pair.Key}");
                        // The matched key replaces the local paperSize so the formName check below
                        // compares against the matched entry rather than the stored PaperSize.
                        paperSize = pair.Key;
                    }
                }
                // formName is always written in this block: with the map's spelling when FormName
                // matches the entry for paperSize, otherwise as stored. In the paper-size path
                // FormName is empty or null, because raising that override clears it and a
                // non-empty name would have cleared the override, so the pair is written with no
                // value.
                if (AllPaperSizes.TryGetValue(paperSize, out var name) && name.Equals(FormName, StringComparison.CurrentCultureIgnoreCase))
                {
                    result.Append($",formName={name}");
                }
                else
                {
                    result.Append($",formName={FormName}");
                }
            }
            if (OverrideTrueTypeOption)
            {
                result.Append($",trueTypeOption={(int)TrueTypeOption}");
            }
            // An empty builder gives an empty string; otherwise the substring from index 1 drops
            // the leading comma of the first pair.
            var returnValue = result.Length == 0 ? string.Empty : result.ToString(1, result.Length - 1);
            // The finished string goes to Log.Tracer.TraceExit before it is returned, so tracing
            // sees exactly what callers get.
            Log.Tracer.TraceExit(new TC(878, "ToString", "C:\\tc\\work\\630a105b56634a2c\\GroupPolicy\\GpfxObjects\\Source\\Supplements\\Properties.cs"), returnValue);
            return returnValue;
        }

        /// <summary> Parses and sets the corresponding settings from a "key=value" string. </summary>
        internal void ParseParameter(string key, string strVal)
        {
            int intValue;
            // The TryParse result is not checked: a value that is not an integer leaves intValue
            // at 0, so for numeric keys the setting becomes 0 and its override is still raised,
            // e.g. copies=abc sets CopyCount to 0.
            int.TryParse(strVal, out intValue);
            // Keys are matched case-insensitively, so the camelCase keys ToString writes land on
            // these lowercase labels; unknown keys fall through without any change.
            switch (key.ToLower(CultureInfo.InvariantCulture))
            {
                case "papersize":
                    PaperSize = (PaperSize)intValue;
                    break;
                case "width":
                    // A negative width or height throws InvalidOperationException from the setter,
                    // and the exception reaches the caller.
                    Width = intValue;
                    break;
                case "height":
                    Height = intValue;
                    break;
                case "copies":
                    CopyCount = intValue;
                    break;
                case "collate":
                    // bool.TryParse accepts true and false in any letter case and gives false for
                    // anything else, which covers the True/False text ToString writes.
                    bool.TryParse(strVal, out var collated);
                    Collated = collated;
                    break;
                case "scale":
                    // In an unchecked context the cast to short keeps only the low 16 bits, e.g.
                    // 65636 becomes 100; a result below zero then throws in the setter.
                    Scale = (short)intValue;
                    break;
                case "color":
                    Color = (PrintColor)intValue;
                    break;
                case "printquality":
                    // Non-negative numbers are resolutions: 300 sets PrintQuality to Custom and
                    // XResolution to 300; a negative number is cast to a predefined quality.
                    if (intValue >= 0)
                    {
                        PrintQuality = PrintQuality.Custom;
                        XResolution = (short)intValue;
                    }
                    else
                    {
                        PrintQuality = (PrintQuality)intValue;
                    }
                    break;
                case "yresolution":
                    YResolution = (short)intValue;
                    break;
                case "orientation":
                    // Only the exact lowercase text portrait gives Portrait; anything else,
                    // including a capitalised Portrait or an empty value, gives Landscape.
                    Orientation = strVal == "portrait" ? PrintOrientation.Portrait : PrintOrientation.Landscape;
                    break;
                case "duplex":
                    Duplex = (PrintDuplex)intValue;
                    break;
                case "formname":
                    // A name equal to the name of the already overridden PaperSize is skipped, so
                    // reading back paperSize followed by formName keeps the paper-size override;
                    // any other name is assigned and, when non-empty, switches to the form-name
                    // override. If formname arrives before papersize, the later papersize clears
                    // it.
                    if (!OverridePaperSize || 
                        !(AllPaperSizes.TryGetValue(PaperSize, out var name) && name.Equals(strVal, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        FormName = strVal;
                    }
                    break;
                case "truetypeoption":
                    TrueTypeOption = (PrintTrueTypeOption)intValue;
                    break;
            }
        }

        /// <summary>
        /// All the predefined paper sizes available and their corresponding description.
        /// </summary>
        internal static readonly Dictionary<PaperSize, string> AllPaperSizes = new Dictionary<PaperSize, string>
        {
            { PaperSize.Letter, PrinterPaper.DMPAPER_LETTER },
            { PaperSize.LetterSmall, PrinterPaper.DMPAPER_LETTERSMALL },
            { PaperSize.Tabloid, PrinterPaper.DMPAPER_TABLOID },
            { PaperSize.Ledger, PrinterPaper.DMPAPER_LEDGER },
            { PaperSize.Legal, PrinterPaper.DMPAPER_LEGAL },
            { PaperSize.Statement, PrinterPaper.DMPAPER_STATEMENT },
            { PaperSize.Executive, PrinterPaper.DMPAPER_EXECUTIVE },
            { PaperSize.A3, PrinterPaper.DMPAPER_A3 },
            { PaperSize.A4, PrinterPaper.DMPAPER_A4 },
            { PaperSize.A4Small, PrinterPaper.DMPAPER_A4SMALL },
            { PaperSize.A5, PrinterPaper.DMPAPER_A5 },
            { PaperSize.B4, PrinterPaper.DMPAPER_B4 },
            { PaperSize.B5, PrinterPaper.DMPAPER_B5 },
            { PaperSize.Folio, PrinterPaper.DMPAPER_FOLIO },
            { PaperSize.Quarto, PrinterPaper.DMPAPER_QUARTO },
            { PaperSize.In10X14, PrinterPaper.DMPAPER_10X14 },
            { PaperSize.In11X17, PrinterPaper.DMPAPER_11X17 },
            { PaperSize.Note, PrinterPaper.DMPAPER_NOTE },
            { PaperSize.Envelope9, PrinterPaper.DMPAPER_ENV_9 },
            { PaperSize.Envelope10, PrinterPaper.DMPAPER_ENV_10 },
            { PaperSize.Envelope11, PrinterPaper.DMPAPER_ENV_11 },
            { PaperSize.Envelope12, PrinterPaper.DMPAPER_ENV_12 },
            { PaperSize.Envelope14, PrinterPaper.DMPAPER_ENV_14 },
            { PaperSize.CSheet, PrinterPaper.DMPAPER_CSHEET },
            { PaperSize.DSheet, PrinterPaper.DMPAPER_DSHEET },
            { PaperSize.ESheet, PrinterPaper.DMPAPER_ESHEET },
            { PaperSize.EnvelopeDl, PrinterPaper.DMPAPER_ENV_DL },
            { PaperSize.EnvelopeC5, PrinterPaper.DMPAPER_ENV_C5 },
            { PaperSize.EnvelopeC3, PrinterPaper.DMPAPER_ENV_C3 },
            { PaperSize.EnvelopeC4, PrinterPaper.DMPAPER_ENV_C4 },
            { PaperSize.EnvelopeC6, PrinterPaper.DMPAPER_ENV_C6 },
            { PaperSize.EnvelopeC65, PrinterPaper.DMPAPER_ENV_C65 },
            { PaperSize.EnvelopeB4, PrinterPaper.DMPAPER_ENV_B4 },
            { PaperSize.EnvelopeB5, PrinterPaper.DMPAPER_ENV_B5 },
            { PaperSize.EnvelopeB6, PrinterPaper.DMPAPER_ENV_B6 },
            { PaperSize.EnvelopeItaly, PrinterPaper.DMPAPER_ENV_ITALY },
            { PaperSize.EnvelopeMonarch, PrinterPaper.DMPAPER_ENV_MONARCH },
            { PaperSize.EnvelopePersonal, PrinterPaper.DMPAPER_ENV_PERSONAL },
            { PaperSize.FanfoldUnitedStates, PrinterPaper.DMPAPER_FANFOLD_US },
            { PaperSize.FanfoldStandardGerman, PrinterPaper.DMPAPER_FANFOLD_STD_GERMAN },
            { PaperSize.FanfoldLegalGerman, PrinterPaper.DMPAPER_FANFOLD_LGL_GERMAN },
            { PaperSize.IsoB4, PrinterPaper.DMPAPER_ISO_B4 },
            { PaperSize.JapanesePostcard, PrinterPaper.DMPAPER_JAPANESE_POSTCARD },
            { PaperSize.In9X11, PrinterPaper.DMPAPER_9X11 },
            { PaperSize.In10X11, PrinterPaper.DMPAPER_10X11 },
            { PaperSize.In15X11, PrinterPaper.DMPAPER_15X11 },
            { PaperSize.EnvelopeInvite, PrinterPaper.DMPAPER_ENV_INVITE },
            { PaperSize.LetterExtra, PrinterPaper.DMPAPER_LETTER_EXTRA },
            { PaperSize.LegalExtra, PrinterPaper.DMPAPER_LEGAL_EXTRA },
            { PaperSize.TabloidExtra, PrinterPaper.DMPAPER_TABLOID_EXTRA },
            { PaperSize.A4Extra, PrinterPaper.DMPAPER_A4_EXTRA },
            { PaperSize.LetterTransverse, PrinterPaper.DMPAPER_LETTER_TRANSVERSE },
            { PaperSize.A4Transverse, PrinterPaper.DMPAPER_A4_TRANSVERSE },
            { PaperSize.LetterExtraTransverse, PrinterPaper.DMPAPER_LETTER_EXTRA_TRANSVERSE },
            { PaperSize.APlus, PrinterPaper.DMPAPER_A_PLUS },
            { PaperSize.BPlus, PrinterPaper.DMPAPER_B_PLUS },
            { PaperSize.LetterPlus, PrinterPaper.DMPAPER_LETTER_PLUS },
            { PaperSize.A4Plus, PrinterPaper.DMPAPER_A4_PLUS },
            { PaperSize.A5Transverse, PrinterPaper.DMPAPER_A5_TRANSVERSE },
            { PaperSize.B5Transverse, PrinterPaper.DMPAPER_B5_TRANSVERSE },
            { PaperSize.A3Extra, PrinterPaper.DMPAPER_A3_EXTRA },
            { PaperSize.A5Extra, PrinterPaper.DMPAPER_A5_EXTRA },
            { PaperSize.B5Extra, PrinterPaper.DMPAPER_B5_EXTRA },
            { PaperSize.A2, PrinterPaper.DMPAPER_A2 },
            { PaperSize.A3Transverse, PrinterPaper.DMPAPER_A3_TRANSVERSE },
            { PaperSize.A3ExtraTransverse, PrinterPaper.DMPAPER_A3_EXTRA_TRANSVERSE },
            { PaperSize.DoubleJapanesePostcard, PrinterPaper.DMPAPER_DBL_JAPANESE_POSTCARD },
            { PaperSize.A6, PrinterPaper.DMPAPER_A6 },
            { PaperSize.JapaneseEnvelopeKaku2, PrinterPaper.DMPAPER_JENV_KAKU2 },
            { PaperSize.JapaneseEnvelopeKaku3, PrinterPaper.DMPAPER_JENV_KAKU3 },
            { PaperSize.JapaneseEnvelopeChou3, PrinterPaper.DMPAPER_JENV_CHOU3 },
            { PaperSize.JapaneseEnvelopeChou4, PrinterPaper.DMPAPER_JENV_CHOU4 },
            { PaperSize.LetterRotated, PrinterPaper.DMPAPER_LETTER_ROTATED },
            { PaperSize.A3Rotated, PrinterPaper.DMPAPER_A3_ROTATED },
            { PaperSize.A4Rotated, PrinterPaper.DMPAPER_A4_ROTATED },
            { PaperSize.A5Rotated, PrinterPaper.DMPAPER_A5_ROTATED },
            { PaperSize.B4JisRotated, PrinterPaper.DMPAPER_B4_JIS_ROTATED },
            { PaperSize.B5JisRotated, PrinterPaper.DMPAPER_B5_JIS_ROTATED },
            { PaperSize.JapanesePostcardRotated, PrinterPaper.DMPAPER_JAPANESE_POSTCARD_ROTATED },
            { PaperSize.DoubleJapanesePostcardRotated, PrinterPaper.DMPAPER_DBL_JAPANESE_POSTCARD_ROTATED},
            { PaperSize.A6Rotated, PrinterPaper.DMPAPER_A6_ROTATED },
            { PaperSize.JapaneseEnvelopeKaku2Rotated, PrinterPaper.DMPAPER_JENV_KAKU2_ROTATED },
            { PaperSize.JapaneseEnvelopeKaku3Rotated, PrinterPaper.DMPAPER_JENV_KAKU3_ROTATED },
            { PaperSize.JapaneseEnvelopeChou3Rotated, PrinterPaper.DMPAPER_JENV_CHOU3_ROTATED },
            { PaperSize.JapaneseEnvelopeChou4Rotated, PrinterPaper.DMPAPER_JENV_CHOU4_ROTATED },
            { PaperSize.B6Jis, PrinterPaper.DMPAPER_B6_JIS },
            { PaperSize.B6JisRotated, PrinterPaper.DMPAPER_B6_JIS_ROTATED },
            { PaperSize.In12X11, PrinterPaper.DMPAPER_12X11 },
            { PaperSize.JapaneseEnvelopeYou4, PrinterPaper.DMPAPER_JENV_YOU4 },
            { PaperSize.JapaneseEnvelopeYou4Rotated, PrinterPaper.DMPAPER_JENV_YOU4_ROTATED },
            { PaperSize.Prc16K, PrinterPaper.DMPAPER_P16K },
            { PaperSize.Prc32K, PrinterPaper.DMPAPER_P32K },
            { PaperSize.Prc32KBig, PrinterPaper.DMPAPER_P32KBIG },
            { PaperSize.PrcEnvelope1, PrinterPaper.DMPAPER_PENV_1 },
            { PaperSize.PrcEnvelope2, PrinterPaper.DMPAPER_PENV_2 },
            { PaperSize.PrcEnvelope3, PrinterPaper.DMPAPER_PENV_3 },
            { PaperSize.PrcEnvelope4, PrinterPaper.DMPAPER_PENV_4 },
            { PaperSize.PrcEnvelope5, PrinterPaper.DMPAPER_PENV_5 },
            { PaperSize.PrcEnvelope6, PrinterPaper.DMPAPER_PENV_6 },
            { PaperSize.PrcEnvelope7, PrinterPaper.DMPAPER_PENV_7 },
            { PaperSize.PrcEnvelope8, PrinterPaper.DMPAPER_PENV_8 },
            { PaperSize.PrcEnvelope9, PrinterPaper.DMPAPER_PENV_9 },
            { PaperSize.PrcEnvelope10, PrinterPaper.DMPAPER_PENV_10 },
            { PaperSize.Prc16KRotated, PrinterPaper.DMPAPER_P16K_ROTATED },
            { PaperSize.Prc32KRotated, PrinterPaper.DMPAPER_P32K_ROTATED },
            { PaperSize.Prc32KBigRotated, PrinterPaper.DMPAPER_P32KBIG_ROTATED },
            { PaperSize.PrcEnvelope1Rotated, PrinterPaper.DMPAPER_PENV_1_ROTATED },
            { PaperSize.PrcEnvelope2Rotated, PrinterPaper.DMPAPER_PENV_2_ROTATED },
            { PaperSize.PrcEnvelope3Rotated, PrinterPaper.DMPAPER_PENV_3_ROTATED },
            { PaperSize.PrcEnvelope4Rotated, PrinterPaper.DMPAPER_PENV_4_ROTATED },
            { PaperSize.PrcEnvelope5Rotated, PrinterPaper.DMPAPER_PENV_5_ROTATED },
            { PaperSize.PrcEnvelope6Rotated, PrinterPaper.DMPAPER_PENV_6_ROTATED },
            { PaperSize.PrcEnvelope7Rotated, PrinterPaper.DMPAPER_PENV_7_ROTATED },
            { PaperSize.PrcEnvelope8Rotated, PrinterPaper.DMPAPER_PENV_8_ROTATED },
            { PaperSize.PrcEnvelope9Rotated, PrinterPaper.DMPAPER_PENV_9_ROTATED },
            { PaperSize.PrcEnvelope10Rotated, PrinterPaper.DMPAPER_PENV_10_ROTATED }
        };
    }
}
