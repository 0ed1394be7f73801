using System.ComponentModel;
using System;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.Graphics
{
    /// <summary>
    /// Used to configure simple settings which have only two values, i.e., Enabled and Disabled ( besides Not Configured )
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
    /// Used to configure simple settings which have only two values, i.e., Allowed and Prohibited ( besides Not Configured )
    /// </summary>
    [DataContract]
    [Description(@"IsState")]
    public enum StateAllowed
    {
        /// <summary>Not configured</summary>
        [EnumMember]
        NotConfigured = 0,
        /// <summary>Allowed</summary>
        [EnumMember]
        Allowed = 1,
        /// <summary>Prohibited</summary>
        [EnumMember]
        Prohibited = 2,
    }

    /// <summary>
    /// Used to configure simple settings which have only two states, i.e., Enabled and Use Default ( besides Not Configured )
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
        /// <summary>UseDefault</summary>
        [EnumMember]
        UseDefault = 2,
    }

    /// <summary>
    /// The type and member tags hold names such as SPEEDFLASH_ON that differ from the member names.
    /// Renaming a member changes what DataContract serialization writes but leaves its tag as it
    /// is, and editing a tag does not touch serialized data. NoOptimization is 0 and so is the
    /// default. The numbers follow the tag order: off is 0, all connections is 1, low bandwidth is
    /// 2.
    /// </summary>
    [DataContract]
    [Description(@"InternalName=EnumSpeedFlash")]
    public enum FlashOptimization
    {
        /// <summary>SpeedFlash off</summary>
        [EnumMember]
        [Description(@"InternalName=SPEEDFLASH_OFF")]
        NoOptimization = 0,
        /// <summary>SpeedFlash on</summary>
        [EnumMember]
        [Description(@"InternalName=SPEEDFLASH_ON")]
        AllConnections = 1,
        /// <summary>low bandwidth</summary>
        [EnumMember]
        [Description(@"InternalName=SPEEDFLASH_LOWBW")]
        RestrictedBandwidth = 2,
    }


    /// <summary>
    /// Visual quality options
    /// </summary>        
    [DataContract]
    [Description("")]
    public enum EnumVisualQuality
    {
        /// <summary>
        /// Always use lossless
        /// </summary>
        [EnumMember]
        AlwaysLossless = 0,
        /// <summary>
        /// Build to lossless
        /// </summary>
        [EnumMember]
        BuildToLossless,
        /// <summary>
        /// High (JPEG quality: low)
        /// </summary>
        [EnumMember]
        High,
        /// <summary>
        /// Medium (JPEG quality: normal)
        /// </summary>
        [EnumMember]
        Medium,
        /// <summary>
        /// Low (JPEG quality: high)
        /// </summary>
        [EnumMember]
        Low
    }

    /// <summary>
    /// Is used to determine value of lossy compression
    /// </summary>        
    [DataContract]
    [Description(@"InternalName=EnumLossy")]
    public enum LossyCompressionLevelOption
    {
        /// <summary>
        /// Never use lossy compression, use other quality options
        /// </summary>
        [EnumMember]
        [Description(@"InternalName=LOSSY_COMPRESSION_NONE")]
        None = 0,
        /// <summary>
        /// Low
        /// </summary>
        [EnumMember]
        [Description(@"InternalName=LOSSY_COMPRESSION_LOW")]
        Low,
        /// <summary>
        /// Medium
        /// </summary>
        [EnumMember]
        [Description(@"InternalName=LOSSY_COMPRESSION_MEDIUM")]
        Medium,
        /// <summary>
        /// High
        /// </summary>
        [EnumMember]
        [Description(@"InternalName=LOSSY_COMPRESSION_HIGH")]
        High
    }


    /// <summary>
    /// Determines the Progressive Compression level.
    /// </summary>        
    [DataContract]
    [Description(@"InternalName=EnumProgressiveCompressionLevel")]
    public enum ProgressiveCompressionLevelOption
    {
        /// <summary>
        /// No Progressive Compression
        /// </summary>
        [EnumMember]
        None = 0,
        /// <summary>
        /// Ultra high
        /// </summary>
        [EnumMember]
        UltraHigh = 2,
        /// <summary>
        /// Very high
        /// </summary>
        [EnumMember]
        VeryHigh,
        /// <summary>
        /// High
        /// </summary>
        [EnumMember]
        High,
        /// <summary>
        /// Medium
        /// </summary>
        [EnumMember]
        Medium,
        /// <summary>
        /// Low
        /// </summary>
        [EnumMember]
        Low
    }


    /// <summary>
    /// Determines the Adaptive Display JPEG Quality level.
    /// </summary>        
    [DataContract]
    [Description(@"InternalName=EnumAdaptiveDisplayJpegQuality")]
    public enum AdaptiveDisplayJpegQualityOption
    {
        /// <summary>
        /// Ultra High
        /// </summary>
        [EnumMember]
        [Description("Index=0")]
        UltraHigh = 3,
        /// <summary>
        /// Very High
        /// </summary>
        [EnumMember]
        [Description("Index=1")]
        VeryHigh = 4,
        /// <summary>
        /// High
        /// </summary>
        [EnumMember]
        [Description("Index=2")]
        High = 1,
        /// <summary>
        /// Normal
        /// </summary>
        [EnumMember]
        [Description("Index=3")]
        Normal = 0,
        /// <summary>
        /// Low
        /// </summary>
        [EnumMember]
        [Description("Index=4")]
        Low = 2
    }


    /// <summary>
    /// Is used to determine value of Watermark style used on server to superimpose the user's client IP address on the client's screen
    /// </summary>
    [DataContract]
    [Description("")]
    public enum EnumWatermarkStyle
    {
        /// <summary>
        /// Style 1
        /// </summary>
        [EnumMember]
        StyleMultiple,
        /// <summary>
        /// Style 2
        /// </summary>
        [EnumMember]
        StyleSingle
    }


    /// <summary>
    /// Which video codec to use when remoting (DeliveryGraphicsRemotingAdmx)
    /// </summary>
    /// 
    [DataContract]
    [Description("")]
    public enum EnumVideoCodecUsage
    {
        /// <summary>
        /// Use video codec for compression
        /// </summary>
        [EnumMember]
        UseVideoCodecIfAvailable = 0,
        /// <summary>
        /// Do not use video codec for compression
        /// </summary>
        [EnumMember]
        DoNotUseVideoCodec = 1,
        /// <summary>
        /// Only use video codec for compression
        /// </summary>
        [EnumMember]
        UseVideoCodecIfPreferred = 2,
        /// <summary>
        /// Use video codec when preferred; for activated changing regions
        /// </summary>
        [EnumMember]
        ActivelyChangingRegions = 3
    }


    /// <summary>
    /// Preferred color depth
    /// </summary>
    /// 
    [DataContract]
    [Description("")]
    public enum EnumPreferredColorDepth
    {
        /// <summary>
        /// 24 bit per pixel
        /// </summary>
        [EnumMember]
        [Description("Index=0")]
        ColorDepth24Bit = 1,
        /// <summary>
        /// 16 bit per pixel
        /// </summary>
        [EnumMember]
        [Description("Index=1")]
        ColorDepth16Bit = 0,
        /// <summary>
        /// 8 bit per pixel
        /// </summary>
        [EnumMember]
        [Description("Index=2")]
        ColorDepth8Bit = 2
    }


    /// <summary>
    /// ColorDepth is 0, so an unset value prefers degrading colour depth first. The tags
    /// DEGRADE_COLOR_DEPTH_FIRST and DEGRADE_RESOLUTION_FIRST are independent of the member names,
    /// so keep them unchanged when renaming members. Keep the numbers 0 and 1 fixed wherever the
    /// value is kept as an integer.
    /// </summary>
    [DataContract]
    [Description(@"InternalName=EnumDisplayDegrade")]
    public enum DisplayDegradePreferenceOption
    {
        /// <summary>
        /// Color depth first
        /// </summary>
        [EnumMember]
        [Description(@"InternalName=DEGRADE_COLOR_DEPTH_FIRST")]
        ColorDepth = 0,
        /// <summary>
        /// Resolution first
        /// </summary>
        [EnumMember]
        [Description(@"InternalName=DEGRADE_RESOLUTION_FIRST")]
        Resolution = 1
    }




    /// <summary>
    /// TWAIN Compression Level for ADM
    /// </summary>
    /// 
    [DataContract]
    [Description("InternalName=EnumTWAINCompressionLevel")]
    public enum TwainCompressionLevelOption
    {
        /// <summary>
        /// None
        /// </summary>
        [EnumMember]
        None,
        /// <summary>
        /// Low
        /// </summary>
        [EnumMember]
        Low = 1,
        /// <summary>
        /// Medium
        /// </summary>
        [EnumMember]
        Medium = 2,
        /// <summary>
        /// High
        /// </summary>
        [EnumMember]
        High = 3,
    }

}
