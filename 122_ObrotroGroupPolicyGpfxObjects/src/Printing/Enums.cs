using System.ComponentModel;
using System;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{
    /// <summary>
    /// Is used to configure simple settings which have only two values, i.e., Enabled and Disabled ( besides Not Configured )
    /// </summary>
    [DataContract]
    [Description(@"IsState")]
    public enum State
    {
        /// <summary>Not configured</summary>
        [EnumMember]
        NotConfigured = 0,
        /// <summary>Enabled</summary>
        [EnumMember]
        Enabled = 1,
        /// <summary>Disabled</summary>
        [EnumMember]
        Disabled = 2,
    }


    /// <summary>
    /// Is used to configure simple settings which have only two states, i.e., Enabled and Use Default ( besides Not Configured )
    /// </summary>
    [DataContract]
    [Description(@"IsState")]
    public enum StateDefault
    {
        /// <summary>Not configured</summary>
        [EnumMember]
        NotConfigured = 0,
        /// <summary>Enabled</summary>
        [EnumMember]
        Enabled = 1,
        /// <summary>User Default</summary>
        [EnumMember]
        UseDefault = 2,
    }


    /// <summary>
    /// Client printer mapping
    /// </summary>
    [DataContract]
    [Description(@"InternalName=AutoCreateClientPrintersEnum")]
    public enum AutoCreateClientPrinters
    {
        /// <summary>None</summary>
        [EnumMember]
        [Description(@"InternalName=None")]
        DoNotAutoCreate = 0,
        /// <summary>Default Only </summary>
        [EnumMember]
        [Description(@"InternalName=DefaultOnly")]
        DefaultPrinterOnly = 1,
        /// <summary>Local Only</summary>
        [EnumMember]
        [Description(@"InternalName=LocalOnly")]
        LocalPrintersOnly = 2,
        /// <summary>All</summary>
        [EnumMember]
        [Description(@"InternalName=All")]
        AllPrinters = 3,
    }

    /// <summary>
    /// Client Printer's DPI Limit
    /// </summary>
    [DataContract]
    [Description("")]
    public enum DPILimitEnum
    {
        /// <summary>Draft / 150 dpi.</summary>
        [EnumMember]
        [Description(@"Index=0")]
        Draft = 150,
        /// <summary>Low resolution / 300 dpi.</summary>
        [EnumMember]
        [Description(@"Index=1")]
        LowResolution = 300,
        /// <summary>Medium resolution / 600 dpi.</summary>
        [EnumMember]
        [Description(@"Index=2")]
        MediumResolution = 600,
        /// <summary>High resolution / 1200 dpi.</summary>
        [EnumMember]
        [Description(@"Index=3")]
        HighResolution = 1200,
        /// <summary>Unlimited / No limit set.</summary>
        [EnumMember]
        [Description(@"Index=4")]
        Unlimited = 0
    }

    /// <summary>
    /// Defines the maximum spooler error logging preference of the Auto Created Printer.
    /// </summary>   
    [DataContract]
    [Description(@"InternalName=ErrorLoggingPreferenceEnum")]
    public enum AutoCreationEventLogPreferenceOption
    {
        /// <summary>Log errors only</summary>
        [EnumMember]
        LogErrorsOnly = 0,
        /// <summary>Log errors and warnings</summary>
        [EnumMember]
        LogErrorsAndWarnings = 1,
        /// <summary>Do not log</summary>
        [EnumMember]
        DoNotLog = 2
    }

    /// <summary>
    /// EMF processing mode
    /// </summary>        
    [DataContract]
    [Description("")]
    public enum EMFProcessingModeTypeEnum
    {
        /// <summary>
        /// Spool directly to printer
        /// </summary>
        [EnumMember]
        [Description(@"Index=1")]
        SpoolDirectlyToPrinter = 0,       
        /// <summary>
        /// Reprocess EMFs for printer
        /// </summary>        
        [EnumMember]
        [Description(@"Index=0")]
        ReprocessEMFsForPrinter = 1        
    }

    /// <summary>
    /// Is used to configure client printer names     
    /// </summary>
    [DataContract]
    [Description(@"InternalName=ClientPrinterNamesEnum")]
    public enum ClientPrinterNamesOption
    {
        /// <summary>
        /// Standard printer names.
        /// </summary>
        [EnumMember]
        StandardPrinterNames = 0,
        /// <summary>
        /// Legacy printer names.
        /// </summary>
        [EnumMember]
        LegacyPrinterNames
    }
    /// <summary>
    /// Crypto Compliance Setting Enum
    /// </summary>
    /// 
    [DataContract]
    [Description("")]
    public enum CryptoComplianceModeEnum
    {
        /// <summary>
        /// inherits the current behavior for versions before XA710
        /// </summary>
        [EnumMember]
        OPEN,
        /// <summary>
        /// FIPS 140-2 and SP 800-52 compliant
        /// </summary>
        [EnumMember]
        SP800_52
      
    }
}
