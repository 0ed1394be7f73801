namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.Serialization;
    using Obrotro.Diagnostics.Tracing;

    #region enum list
    // Older copies of enums built from their own files (Enums.cs, *Option.cs, ImageCompressionTypeEnum.cs), whose values the gpfx metadata names.
#if PRINTING_MODEL_OLD_ENUMS

    /// <summary>
    /// This enumeration describes the options available for the ClientPrinterNames setting.
    /// </summary>
    public enum ClientPrinterNamesOption
    {
        /// <summary>
        /// Specifies that printers created in sessions will have names representing their location.
        /// </summary>
        [EnumeratedString("UI_ClientPrinterNames_LegacyClientPrinterNames")]
        LegacyClientPrinterNames,

        /// <summary>
        /// Specifies that printers created in sessions will have names identical to the name configured on the client.
        /// </summary>
        #pragma warning disable CA1720 //"Contains an identifier that is a type name"
        [EnumeratedString("UI_ClientPrinterNames_StandardPrinterNames")]
        StandardPrinterNames
        #pragma warning restore CA1720 
    }

    /// <summary>
    /// This enumeration describes the available options that the retention properties printer setting has.
    /// </summary>
    public enum PrinterPropertiesRetentionOption
    {
        /// <summary>
        /// Specifies that if client printer settings do not exist, the settings on the server for the profile are used.
        /// </summary>
        FallbackToProfile,

        /// <summary>
        /// Specifies that if client printer settings do not exist, the host printer settings are used.
        /// This is the default setting.
        /// </summary>
        FallbackToHost,

        /// <summary>
        /// Specifies that if client printer settings do not exist, the default printer driver settings
        /// available at the client are used.
        /// </summary>
        UsedDefaultPrinterSettingsAvailableAtClient,

        /// <summary>
        /// Specifies to use the default printer settings that are available on the client.
        /// </summary>
        UseDefaultPrinterSettingAvailableAtClientDisallowClientToOverride,

        /// <summary>
        /// Specifies that the client printer settings are held on the host server. The server printer settings
        /// are also saved when the session closes This option requires the saving printer settings on the client device.
        /// </summary>
        UseServerPrinterSettingsAlsoSavePrinterSettings,

        /// <summary>
        /// Specifies that the client printer settings are held on the host server.
        /// </summary>
        UseServerPrinterSettings
    }

    /// <summary>
    /// This enumeration describes the options available for the Universal Printing preview preference setting.
    /// </summary>
    public enum UniversalPrintingPreviewPreferenceOption
    {
        /// <summary>
        /// Specifies that Print Preview is not used for any printer.
        /// </summary>
        #pragma warning disable CA1720 //"Contains an identifier that is a type name"
        [EnumeratedString("UI_UniversalPrintingPreviewPreference_NoPrintPreview")]
        NoPrintPreview,
        #pragma warning restore CA1720 

        /// <summary>
        /// Specifies that Print Preview is used only for the auto-created generic universal print driver. This is the default.
        /// </summary>
        [EnumeratedString("UI_UniversalPrintingPreviewPreference_GenericUpdUsesPrintPreview")]
        GenericUpdUsesPrintPreview,

        /// <summary>
        /// Specifies that Print Preview is not used for the auto-created generic universal print driver.
        /// </summary>
        [EnumeratedString("UI_UniversalPrintingPreviewPreference_GenericUpdAutoCreatedOff")]
        GenericUpdAutoCreatedOff,

        /// <summary>
        /// Specifies that Print Preview is used for all printers.
        /// </summary>
        #pragma warning disable CA1720 //"Contains an identifier that is a type name"
        [EnumeratedString("UI_UniversalPrintingPreviewPreference_AllPrinters")]
        AllPrinters
        #pragma warning restore CA1720
    }

    /// <summary>
    /// The UPD compression limit choices.
    /// </summary>
    public enum ImageCompressionTypeEnum
    {
        /// <summary>
        /// No limit policy
        /// </summary>
        #pragma warning disable CA1720 //"Contains an identifier that is a type name"
        [EnumeratedString("UI_ImageCompressionLimit_None")]
        None,
        #pragma warning restore CA1720 

        /// <summary>
        /// Policy requiring the use of a lossless image compression algorithm. Must not affect the image quality.
        /// </summary>
        [EnumeratedString("UI_ImageCompressionLimit_LosslessCompression")]
        LosslessCompression,

        /// <summary>
        /// Policy allowing the use of a high quality lossy image compression algorithm.
        /// </summary>
        [EnumeratedString("UI_ImageCompressionLimit_HighQualityLossyCompression")]
        HighQualityLossyCompression,

        /// <summary>
        /// Policy allowing the use of a medium quality lossy image compression algorithm.
        /// </summary>
        [EnumeratedString("UI_ImageCompressionLimit_StandardQualityLossyCompression")]
        StandardQualityLossyCompression,

        /// <summary>
        /// Policy allowing the use of a low quality lossy image compression algorithm, producing smaller files.
        /// </summary>
        [EnumeratedString("UI_ImageCompressionLimit_ReducedQualityLossyCompression")]
        ReducedQualityLossyCompression,

        /// <summary>
        /// Same as LosslessCompression, but saved as a draggable image file.
        /// </summary>
        [EnumeratedString("UI_ImageCompressionLimit_Draggable")]
        Draggable
    }

    /// <summary>
    /// The settings for EMFProcessingMode
    /// </summary>
    public enum EMFProcessingModeTypeEnum
    {
        /// <summary>
        /// Let the default printer handle the print job.
        /// </summary>
        [EnumeratedString("UI_EMFProcessingMode_SpoolDirectlyToPrinter")]
        SpoolDirectlyToPrinter,

        /// <summary>
        /// Process EMF data to create PDF, then pass the resulting files to the default Acrobat Reader.
        /// </summary>
        [EnumeratedString("UI_EMFProcessingMode_ProcessEMFDataToCreatePDFAutomateAcrobatReaderPrinting")]
        ProcessEMFDataToCreatePDFAutomateAcrobatReaderPrinting,

        /// <summary>
        /// Process EMF data to create PDF, then display the resulting files with the system default application.
        /// </summary>
        [EnumeratedString("UI_EMFProcessingMode_ProcessEMFDataToCreatePDFOpenCreatedFile")]
        ProcessEMFDataToCreatePDFOpenCreatedFile
    }

    /// <summary>
    /// This enumeration describes the options available for the Error Logging Preference setting.
    /// </summary>
    public enum AutoCreationEventLogPreferenceOption : int
    {
        /// <summary>
        /// Specifies that errors and warnings that occur in sessions are logged in the Windows event log on the server.
        /// </summary>
        [EnumeratedString("UI_ErrorLoggingPreference_LogErrorsAndWarnings")]
        LogErrorsAndWarnings,

        /// <summary>
        /// Specifies that errors and warnings that occur in sessions on auto-created printers are logged in the Windows event log on the server.
        /// </summary>
        [EnumeratedString("UI_ErrorLoggingPreference_LogErrorsAndWarningsWithAutoCreatedPrinters")]
        LogErrorsAndWarningsWithAutoCreatedPrinters,

        /// <summary>
        /// Specifies that errors and warnings that occur in sessions on network printers are logged in the Windows event log on the server.
        /// </summary>
        [EnumeratedString("UI_ErrorLoggingPreference_LogErrorsAndWarningsWithNetworkPrinters")]
        LogErrorsAndWarningsWithNetworkPrinters,

        /// <summary>
        /// Specifies that errors and warnings that occur in sessions on auto-created printers and network printers are logged in the Windows event log on the server.
        /// </summary>
        [EnumeratedString("UI_ErrorLoggingPreference_LogErrorsAndWarningsWithAutoCreatedPrintersAndNetworkPrinters")]
        LogErrorsAndWarningsWithAutoCreatedPrintersAndNetworkPrinters,

        /// <summary>
        /// Specifies that all errors and warnings that occur within procedures to create printers in sessions are logged in the Windows event log.
        /// </summary>
        [EnumeratedString("UI_ErrorLoggingPreference_LogErrorsAndWarningsWithProcedureDetails")]
        LogErrorsAndWarningsWithProcedureDetails,

        /// <summary>
        /// Specifies that all errors and warnings that occur within procedures to create auto-created printers in sessions are logged in the Windows event log.
        /// </summary>
        [EnumeratedString("UI_ErrorLoggingPreference_LogErrorsAndWarningsWithAutoCreatedPrintersProcedureDetails")]
        LogErrorsAndWarningsWithAutoCreatedPrintersProcedureDetails,

        /// <summary>
        /// Specifies that all errors and warnings that occur within procedures to create network printers in sessions are logged in the Windows event log.
        /// </summary>
        [EnumeratedString("UI_ErrorLoggingPreference_LogErrorsAndWarningsWithNetworkPrintersProcedureDetails")]
        LogErrorsAndWarningsWithNetworkPrintersProcedureDetails,

        /// <summary>
        /// Specifies that all errors and warnings that occur within procedures to create auto-created printers and network printers in sessions are logged in the Windows event log.
        /// </summary>
        [EnumeratedString("UI_ErrorLoggingPreference_LogErrorsAndWarningsWithAutoCreatedPrintersAndNetworkPrintersProcedureDetails")]
        LogErrorsAndWarningsWithAutoCreatedPrintersAndNetworkPrintersProcedureDetails
    }

    /// <summary>
    ///  Universal printing driver usage.
    /// </summary>
    public enum UniversalPrintingOption
    {
        /// <summary>
        /// Printers must use the universal printing driver. If no universal printing driver is available, the printer cannot be auto created.
        /// </summary>
        FallbackToUpd,

        /// <summary>
        /// Printers must use the printer manufacturer's driver. If no manufacturer printer driver is found the printer cannot be auto created.
        /// </summary>
        FallbackToManufacturerDriver,

        /// <summary>
        /// Printers automatically uses, in this order, the printer manufacturer's printer driver or the universal printing driver.
        /// </summary>
        FallbackToManufacturerDriverThenUpd
    }

#endif
    #endregion enum list

    #region PrinterInfo

    /// <summary>
    /// Printer information.
    /// </summary>
    [DataContract(Name="PI", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.ICA.PrintingPolicies")]
    public class PrinterInfo
    {
        private string _path;
        private PrinterSettings _settings;
        private bool _dummyPrinter;

        /// <summary>
        /// Printer settings.
        /// </summary>
        public PrinterInfo()
        {
            // The parameterless constructor starts as a dummy printer, because there is no path
            // yet.
            _dummyPrinter = true;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info">printer info.</param>
        internal PrinterInfo(Contracts.PrinterProperties info)
        {
            // Path goes through the validating setter, so a contract path that is neither UNC nor
            // unparseable as a URI leaves the path empty.
            Path = info.Path;
            Model = info.Model;
            Location = info.Location;
            // The settings are rebuilt from the contract's settings rather than referenced, so
            // later edits go through this object's own PrinterSettings.
            Settings = new PrinterSettings(info.Settings);
        }

        /// <summary>
        /// Constructor for printer info with printer path, Model and location.
        /// </summary>
        /// <param name="path">printer path</param>
        /// <param name="model">printer model</param>
        /// <param name="location">printer location</param>
        public PrinterInfo(string path, string model, string location)
        {
            Path = path;
            Model = model;
            Location = location;
            // This overrides whatever the Path setter decided, so the flag reflects the raw
            // argument. For example, "\\Server" is not stored, yet it still leaves the printer
            // marked as non-dummy.
            _dummyPrinter = string.IsNullOrEmpty(path);
        }

        /// <summary>
        /// Constructor with serialized printing information.
        /// </summary>
        /// <param name="printerInfo">serialized printer information string</param>
        public PrinterInfo(string printerInfo)
        {
            // The string is parsed first so that the dummy flag can be recomputed from the path it
            // actually produced.
            Serialized = printerInfo;
            // An empty or null string leaves Path empty, which makes this a dummy printer.
            _dummyPrinter = string.IsNullOrEmpty(Path);
        }

        /// <summary>
        /// Gets or sets printer path. Currently only UNC paths are allowed.
        /// An example printer path is: \\Server\PrinterName
        /// If path contains only server name (e.g., "\\Server"), it will be saved his path as EMPTY.
        /// </summary>
        public string Path
        {
            get
            {
                return _path ?? string.Empty;
            }
            set
            {
                // Validate path.
                try
                {
                    // Uri parses both UNC strings and plain local paths, so only the UNC check
                    // below decides whether the value is kept as a path.
                    var uri = new Uri(value);
                    // For "\\Server\Printer" the segments are "/" and "Printer", so the count is
                    // 2. A bare "\\Server" or a deeper share path fails this test and leaves the
                    // previous path and dummy flag unchanged.
                    if (uri.IsUnc && uri.Segments.Length == 2)
                    {
                        // LocalPath gives back the backslash form, and trailing separators are
                        // dropped so "\\Server\Printer\" and "\\Server\Printer" store the same
                        // value.
                        _path = uri.LocalPath.TrimEnd('\\');
                        // A printer counts as a dummy exactly when no path has been stored, and
                        // every path assignment keeps the flag in step with that rule.
                        _dummyPrinter = string.IsNullOrEmpty(_path);
                    }
                }
                catch (UriFormatException)
                {
                    // If path contains just the printer *name*, this is also allowed.
                    // SetNetworkPrintSettingValue creates printers with local printer names.
                    _path = value;
                    // A bare printer name that Uri cannot parse is stored as given. The flag is
                    // then set from the raw value, so an empty string makes this a dummy printer.
                    _dummyPrinter = string.IsNullOrEmpty(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets printer model.
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// Gets or sets printer location.
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Gets printer settings.
        /// </summary>
        public PrinterSettings Settings
        {
            get
            {
                // Settings are created on first read, so Serialized and Validate can use them
                // without a null check. A setter call with null is undone the same way on the next
                // read.
                if (_settings == null)
                {
                    _settings = new PrinterSettings();
                }

                return _settings;
            }

            set
            {
                _settings = value;
            }
        }

        /// <summary>
        /// Gets or sets the DevMode structure, which will be serialized into an XML string for WS326120 project.
        /// </summary>
        internal DevMode DevMode { get; set; }

        /// <summary>
        /// Gets print path.
        /// </summary>
        /// <returns>printer path.</returns>
        public override string ToString()
        {
            // This returns the raw stored path, with no settings or metadata; Serialized relies on
            // it for its leading field.
            return _path ?? string.Empty;
        }

        /// <summary>
        /// serializer
        /// </summary>
        private static readonly System.Xml.Serialization.XmlSerializer Serializer = new System.Xml.Serialization.XmlSerializer(typeof(DevMode));

        /// <summary>
        /// Gets or sets serialized printer information string.
        /// </summary>
        [DataMember(Name="P")]
        public string Serialized
        {
            get
            {
                // path + settings + ",model=xxx,location=xx".
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Dummy printers write no path, so their string starts with the comma before the
                // settings. For example, it becomes ",papersize=9" instead of "\\S\P,papersize=9".
                if (!_dummyPrinter)
                {
                    sb.Append(ToString());
                }

                // The settings go between the path and the metadata, and the setter parses them
                // back in that order.
                string settingStr = Settings.ToString();
                if (!string.IsNullOrEmpty(settingStr))
                {
                    // Nothing is appended when the settings string is empty, so a printer with
                    // default settings serializes as just its path plus metadata.
                    sb.Append("," + settingStr);
                }

                // Don't save UI metadata (i.e. model and location) for dummy printers.
                if (_dummyPrinter)
                {
                    Log.Tracer.TraceExit(new TC(1092, "Serialized", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Properties.cs"), $"dummy printer {sb}");
                    return sb.ToString();
                }

                // Model and location are always written, even when empty. For example, the result
                // is "\\S\P,model=,location=", and the empty values are skipped on reading.
                sb.Append(',');
                sb.Append($"model={Model}");
                sb.Append(',');
                sb.Append($"location={Location}");
                Log.Tracer.TraceExit(new TC(1099, "Serialized", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Properties.cs"), $"{sb}");
                return sb.ToString();
            }

            set
            {
                // A null or empty string changes nothing, which leaves the existing path, model,
                // location and settings as they were.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                // Contains printer path, settings, model and location.
                // Printer path first, then setting parameters, model and location.
                var tmp = value.Split(',');
                // An empty leading field keeps the current path instead of clearing it.
                if (!string.IsNullOrEmpty(tmp[0]))
                {
                    Path = tmp[0];
                }

                // Skip Path part.
                foreach (var s in tmp.Skip(1))
                {
                    // Each field is trimmed, so spaces after commas do not become part of
                    // parameter names or values.
                    ParseParameter(s.Trim());
                }
            }
        }

        /// <summary>
        /// Parse parameter string, create and initialize printing setting object.
        /// </summary>
        /// <param name="s">parameter string</param>
        private void ParseParameter(string s)
        {
            Log.Tracer.TraceEntry(new TC(1122, "ParseParameter", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Properties.cs"), s);

            // If string contains = sign, it's name = value parameter,
            // otherwise, it's kind of a "flag" setting parameter.
            if (string.IsNullOrEmpty(s) || !s.Contains('='))
            {
                Log.Tracer.TraceExit(new TC(1125, "ParseParameter", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Properties.cs"), "null parameter");
                return;
            }

            // got a valid name = value parameter.
            string[] tmpArray = s.Split(new char[] { '=' }, 2);
            // A name with an empty value, such as "model=", is ignored, so the property keeps its
            // earlier value.
            if (string.IsNullOrEmpty(tmpArray[1]))
            {
                // Value is empty.
                Log.Tracer.TraceExit(new TC(1133, "ParseParameter", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Properties.cs"), tmpArray[0] ?? "");
                return;
            }

            string name = tmpArray[0];
            string value = tmpArray[1];
            // Names are matched without regard to case, so "Model=" and "MODEL=" both set Model.
            switch (name.ToLower(CultureInfo.InvariantCulture))
            {
                // To end user, model and Location have no value. But if saved XML file contains
                // them, we'll load them here to avoid loss.
                case "model":
                    Model = value;
                    break;

                case "location":
                    Location = value;
                    break;

                default:
                    // Setting parameter name and value.
                    Settings.ParseParameter(name, value);
                    break;
            }

            Log.Tracer.TraceExit(new TC(1154, "ParseParameter", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Properties.cs"), "Exit");
        }

        /// <summary>
        /// Validate if there are any values that would crash UI/MMC.
        /// </summary>
        public void Validate()
        {
            Log.Tracer.TraceEntry(new TC(1162, "Validate", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Properties.cs"), "Validate");

            // Check whether the path is in a valid format.  It has to be at least UNC.
            // Don't validate paste the strings read from ADM file.  Otherwise these printers will be lost.
            if (string.IsNullOrEmpty(_path))
            {
                Log.Tracer.TraceError(new TC(1165, "Validate", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Properties.cs"), "null path");
                throw new InvalidOperationException(Resources.Printing.ErrorUNCPath(_path));
            }

            // A dummy printer reaching this point still has a path, as when it was built with
            // "\\Server" through the three-argument constructor. Its paper size is not checked.
            if (_dummyPrinter)
            {
                Log.Tracer.TraceExit(new TC(1171, "Validate", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Properties.cs"), "dummy printer");
                return;
            }

            // paper size is not validated at line reading time, otherwise, connect to printers
            // that are not created due to incompatible UDP will be lost.
            if (!PrinterSettings.AllPaperSizes.ContainsKey(Settings.PaperSize))
            {
                Log.Tracer.TraceError(new TC(1177, "Validate", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Properties.cs"), $"invalid paper size {Settings.PaperSize}");
                throw new InvalidOperationException(Resources.Printing.ErrorPaperSizeInvalid(Settings.PaperSize.ToString()));
            }   
        }

        /// <summary>
        /// Sets the DevMode field in this object.
        /// </summary>
        /// <param name="buffer">The DevMode value as a string, produced by DevMode.GetBuffer().</param>
        public void SetDevMode(string buffer)
        {
            // Note: the setters for PrinterSettings don't seem to update the DevMode structure, which is
            // how I ended up with this method. In an ideal world, changing one would be enough to
            // change the other, but I haven't put work into that.
            using (var reader = new System.IO.StringReader(buffer))
            {
                if (Serializer != null)
                {
                    // This replaces DevMode as a whole. The values in Settings are not touched.
                    DevMode = (DevMode)Serializer.Deserialize(reader);
                }
            }
        }

        /// <summary>
        /// Serializes the DevMode setting and returns a string containing the XML data.
        /// </summary>
        /// <returns>The string containing the DevMode settings.</returns>
        public string GetDevMode()
        {
            using (var writer = new System.IO.StringWriter())
            {
                // The same static serializer is used in both directions, so GetDevMode output can
                // be passed back to SetDevMode.
                Serializer.Serialize(writer, DevMode);
                return writer.ToString();
            }
        }
    }

    #endregion PrinterInfo

    /// <summary>
    /// This setting controls automatic creation of client printers.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ClientPrinterAutoCreation
    {
        /// <summary>
        /// Values are kept in a dictionary keyed by property name. A key is present only once its
        /// setter has run.
        /// </summary>
        readonly Dictionary<string, object> _properties;

        /// <summary>
        /// This class controls automatic creation of client printers.
        /// </summary>
        public ClientPrinterAutoCreation()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Gets and sets the value of the StateDefault field.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // Reading State before it has been set throws KeyNotFoundException, because it has no
            // fallback, unlike Value.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Gets and sets the value of the Value field.
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public AutoCreateClientPrinters Value
        {
            get
            {
                // When Value has never been set it reads as AllPrinters, and nothing is written to
                // the dictionary.
                if (!_properties.ContainsKey("Value"))
                {
                    return AutoCreateClientPrinters.AllPrinters;
                }
                return (AutoCreateClientPrinters)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        /// <summary>
        /// The method that validates the setting fields.
        /// </summary>
        public void Validate()
        {
        }

        /// <summary>
        /// Reads the setting metadata.
        /// </summary>
        /// <returns>The metadata for the setting.</returns>
        public static Dictionary<string, string> ReadMetadata()
        {
            // The keys are compared without regard to case, so lookups such as "Default" and
            // "default" find the same entry.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) 
              { {@"ObrotroCategory", @"ICA\Printing\ClientPrinters"},
                {@"default", @"All"},
                {@"enumerationType", @"AutoCreateClientPrintersEnum"},
                {@"EditUI", @"SimpleEnumeration"},
                {@"ExternalName", @"ClientPrinterAutoCreation"},
                {@"sv", @"P=XD,7.24,*,B;"},
                {@"NamePrefix", @"PrintingPolicies"},
                {@"Template.Parameter.phase", @"$cpt:Phase.User"},
                {@"Template.Parameter.path", @"PrintingPolicies"},
                {@"Template.Parameter.name", @"AutoCreateClientPrinters"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {@"Template.InternalName", @"AutoCreateClientPrinters"}
              };
        }
    }

    /// <summary>
    /// This setting controls the naming of client printers in user sessions. If you enable this setting, you can specify
    /// the naming that appears for client printers in user sessions. By default, client printers auto-created by a standard client
    /// installation are assigned standard printer
    /// names like "The Print Manager on Computer 1 (from Client Device 1) in session 1". This setting allows you to use the
    /// legacy naming convention for auto-created client printers, for example "Client/Session_Printer_1 on DefaultNS_Driver
    /// /Client Device 1).".
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ClientPrinterNames
    {
        readonly Dictionary<string, object> _properties;

        /// <summary>
        /// This class controls the naming of client printers in user sessions. If you enable this setting, you can specify
        /// the naming that appears for client printers in user sessions. By default, client printers auto-created by a standard client
        /// installation are assigned standard printer
        /// names like "The Print Manager on Computer 1 (from Client Device 1) in session 1". This setting allows you to use the
        /// legacy naming convention for auto-created client printers, for example "Client/Session_Printer_1 on DefaultNS_Driver
        /// /Client Device 1).".
        /// </summary>
        public ClientPrinterNames()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Gets and sets the value of the StateDefault field.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // Reading State before it has been set throws KeyNotFoundException.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Gets and sets the value of the Value field.
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public ClientPrinterNamesOption Value
        {
            get
            {
                // When Value has never been set it reads as StandardPrinterNames.
                if (!_properties.ContainsKey("Value"))
                {
                    return ClientPrinterNamesOption.StandardPrinterNames;
                }
                return (ClientPrinterNamesOption)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        /// <summary>
        /// The method that validates the setting fields.
        /// </summary>
        public void Validate()
        {
        }

        /// <summary>
        /// Reads the setting metadata.
        /// </summary>
        /// <returns>The metadata for the setting.</returns>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) 
              { {@"ObrotroCategory", @"ICA\Printing\ClientPrinters"},
                {@"default", @"StandardPrinterNames"},
                {@"enumerationType", @"ClientPrinterNamesEnum"},
                {@"EditUI", @"SimpleEnumeration"},
                {@"sv", @"P=XD,7.24,*,B;"},
                {@"NamePrefix", @"PrintingPolicies"},
                {@"Template.Parameter.phase", @"$cpt:Phase.User"},
                {@"Template.Parameter.path", @"PrintingPolicies"},
                {@"Template.Parameter.name", @"ClientPrinterNames"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {@"Template.InternalName", @"ClientPrinterNames"}
              };
        }
    }

    /// <summary>
    /// This setting specifies printer settings retention options. The server stores client printer settings and
    /// retrieves or uploads the settings when printer creation occurs. To override this setting, connect through a CONFIGURATION= switch
    /// in the ICA file
    /// with PROP specified. Use the switch with the setting.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class PrinterPropertiesRetention
    {
        readonly Dictionary<string, object> _properties;

        /// <summary>
        /// This class specifies printer settings retention options. The server stores client printer settings and
        /// retrieves or uploads the settings when printer creation occurs. To override this setting, connect through a CONFIGURATION= switch
        /// in the ICA file
        /// with PROP specified. Use the switch with the setting.
        /// </summary>
        public PrinterPropertiesRetention()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Gets and sets the value of the StateDefault field.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // Reading State before it has been set throws KeyNotFoundException.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Gets and sets the value of the Value field.
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public PrinterPropertiesRetentionOption Value
        {
            get
            {
                // When Value has never been set it reads as FallbackToProfile.
                if (!_properties.ContainsKey("Value"))
                {
                    return PrinterPropertiesRetentionOption.FallbackToProfile;
                }
                return (PrinterPropertiesRetentionOption)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        /// <summary>
        /// The method that validates the setting fields.
        /// </summary>
        public void Validate()
        {
        }

        /// <summary>
        /// Reads the setting metadata.
        /// </summary>
        /// <returns>The metadata for the setting.</returns>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) 
              { {@"ObrotroCategory", @"ICA\Printing\ClientPrinters"},
                {@"default", @"FallbackToHost"},
                {@"enumerationType", @"RetainPrinterPropertiesEnum"},
                {@"EditUI", @"SimpleEnumeration"},
                {@"ExternalName", @"PrinterPropertiesRetention"},
                {@"sv", @"P=XD,7.24,*,B;"},
                {@"NamePrefix", @"PrintingPolicies"},
                {@"Template.Parameter.phase", @"$cpt:Phase.User"},
                {@"Template.Parameter.path", @"PrintingPolicies"},
                {@"Template.Parameter.name", @"RetainPrinterProperties"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {@"Template.InternalName", @"RetainPrinterProperties"}
              };
        }
    }

    /// <summary>
    /// This setting controls whether direct printing connections to print servers are allowed.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class DirectConnectionsToPrintServers
    {
        readonly Dictionary<string, object> _properties;

        /// <summary>
        /// This class controls whether direct printing connections to print servers are allowed.
        /// </summary>
        public DirectConnectionsToPrintServers()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Gets and sets the value of the State field.
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Reading State before it has been set throws KeyNotFoundException, because there is
            // no default.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// The method that validates the setting fields.
        /// </summary>
        public void Validate()
        {
        }

        /// <summary>
        /// Reads the setting metadata.
        /// </summary>
        /// <returns>The metadata for the setting.</returns>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) 
              { {@"ObrotroCategory", @"ICA\Printing\ClientPrinters"},
                {@"default", @"true"},
                {@"UI_EnabledDisabled", @""},
                {@"ExternalName", @"DirectConnectionsToPrintServers"},
                {@"sv", @"P=XD,7.24,*,B;"},
                {@"NamePrefix", @"PrintingPolicies"},
                {@"Template.Parameter.phase", @"$cpt:Phase.User"},
                {@"Template.Parameter.path", @"PrintingPolicies"},
                {@"Template.Parameter.name", @"AllowDirectConnectToPrintServer"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
                {@"Template.InternalName", @"AllowDirectConnectToPrintServer"}
              };
        }
    }

    /// <summary>
    /// This setting allows auto-installation of drivers included with the operating system.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class InboxDriverAutoInstallation
    {
        readonly Dictionary<string, object> _properties;

        /// <summary>
        /// This class allows auto-installation of drivers included with the operating system.
        /// </summary>
        public InboxDriverAutoInstallation()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Gets and sets the value of the State field.
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Reading State before it has been set throws KeyNotFoundException.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// The method that validates the setting fields.
        /// </summary>
        public void Validate()
        {
        }

        /// <summary>
        /// Reads the setting metadata.
        /// </summary>
        /// <returns>The metadata for the setting.</returns>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) 
              { {@"ObrotroCategory", @"ICA\Printing\Drivers"},
                {@"default", @"true"},
                {@"UI_EnabledDisabled", @""},
                {@"ExternalName", @"InboxDriverAutoInstallation"},
                {@"sv", @"P=XD,7.0,7.15,B;"},
                {@"NamePrefix", @"PrintingPolicies"},
                {@"Template.Parameter.phase", @"$cpt:Phase.User"},
                {@"Template.Parameter.path", @"PrintingPolicies"},
                {@"Template.Parameter.name", @"AllowInboxDriverAutoInstall"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
                {@"Template.InternalName", @"AllowInboxDriverAutoInstall"}
              };
        }
    }

    /// <summary>
    /// This setting allows you to specify the behavior of auto-created printers that use the universal print server.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class UniversalPrintDriverUsage
    {
        readonly Dictionary<string, object> _properties;

        /// <summary>
        /// This class allows you to specify the behavior of auto-created printers that use the universal print server.
        /// </summary>
        public UniversalPrintDriverUsage()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Gets and sets the value of the StateDefault field.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // Reading State before it has been set throws KeyNotFoundException.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Gets and sets the value of the Value field.
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public UniversalPrintingOption Value
        {
            get
            {
                // When Value has never been set it reads as FallbackToUpd.
                if (!_properties.ContainsKey("Value"))
                {
                    return UniversalPrintingOption.FallbackToUpd;
                }
                return (UniversalPrintingOption)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        /// <summary>
        /// The method that validates the setting fields.
        /// </summary>
        public void Validate()
        {
        }

        /// <summary>
        /// Reads the setting metadata.
        /// </summary>
        /// <returns>The metadata for the setting.</returns>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) 
              { {@"ObrotroCategory", @"ICA\Printing\Drivers"},
                {@"LegacyName0", @"ICA\Printing\UniversalPrinting\UniversalPrinting"},
                {@"default", @"FallbackToUPD"},
                {@"enumerationType", @"UPDUsageEnum"},
                {@"EditUI", @"SimpleEnumeration"},
                {@"ExternalName", @"UniversalPrintDriverUsage"},
                {@"sv", @"P=XD,7.24,*,B;"},
                {@"NamePrefix", @"PrintingPolicies"},
                {@"Template.Parameter.phase", @"$cpt:Phase.User"},
                {@"Template.Parameter.path", @"PrintingPolicies"},
                {@"Template.Parameter.name", @"UPDUsage"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {@"Template.InternalName", @"UPDUsage"}
              };
        }
    }

    /// <summary>
    /// This setting controls automatic creation of the generic printer using the universal printing driver.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class GenericUniversalPrinterAutoCreation
    {
        readonly Dictionary<string, object> _properties;

        /// <summary>
        /// This class controls automatic creation of the generic printer using the universal printing driver.
        /// </summary>
        public GenericUniversalPrinterAutoCreation()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Gets and sets the value of the State field.
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Reading State before it has been set throws KeyNotFoundException.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// The method that validates the setting fields.
        /// </summary>
        public void Validate()
        {
        }

        /// <summary>
        /// Reads the setting metadata.
        /// </summary>
        /// <returns>The metadata for the setting.</returns>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) 
              { {@"ObrotroCategory", @"ICA\Printing\ClientPrinters"},
                {@"LegacyName0", @"ICA\Printing\UniversalPrinting\GenericUniversalPrinterAutoCreation"},
                {@"default", @"false"},
                {@"UI_EnabledDisabled", @""},
                {@"ExternalName", @"GenericUniversalPrinterAutoCreation"},
                {@"sv", @"P=XD,7.24,*,B;"},
                {@"RelatedSettings", @"UPDDriverPreference"},
                {@"NamePrefix", @"PrintingPolicies"},
                {@"Template.Parameter.phase", @"$cpt:Phase.User"},
                {@"Template.Parameter.path", @"PrintingPolicies"},
                {@"Template.Parameter.name", @"AutoCreateGenericUPDPrinter"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
                {@"Template.InternalName", @"AutoCreateGenericUPDPrinter"}
              };
        }
    }

    /// <summary>
    /// This setting controls printer creation log event type. It also specifies the control log error verbosity based on the user needs.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class AutoCreationEventLogPreference
    {
        readonly Dictionary<string, object> _properties;

        /// <summary>
        /// This class controls printer creation log event type. It also specifies the control log error verbosity based on the user needs.
        /// </summary>
        public AutoCreationEventLogPreference()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Gets and sets the value of the StateDefault field.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // Reading State before it has been set throws KeyNotFoundException.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Gets and sets the value of the Value field.
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public AutoCreationEventLogPreferenceOption Value
        {
            get
            {
                // When Value has never been set it reads as LogErrorsAndWarnings.
                if (!_properties.ContainsKey("Value"))
                {
                    return AutoCreationEventLogPreferenceOption.LogErrorsAndWarnings;
                }
                return (AutoCreationEventLogPreferenceOption)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        /// <summary>
        /// The method that validates the setting fields.
        /// </summary>
        public void Validate()
        {
        }

        /// <summary>
        /// Reads the setting metadata.
        /// </summary>
        /// <returns>The metadata for the setting.</returns>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) 
              { {@"ObrotroCategory", @"ICA\Printing"},
                {@"default", @"LogErrorsAndWarnings"},
                {@"enumerationType", @"ErrorLoggingPreferenceEnum"},
                {@"EditUI", @"SimpleEnumeration"},
                {@"ExternalName", @"AutoCreationEventLogPreference"},
                {@"sv", @"P=XD,7.24,*,B;"},
                {@"NamePrefix", @"PrintingPolicies"},
                {@"Template.Parameter.phase", @"$cpt:Phase.User"},
                {@"Template.Parameter.path", @"PrintingPolicies"},
                {@"Template.Parameter.name", @"ErrorLoggingPreference"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {@"Template.InternalName", @"ErrorLoggingPreference"}
              };
        }
    }

    /// <summary>
    /// This setting specifies when to use print preview.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class UniversalPrintingPreviewPreference
    {
        readonly Dictionary<string, object> _properties;

        /// <summary>
        /// This class specifies when to use print preview.
        /// </summary>
        public UniversalPrintingPreviewPreference()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Gets and sets the value of the StateDefault field.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // Reading State before it has been set throws KeyNotFoundException.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Gets and sets the value of the Value field.
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public UniversalPrintingPreviewPreferenceOption Value
        {
            get
            {
                // When Value has never been set it reads as NoPrintPreview.
                if (!_properties.ContainsKey("Value"))
                {
                    return UniversalPrintingPreviewPreferenceOption.NoPrintPreview;
                }
                return (UniversalPrintingPreviewPreferenceOption)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        /// <summary>
        /// The method that validates the setting fields.
        /// </summary>
        public void Validate()
        {
        }

        /// <summary>
        /// Reads the setting metadata.
        /// </summary>
        /// <returns>The metadata for the setting.</returns>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) 
              { {@"ObrotroCategory", @"ICA\Printing\UniversalPrinting"},
                {@"default", @"GenericOffAutoCreatedOff"},
                {@"enumerationType", @"UniversalPrintingPreviewPreferenceEnum"},
                {@"EditUI", @"SimpleEnumeration"},
                {@"sv", @"P=XD,7.24,*,B;"},
                {@"NamePrefix", @"PrintingPolicies"},
                {@"Template.Parameter.phase", @"$cpt:Phase.User"},
                {@"Template.Parameter.path", @"PrintingPolicies"},
                {@"Template.Parameter.name", @"UniversalPrintingPreviewPreference"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {@"Template.InternalName", @"UniversalPrintingPreviewPreference"}
              };
        }
    }

    /// <summary>
    /// This setting controls synchronous printer creation at sessions startups on Obrotro Receiver.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class WaitForPrintersToBeCreated
    {
        readonly Dictionary<string, object> _properties;

        /// <summary>
        /// This class controls synchronous printer creation at sessions startups on Obrotro Receiver.
        /// </summary>
        public WaitForPrintersToBeCreated()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Gets and sets the value of the State field.
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Reading State before it has been set throws KeyNotFoundException.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// The method that validates the setting fields.
        /// </summary>
        public void Validate()
        {
        }

        /// <summary>
        /// Reads the setting metadata.
        /// </summary>
        /// <returns>The metadata for the setting.</returns>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) 
              { {@"ObrotroCategory", @"ICA\Printing"},
                {@"default", @"false"},
                {@"UI_EnabledDisabled", @""},
                {@"ExternalName", @"WaitForPrintersToBeCreated"},
                {@"sv", @"P=XD,7.24,*,B;"},
                {@"NamePrefix", @"PrintingPolicies"},
                {@"Template.Parameter.phase", @"$cpt:Phase.User"},
                {@"Template.Parameter.path", @"PrintingPolicies"},
                {@"Template.Parameter.name", @"SynchronousCreate"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
                {@"Template.InternalName", @"SynchronousCreate"}
              };
        }
    }

    /// <summary>
    /// This setting allows to limit the DPI performance parameter of the Universal Print Driver on clients.
    /// The setting can be left unconfigured (it behaves like "Unlimited" option) or set to one of the available options.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class DPILimit
    {
        readonly Dictionary<string, object> _properties;

        /// <summary>
        /// This class allows to limit the DPI performance parameter of the Universal Print Driver on clients.
        /// The setting can be left unconfigured (it behaves like "Unlimited" option) or set to one of the available options.
        /// </summary>
        public DPILimit()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Gets and sets the value of the StateDefault field.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // Reading State before it has been set throws KeyNotFoundException.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Gets and sets the value of the Value field.
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public DPILimitEnum Value
        {
            get
            {
                // When Value has never been set it reads as Unlimited, which matches how an
                // unconfigured setting behaves.
                if (!_properties.ContainsKey("Value"))
                {
                    return DPILimitEnum.Unlimited;
                }
                return (DPILimitEnum)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        /// <summary>
        /// The method that validates the setting fields.
        /// </summary>
        public void Validate()
        {
        }

        /// <summary>
        /// Reads the setting metadata.
        /// </summary>
        /// <returns>The metadata for the setting.</returns>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) 
              { {@"ObrotroCategory", @"ICA\Printing\UniversalPrinting"},
                {@"default", @"Unlimited"},
                {@"enumerationType", @"DPILimitEnum"},
                {@"EditUI", @"SimpleEnumeration"},
                {@"sv", @"P=XD,7.24,*,B;"},
                {@"NamePrefix", @"PrintingPolicies"},
                {@"Template.Parameter.phase", @"$cpt:Phase.User"},
                {@"Template.Parameter.path", @"PrintingPolicies"},
                {@"Template.Parameter.name", @"DPILimit"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {@"Template.InternalName", @"DPILimit"}
              };
        }
    }

    /// <summary>
    /// This policy controls the image compression algorithm used by Universal Print Server and Universal Print Driver.
    /// When enabled, the policy specifies the allowed compression alogirhtm levels.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ImageCompressionLimit
    {
        readonly Dictionary<string, object> _properties;

        /// <summary>
        /// This class controls the image compression algorithm used by Universal Print Server and Universal Print Driver.
        /// When enabled, the policy specifies the allowed compression alogirhtm levels.
        /// </summary>
        public ImageCompressionLimit()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Gets and sets the value of the StateDefault field.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // Reading State before it has been set throws KeyNotFoundException.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Gets and sets the value of the Value field.
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public ImageCompressionTypeEnum Value
        {
            get
            {
                // When Value has never been set it reads as LosslessCompression.
                if (!_properties.ContainsKey("Value"))
                {
                    return ImageCompressionTypeEnum.LosslessCompression;
                }
                return (ImageCompressionTypeEnum)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        /// <summary>
        /// The method that validates the setting fields.
        /// </summary>
        public void Validate()
        {
        }

        /// <summary>
        /// Reads the setting metadata.
        /// </summary>
        /// <returns>The metadata for the setting.</returns>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) 
              { {@"ObrotroCategory", @"ICA\Printing\UniversalPrinting"},
                {@"default", @"LosslessCompression"},
                {@"enumerationType", @"ImageCompressionTypeEnum"},
                {@"EditUI", @"SimpleEnumeration"},
                {@"sv", @"P=XD,7.24,*,B;"},
                {@"NamePrefix", @"PrintingPolicies"},
                {@"Template.Parameter.phase", @"$cpt:Phase.User"},
                {@"Template.Parameter.path", @"PrintingPolicies"},
                {@"Template.Parameter.name", @"ImageCompressionLimit"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {@"Template.InternalName", @"ImageCompressionLimit"}
              };
        }
    }

    /// <summary>
    /// This setting specifies how to process EMF-based print jobs.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class EMFProcessingMode
    {
        readonly Dictionary<string, object> _properties;

        /// <summary>
        /// This class specifies how to process EMF-based print jobs.
        /// </summary>
        public EMFProcessingMode()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Gets and sets the value of the StateDefault field.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // Reading State before it has been set throws KeyNotFoundException.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Gets and sets the value of the Value field.
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public EMFProcessingModeTypeEnum Value
        {
            get
            {
                // When Value has never been set it reads as SpoolDirectlyToPrinter.
                if (!_properties.ContainsKey("Value"))
                {
                    return EMFProcessingModeTypeEnum.SpoolDirectlyToPrinter;
                }
                return (EMFProcessingModeTypeEnum)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        /// <summary>
        /// The method that validates the setting fields.
        /// </summary>
        public void Validate()
        {
        }

        /// <summary>
        /// Reads the setting metadata.
        /// </summary>
        /// <returns>The metadata for the setting.</returns>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) 
              { {@"ObrotroCategory", @"ICA\Printing\UniversalPrinting"},
                {@"default", @"SpoolDirectlyToPrinter"},
                {@"enumerationType", @"EMFProcessingModeTypeEnum"},
                {@"EditUI", @"SimpleEnumeration"},
                {@"sv", @"P=XD,7.24,*,B;"},
                {@"NamePrefix", @"PrintingPolicies"},
                {@"Template.Parameter.phase", @"$cpt:Phase.User"},
                {@"Template.Parameter.path", @"PrintingPolicies"},
                {@"Template.Parameter.name", @"EMFProcessingMode"},
                {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {@"Template.InternalName", @"EMFProcessingMode"}
              };
        }
    }
}
