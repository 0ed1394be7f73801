using System.ComponentModel;
using System;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea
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
        /// <summary>
        /// Not configured
        /// </summary>
        [EnumMember]
        NotConfigured = 0,
        /// <summary>
        /// Enabled
        /// </summary>
        [EnumMember]
        Enabled = 1,
        /// <summary>
        /// User Default
        /// </summary>
        [EnumMember]
        UseDefault = 2,
    }



    /// <summary>
    /// Is used to configure HDX Direct Mode
    /// </summary>
    /// 
    [DataContract]
    [Description(@"")]
    public enum HDXDirectModeEnum
    {
        /// <summary>
        /// Do not force port binding ( set Router Traversal mode to 2 )
        /// </summary>
        [EnumMember]
        [Description("Index=0")]
        InternalAndExternal = 1,
        /// <summary>
        /// Force traffic binding on internal port 1494 ( set Router Traversal mode to 0 )
        /// </summary>
        [EnumMember]
        [Description("Index=1")]
        InternalOnly = 0
    }


    /// <summary>
    /// HDXDataTransportEnum     
    /// Determines the HDX Native IP Transport
    /// </summary>
    [DataContract]
    [Description(@"")]
    public enum HdxDataTransportEnum
    {
        /// <summary>
        /// Preferred ( EDT first, Fallback to TCP if EDT fails )
        /// </summary>
        [EnumMember]
        [Description("Index=0")]
        Preferred = 2,
        /// <summary>
        /// Turn off EDT 
        /// </summary>
        [EnumMember]
        [Description("Index=1")]
        Off = 0,
        /// <summary>
        /// Diagnostic mode ( TCP only, display client's EDT capability as part of connection )
        /// </summary>
        [EnumMember]
        [Description("Index=2")]
        DiagnosticMode = 1,
    }

    /// <summary>
    /// Each value equals its bit count written in hex: 0x8 is 8, 0xf is 15, 0x10 is 16, 0x18 is 24,
    /// 0x20 is 32. There is no 0 member, so the default value is unnamed and DataContractSerializer
    /// will not write it.
    /// </summary>
    [DataContract]
    [Description(@"InternalName=ColorDepthEnum")]
    public enum ColorDepth
    {
        /// <summary>8 (256 colors)</summary>
        [EnumMember]
        [Description(@"InternalName=BitsPerPixel_8")]
        BitsPerPixel8 = 0x8,
        /// <summary>15 (65,536 colors)</summary>
        [EnumMember]
        [Description(@"InternalName=BitsPerPixel_15")]
        BitsPerPixel15 = 0xf,
        /// <summary>16 (65,536 colors)</summary>
        [EnumMember]
        [Description(@"InternalName=BitsPerPixel_16")]
        BitsPerPixel16 = 0x10,
        /// <summary>24 (16 million colors)</summary>
        [EnumMember]
        [Description(@"InternalName=BitsPerPixel_24")]
        BitsPerPixel24 = 0x18,
        /// <summary>32 (16 million colors)</summary>
        [EnumMember]
        [Description(@"InternalName=BitsPerPixel_32")]
        BitsPerPixel32 = 0x20,
    }

    /// <summary>
    /// Numbers rise with the protection listed: Basic is 1, logon-only RC5 is 2, then 40-, 56- and
    /// 128-bit are 3, 4 and 5. A greater number therefore names a stronger level. There is no 0
    /// member, so the default value is unnamed.
    /// </summary>
    [DataContract]
    [Description(@"InternalName=MinEncryptionLevelEnum")]
    public enum EncryptionLevel
    {
        /// <summary>Basic</summary>
        [EnumMember]
        Basic = 0x1,
        /// <summary>RC5 (All server-to-client also), Enable RC5 32 bit encryption to protect log on only (all server-client communication)</summary>
        [EnumMember]
        [Description(@"InternalName=RC5Login")]
        LogOn = 0x2,
        /// <summary>RC5 (40-bit), Enable RC5 40-bit encryption of log-on and user data</summary>
        [EnumMember]
        [Description(@"InternalName=RC540")]
        Bits40 = 0x3,
        /// <summary>RC5 (56-bit), Enable RC5 56-bit encryption of log-on and user data</summary>
        [EnumMember]
        [Description(@"InternalName=RC556")]
        Bits56 = 0x4,
        /// <summary>RC5 (128-bit), Enable RC5 128-bit encryption of log-on and user data</summary>
        [EnumMember]
        [Description(@"InternalName=RC5128")]
        Bits128 = 0x5,
    }

    /// <summary>
    /// The values 0 and 1 act as a yes/no. 0, the default, does not require authentication on
    /// reconnect.
    /// </summary>
    [DataContract]
    [Description(@"InternalName=ACRRequireAuthEnum")]
    public enum AutoClientReconnectAuthentication
    {
        /// <summary>Do not require authentication</summary>
        [EnumMember]
        [Description(@"InternalName=DoNotRequireAuth")]
        DoNotRequireAuthentication = 0,
        /// <summary>Require authentication</summary>
        [EnumMember]
        [Description(@"InternalName=RequireAuth")]
        RequireAuthentication = 1,
    }

    /// <summary>
    /// This has the same shape as the one above: 0, the default, leaves auto reconnect events
    /// unlogged.
    /// </summary>
    [DataContract]
    [Description(@"InternalName=ACRLogEventsEnum")]
    public enum AutoClientReconnectLoggingOption
    {
        /// <summary>Do not log auto reconnect events</summary>
        [EnumMember]
        [Description(@"InternalName=DoNotLogACREvents")]
        DoNotLogAutoReconnectEvents = 0,
        /// <summary>Log auto reconnect events</summary>
        [EnumMember]
        [Description(@"InternalName=LogACREvents")]
        LogAutoReconnectEvents = 1,
    }

    /// <summary>
    /// Disabled is 0 and therefore the default. DirectConnectionsOnly at 2 is a third choice, so
    /// this cannot be treated as a boolean.
    /// </summary>
    [DataContract]
    [Description(@"")]
    public enum SecureHDXEnum
    {
        /// <summary>HDX Secure Ticket Authority Disabled</summary>
        [EnumMember]
        Disabled = 0,
        /// <summary>HDX Secure Ticket Authority Enabled</summary>
        [EnumMember]
        Enabled = 1,
        /// <summary>HDX Secure Ticket Authority DirectConnectionsOnly</summary>
        [EnumMember]
        DirectConnectionsOnly = 2,
    }

    /// <summary>
    /// send keep-alive
    /// </summary>
    [DataContract]
    [Description(@"InternalName=SendIcaKeepAliveEnum")]
    public enum KeepAlive
    {
        /// <summary>No</summary>
        [EnumMember]
        DoNotSendKeepAlives = 0,
        /// <summary>Yes</summary>
        [EnumMember]
        SendKeepAlives = 1,
    }

}
