using System.ComponentModel;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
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
    /// Is used to configure simple settings which have only two values, i.e., Allowed and Prohibited ( besides Not Configured )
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
        /// <summary>UseDefault</summary>
        [EnumMember]
        UseDefault = 2,
    }

    /// <summary>
    /// Values after Unconfigured are implicit: SmallContent is 1, SmallContentWRedirection is 2,
    /// NoServerSide is 3. Inserting a member in the middle renumbers every member after it.
    /// </summary>
    [DataContract]
    [Description("")]
    public enum EnumHDXFlashLoadManagement
    {
        /// <summary>
        /// Do not configure HDX Flash Load Management 
        /// </summary>
        [EnumMember]
        Unconfigured = 0,
        /// <summary>
        /// Processes small initial content on the server; redirects other large content to the client
        /// </summary>
        [EnumMember]
        SmallContent,
        /// <summary>
        /// Processes small initial content on the server; redirects other large content (including SWF files) to the client
        /// </summary>
        [EnumMember]
        SmallContentWRedirection,
        /// <summary>
        /// Do not use server-side content fetching
        /// </summary>
        [EnumMember]
        NoServerSide
    }

    /// <summary>
    /// Numbering is implicit: SFSR is 1, SFCR is 2, CFCR is 3. Adding a member anywhere but the end
    /// shifts these numbers.
    /// </summary>
    [DataContract]
    [Description("")]
    public enum EnumVideoLoadManagement
    {
        /// <summary>
        /// Do not configure HDX Flash Video Load Management 
        /// </summary>
        [EnumMember]
        Unconfigured = 0,
        /// <summary>
        /// Server-fetch-server-render
        /// </summary>
        [EnumMember]
        SFSR,
        /// <summary>
        /// Server-fetch client-render
        /// </summary>
        [EnumMember]
        SFCR,
        /// <summary>
        /// Client-fetch client-render
        /// </summary>
        [EnumMember]
        CFCR,
    }

    /// <summary>
    /// Audio Quality for ADM
    /// </summary>        
    [DataContract]
    [Description(@"InternalName=EnumSoundQuality")]
    public enum AudioQualityOption
    {
        /// <summary>
        /// Low Quality with Lowest Bandwith Consumption (22 kbit/s) 
        /// </summary>
        [EnumMember]
        Low = 0,
        /// <summary>
        /// Medium Quality with Moderate Bandwith Consumption (44 kbit/s)
        /// </summary>
        [EnumMember]
        Medium = 1,
        /// <summary>
        /// High Quality with Higher Bandwith Consumption (101 kbit/s)
        /// </summary>
        [EnumMember]
        High = 2
    }

    /// <summary>
    /// The Index tags set display order, which differs from the values. Block shows first but is 2,
    /// Disable is 0, and Enable is 1. Keep the value, not the position in the list.
    /// </summary>
    [DataContract]
    [Description(@"InternalName=EnumFlashBehavior")]
    public enum FlashBehaviorOption
    {
        /// <summary>
        /// Prevent Flash files from being played
        /// </summary>
        [EnumMember]
        [Description(@"Index=0")]
        Block = 2,
        /// <summary>
        /// Do not enhance Flash content
        /// </summary>
        [EnumMember]
        [Description(@"Index=1")]
        Disable = 0,
        /// <summary>
        /// Enhance Flash
        /// </summary>
        [EnumMember]
        [Description(@"Index=2")]
        Enable = 1
    }

    /// <summary>
    /// A larger number means a lower resolution: P1080 is 1 and P240 is 5, with 0 unconfigured.
    /// Comparing numbers does not rank quality from low to high.
    /// </summary>
    [DataContract]
    [Description(@"InternalName=EnumTranscodingVideoQuality")]
    public enum TranscodingVideoQualityOption
    {
        /// <summary>
        /// Unconfigured 
        /// </summary>
        [EnumMember]
        Unconfigured = 0,
        /// <summary>
        /// 1080p
        /// </summary>
        [EnumMember]
        P1080 = 1,
        /// <summary>
        /// 720p
        /// </summary>
        [EnumMember]
        P720 = 2,
        /// <summary>
        /// 480p
        /// </summary>
        [EnumMember]
        P480 = 3,
        /// <summary>
        /// 380p
        /// </summary>
        [EnumMember]
        P380 = 4,
        /// <summary>
        /// 240p
        /// </summary>
        [EnumMember]
        P240 = 5
    }
}
