namespace Obrotro.GroupPolicy.GpfxObjects.Resources {
    /// <summary>
    ///  A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExPublicStatic", "6.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("General", "SA1649:File name should match first type name", Justification="Must match the resource file name")]
    public sealed class UserExperience {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Globalization.CultureInfo _culture;
        
        static UserExperience() {
            _resourceManager = new global::System.Resources.ResourceManager("Obrotro.GroupPolicy.GpfxObjects.Resources.UserExperience", typeof(UserExperience).Assembly);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        private UserExperience() {
        }
        
        /// <summary>
        ///  Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///  Overrides the current thread's CurrentUICulture property for all
        ///  resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _culture;
            }
            set {
                _culture = value;
            }
        }
#region Strongly-typed resource properties
        
        /// <summary>
        ///  Looks up a localized string similar to Time Zone Control.
        /// </summary>
        public static string Category_TimeZoneControl {
            get {
                return UserExperience.RawResources.Category_TimeZoneControl;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to File Redirection.
        /// </summary>
        public static string Category_FileRedirection {
            get {
                return UserExperience.RawResources.Category_FileRedirection;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Desktop UI.
        /// </summary>
        public static string Category_DesktopUI {
            get {
                return UserExperience.RawResources.Category_DesktopUI;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to ICA.
        /// </summary>
        public static string Category_ICA {
            get {
                return UserExperience.RawResources.Category_ICA;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to This policy allows the VDA to approximately estimate the local time when session reliability is enabled..
        /// </summary>
        public static string AllowLocalTimeEstimation_Explanation {
            get {
                return UserExperience.RawResources.AllowLocalTimeEstimation_Explanation;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Allows local time estimation when session reliability is enabled.
        /// </summary>
        public static string AllowLocalTimeEstimation_Name {
            get {
                return UserExperience.RawResources.AllowLocalTimeEstimation_Name;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to This policy specifies whether to enable animated effects for menus and other windows when user connects to a VDA..
        /// </summary>
        public static string AllowMenuAnimation_Explanation {
            get {
                return UserExperience.RawResources.AllowMenuAnimation_Explanation;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Allows menu animation.
        /// </summary>
        public static string AllowMenuAnimation_Name {
            get {
                return UserExperience.RawResources.AllowMenuAnimation_Name;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to This policy enables &amp;quot;server file type association&amp;quot;, where file types opened in applications running in a client session may be handed seamlessly to applications running in the VDA, based on the file type associations in place on the VDA, rather than those on the client device..
        /// </summary>
        public static string AllowServerFTA_Explanation {
            get {
                return UserExperience.RawResources.AllowServerFTA_Explanation;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Allows dynamic file type association support.
        /// </summary>
        public static string AllowServerFTA_Name {
            get {
                return UserExperience.RawResources.AllowServerFTA_Name;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to This policy specifies whether to map special client device folders to the session..
        /// </summary>
        public static string AllowSpecialFolderRedirection_Explanation {
            get {
                return UserExperience.RawResources.AllowSpecialFolderRedirection_Explanation;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Allows special folder redirection.
        /// </summary>
        public static string AllowSpecialFolderRedirection_Name {
            get {
                return UserExperience.RawResources.AllowSpecialFolderRedirection_Name;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to This policy specifies whether to add the wallpaper to user&apos;s session when user connects to a VDA..
        /// </summary>
        public static string AllowWallPaper_Explanation {
            get {
                return UserExperience.RawResources.AllowWallPaper_Explanation;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Allows wallpaper.
        /// </summary>
        public static string AllowWallPaper_Name {
            get {
                return UserExperience.RawResources.AllowWallPaper_Name;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Client Devices.
        /// </summary>
        public static string Category_ClientDevices {
            get {
                return UserExperience.RawResources.Category_ClientDevices;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Content Redirection.
        /// </summary>
        public static string Category_ContentRedirection {
            get {
                return UserExperience.RawResources.Category_ContentRedirection;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Drives.
        /// </summary>
        public static string Category_Drives {
            get {
                return UserExperience.RawResources.Category_Drives;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Desired Resources.
        /// </summary>
        public static string Category_Resources {
            get {
                return UserExperience.RawResources.Category_Resources;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to User Workspace Experience.
        /// </summary>
        public static string Category_UserWorkspace {
            get {
                return UserExperience.RawResources.Category_UserWorkspace;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Use client time zone.
        /// </summary>
        public static string UseLocalTimeofClientEnum_useClientTimeZone {
            get {
                return UserExperience.RawResources.UseLocalTimeofClientEnum_useClientTimeZone;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Use server time zone.
        /// </summary>
        public static string UseLocalTimeofClientEnum_useServerTimeZone {
            get {
                return UserExperience.RawResources.UseLocalTimeofClientEnum_useServerTimeZone;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to This policy specifies whether to display the user&apos;s local time on the desktop by configuring the time zone mapping capability.
        ///
        ///* When setting is disabled, the server time zone is used. The Controller usually updates its time zone according to the user device. Therefore, the client time zone is typically used on the server.
        ///* If this policy setting isn&apos;t configured, use client time zone is disabled by default..
        /// </summary>
        public static string UseLocalTimeOfClient_Explanation {
            get {
                return UserExperience.RawResources.UseLocalTimeOfClient_Explanation;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Use client time zone.
        /// </summary>
        public static string UseLocalTimeOfClient_Name {
            get {
                return UserExperience.RawResources.UseLocalTimeOfClient_Name;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to This policy allows dragging the contents of a window by using a mouse..
        /// </summary>
        public static string ViewWindowContentsWhileDragging_Explanation {
            get {
                return UserExperience.RawResources.ViewWindowContentsWhileDragging_Explanation;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Shows window contents while dragging.
        /// </summary>
        public static string ViewWindowContentsWhileDragging_Name {
            get {
                return UserExperience.RawResources.ViewWindowContentsWhileDragging_Name;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Use dynamic file type association.
        /// </summary>
        public static string AllowServerFTA_AllowedDescription {
            get {
                return UserExperience.RawResources.AllowServerFTA_AllowedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Use default file type association.
        /// </summary>
        public static string AllowServerFTA_ProhibitedDescription {
            get {
                return UserExperience.RawResources.AllowServerFTA_ProhibitedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Show wallpaper.
        /// </summary>
        public static string AllowWallPaper_AllowedDescription {
            get {
                return UserExperience.RawResources.AllowWallPaper_AllowedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Hide wallpaper.
        /// </summary>
        public static string AllowWallPaper_ProhibitedDescription {
            get {
                return UserExperience.RawResources.AllowWallPaper_ProhibitedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Enable menu animation.
        /// </summary>
        public static string AllowMenuAnimation_AllowedDescription {
            get {
                return UserExperience.RawResources.AllowMenuAnimation_AllowedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Disable menu animation.
        /// </summary>
        public static string AllowMenuAnimation_ProhibitedDescription {
            get {
                return UserExperience.RawResources.AllowMenuAnimation_ProhibitedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Show window contents while dragging.
        /// </summary>
        public static string ViewWindowContentsWhileDragging_AllowedDescription {
            get {
                return UserExperience.RawResources.ViewWindowContentsWhileDragging_AllowedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Hide window contents while dragging.
        /// </summary>
        public static string ViewWindowContentsWhileDragging_ProhibitedDescription {
            get {
                return UserExperience.RawResources.ViewWindowContentsWhileDragging_ProhibitedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Enable special folder redirection.
        /// </summary>
        public static string AllowSpecialFolderRedirection_AllowedDescription {
            get {
                return UserExperience.RawResources.AllowSpecialFolderRedirection_AllowedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Disable special folder redirection.
        /// </summary>
        public static string AllowSpecialFolderRedirection_ProhibitedDescription {
            get {
                return UserExperience.RawResources.AllowSpecialFolderRedirection_ProhibitedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Enable local time estimation.
        /// </summary>
        public static string AllowLocalTimeEstimation_AllowedDescription {
            get {
                return UserExperience.RawResources.AllowLocalTimeEstimation_AllowedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Disable local time estimation.
        /// </summary>
        public static string AllowLocalTimeEstimation_ProhibitedDescription {
            get {
                return UserExperience.RawResources.AllowLocalTimeEstimation_ProhibitedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to This policy specifies whether to use server-side rendering or client-side rendering to decode optimized Aero content. The overall user experience is affected by the client device capabilities and network bandwidth..
        /// </summary>
        public static string AeroRedirection_Explanation {
            get {
                return UserExperience.RawResources.AeroRedirection_Explanation;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Redirects audio and video content.
        /// </summary>
        public static string AeroRedirection_Name {
            get {
                return UserExperience.RawResources.AeroRedirection_Name;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Maximum.
        /// </summary>
        public static string GraphicsQualityEnum_High {
            get {
                return UserExperience.RawResources.GraphicsQualityEnum_High;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Lossless.
        /// </summary>
        public static string GraphicsQualityEnum_Lossless {
            get {
                return UserExperience.RawResources.GraphicsQualityEnum_Lossless;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Low.
        /// </summary>
        public static string GraphicsQualityEnum_Low {
            get {
                return UserExperience.RawResources.GraphicsQualityEnum_Low;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Medium.
        /// </summary>
        public static string GraphicsQualityEnum_Medium {
            get {
                return UserExperience.RawResources.GraphicsQualityEnum_Medium;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to This policy specifies graphics and image quality for optimized Aero redirection. If you change this policy setting after session launch, close and relaunch the session for changes to take effect..
        /// </summary>
        public static string GraphicsQuality_Explanation {
            get {
                return UserExperience.RawResources.GraphicsQuality_Explanation;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Graphics quality.
        /// </summary>
        public static string GraphicsQuality_Name {
            get {
                return UserExperience.RawResources.GraphicsQuality_Name;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Allows the use of client&apos;s Location Services.
        /// </summary>
        public static string AllowLocationServices_Explanation {
            get {
                return UserExperience.RawResources.AllowLocationServices_Explanation;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Use Location Services.
        /// </summary>
        public static string AllowLocationServices_Name {
            get {
                return UserExperience.RawResources.AllowLocationServices_Name;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Client Sensors.
        /// </summary>
        public static string Category_ClientSensors {
            get {
                return UserExperience.RawResources.Category_ClientSensors;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Location.
        /// </summary>
        public static string Category_Location {
            get {
                return UserExperience.RawResources.Category_Location;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Automatically bring up the keyboard.
        /// </summary>
        public static string AllowAutoKeyboardPopUp_AllowedDescription {
            get {
                return UserExperience.RawResources.AllowAutoKeyboardPopUp_AllowedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to This policy determines whether to dynamically show the keyboard on the client when user is using a virtual desktop.
        ///
        ///This policy takes precedence over the following configuration:
        ///1. Obrotro Policy AltCtrlTilde (available in Obrotro Virtual Apps and Desktops 1808 and earlier)
        ///2. Obrotro Policy Keyboard Control: Automatically bring up the keyboard (available since Obrotro Virtual Apps and Desktops 1811).
        ///Restart the session for changes to take effect..
        /// </summary>
        public static string AllowAutoKeyboardPopUp_Explanation {
            get {
                return UserExperience.RawResources.AllowAutoKeyboardPopUp_Explanation;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Client side keyboard pop up auto show.
        /// </summary>
        public static string AllowAutoKeyboardPopUp_Name {
            get {
                return UserExperience.RawResources.AllowAutoKeyboardPopUp_Name;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Do not automatically bring up the keyboard.
        /// </summary>
        public static string AllowAutoKeyboardPopUp_ProhibitedDescription {
            get {
                return UserExperience.RawResources.AllowAutoKeyboardPopUp_ProhibitedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Enable combobox remoting for  (Controlled by policy).
        /// </summary>
        public static string AllowComboBoxRemoting_AllowedDescription {
            get {
                return UserExperience.RawResources.AllowComboBoxRemoting_AllowedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to This policy determines whether to enable or disable rendering combo boxes locally on the client device.
        ///
        ///WARNING: If you modify the settings of this policy, the Receiver for Windows may exhibit unexpected behavior. Consult with your Obrotro Services representative before applying this policy..
        /// </summary>
        public static string AllowComboboxRemoting_Explanation {
            get {
                return UserExperience.RawResources.AllowComboboxRemoting_Explanation;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Client side combobox remoting (not recommended).
        /// </summary>
        public static string AllowComboboxRemoting_Name {
            get {
                return UserExperience.RawResources.AllowComboboxRemoting_Name;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Disable combobox remoting for  (Controlled by policy).
        /// </summary>
        public static string AllowComboBoxRemoting_ProhibitedDescription {
            get {
                return UserExperience.RawResources.AllowComboBoxRemoting_ProhibitedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Allow location service for .
        /// </summary>
        public static string AllowLocationServices_AllowedDescription {
            get {
                return UserExperience.RawResources.AllowLocationServices_AllowedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Prohibit location service for .
        /// </summary>
        public static string AllowLocationServices_ProhibitedDescription {
            get {
                return UserExperience.RawResources.AllowLocationServices_ProhibitedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Mobile Experience.
        /// </summary>
        public static string Category_MobileExperience {
            get {
                return UserExperience.RawResources.Category_MobileExperience;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to This policy controls whether Obrotro Virtual Apps and Desktops automatically switches to the mobile user experience when a user connects from a mobile device (such as a smartphone or tablet)..
        /// </summary>
        public static string EnableMobileDesktop_Explanation {
            get {
                return UserExperience.RawResources.EnableMobileDesktop_Explanation;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Use the mobile experience.
        /// </summary>
        public static string EnableMobileDesktop_Name {
            get {
                return UserExperience.RawResources.EnableMobileDesktop_Name;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Allow Mobile Experience.
        /// </summary>
        public static string EnableMobileDesktop_AllowedDescription {
            get {
                return UserExperience.RawResources.EnableMobileDesktop_AllowedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Prohibit Mobile Experience.
        /// </summary>
        public static string EnableMobileDesktop_ProhibitedDescription {
            get {
                return UserExperience.RawResources.EnableMobileDesktop_ProhibitedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Allow Windows tablet mode.
        /// </summary>
        public static string TabletModeToggle_AllowedDescription {
            get {
                return UserExperience.RawResources.TabletModeToggle_AllowedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to This policy determines whether users can toggle between Windows Tablet mode and Windows Desktop mode.
        ///
        ///Note: 
        ///
        ///* This policy always uses the Tablet user interface when the client device is a Windows Tablet or Windows 10 Convertible device in Tablet mode for all connections.
        ///* Users can enable or disable the Windows Tablet user interface by modifying this policy and restarting their session..
        /// </summary>
        public static string TabletModeToggle_Explanation {
            get {
                return UserExperience.RawResources.TabletModeToggle_Explanation;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Prohibit Windows tablet mode.
        /// </summary>
        public static string TabletModeToggle_ProhibitedDescription {
            get {
                return UserExperience.RawResources.TabletModeToggle_ProhibitedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Allow or prohibit Windows tablet mode.
        /// </summary>
        public static string TabletModeToggle_Name {
            get {
                return UserExperience.RawResources.TabletModeToggle_Name;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Restore server time for .
        /// </summary>
        public static string RestoreServerTime_AllowedDescription {
            get {
                return UserExperience.RawResources.RestoreServerTime_AllowedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to This policy may be helpful in troubleshooting. It determines whether to restore user device time to server time after the session is reconnected.
        ///
        ///This policy is available since Obrotro Virtual Apps and Desktops 1808..
        /// </summary>
        public static string RestoreServerTime_Explanation {
            get {
                return UserExperience.RawResources.RestoreServerTime_Explanation;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Restore server time for  after the session is reconnected (not recommended).
        /// </summary>
        public static string RestoreServerTime_Name {
            get {
                return UserExperience.RawResources.RestoreServerTime_Name;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Do not restore server time for  after the session is reconnected.
        /// </summary>
        public static string RestoreServerTime_ProhibitedDescription {
            get {
                return UserExperience.RawResources.RestoreServerTime_ProhibitedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Session Interactivity.
        /// </summary>
        public static string Category_SessionInteractivity {
            get {
                return UserExperience.RawResources.Category_SessionInteractivity;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Enable loss tolerant mode.
        /// </summary>
        public static string LossTolerantModeAvailable_AllowedDescription {
            get {
                return UserExperience.RawResources.LossTolerantModeAvailable_AllowedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to This policy specifies whether an option appears in Obrotro Workspace that allows users to start a session in a loss tolerant mode..
        /// </summary>
        public static string LossTolerantModeAvailable_Explanation {
            get {
                return UserExperience.RawResources.LossTolerantModeAvailable_Explanation;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Disable loss tolerant mode.
        /// </summary>
        public static string LossTolerantModeAvailable_ProhibitedDescription {
            get {
                return UserExperience.RawResources.LossTolerantModeAvailable_ProhibitedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Loss tolerant mode option.
        /// </summary>
        public static string LossTolerantModeAvailable_Name {
            get {
                return UserExperience.RawResources.LossTolerantModeAvailable_Name;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to This policy specifies the watermark and halt thresholds (as a percentage of packet loss) in loss tolerant mode. When the user initiates a session in loss tolerant mode and the link quality exceeds these values, Obrotro Workspace displays a watermark. If the link quality exceeds the halt threshold, the connection is stopped until the quality improves..
        /// </summary>
        public static string LossTolerantThresholds_Explanation {
            get {
                return UserExperience.RawResources.LossTolerantThresholds_Explanation;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Loss tolerant mode thresholds.
        /// </summary>
        public static string LossTolerantThresholds_Name {
            get {
                return UserExperience.RawResources.LossTolerantThresholds_Name;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to ERROR: Invalid entry &apos;{0}&apos;. .
        /// </summary>
        public static string InvalidLossTolerantThreshold(string entry) {
            return string.Format(Culture, UserExperience.RawResources.InvalidLossTolerantThreshold, entry);
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Policy defines Id value should not be duplicate..
        /// </summary>
        public static string NoDuplicateIdInAssignment {
            get {
                return UserExperience.RawResources.NoDuplicateIdInAssignment;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Keyboard and IME.
        /// </summary>
        public static string Category_KeyboardAndIME {
            get {
                return UserExperience.RawResources.Category_KeyboardAndIME;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to This policy specifies whether the VDA can synchronize the current user&apos;s local keyboard layout / IME if necessary.
        ///
        ///Enable this policy to prevent the VDA from automatically synchronizing the keyboard layouts / IME of the client device..
        /// </summary>
        public static string ClientKeyboardLayoutSyncAndIME_Explanation {
            get {
                return UserExperience.RawResources.ClientKeyboardLayoutSyncAndIME_Explanation;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Client keyboard layout sync and IME improvement.
        /// </summary>
        public static string ClientKeyboardLayoutSyncAndIME_Name {
            get {
                return UserExperience.RawResources.ClientKeyboardLayoutSyncAndIME_Name;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Enable Unicode keyboard layout mapping.
        /// </summary>
        public static string EnableUnicodeKeyboardLayoutMapping_AllowedDescription {
            get {
                return UserExperience.RawResources.EnableUnicodeKeyboardLayoutMapping_AllowedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to This policy controls whether the Unicode keyboard layout is used in a session.
        ///
        ///Starting from version 7.9, the Unicode keyboard layout is preferred for Receiver for Windows. However, this preference may affect the behaviors of keyboard shortcuts and IME in a session. In such cases, disable this policy to use the scan code mode.
        ///The new behavior does not apply to Receiver for Windows 4.8 and earlier versions..
        /// </summary>
        public static string EnableUnicodeKeyboardLayoutMapping_Explanation {
            get {
                return UserExperience.RawResources.EnableUnicodeKeyboardLayoutMapping_Explanation;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Enables Unicode keyboard layout mapping.
        /// </summary>
        public static string EnableUnicodeKeyboardLayoutMapping_Name {
            get {
                return UserExperience.RawResources.EnableUnicodeKeyboardLayoutMapping_Name;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Disable Unicode keyboard layout mapping.
        /// </summary>
        public static string EnableUnicodeKeyboardLayoutMapping_ProhibitedDescription {
            get {
                return UserExperience.RawResources.EnableUnicodeKeyboardLayoutMapping_ProhibitedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Keyboard layout sync allowed (but not IME).
        /// </summary>
        public static string EnumClientKeyboardLayoutSyncAndIME_ClientKeyboardLayoutSync {
            get {
                return UserExperience.RawResources.EnumClientKeyboardLayoutSyncAndIME_ClientKeyboardLayoutSync;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Keyboard layout sync and IME improvement allowed.
        /// </summary>
        public static string EnumClientKeyboardLayoutSyncAndIME_ClientKeyboardLayoutSyncAndIME {
            get {
                return UserExperience.RawResources.EnumClientKeyboardLayoutSyncAndIME_ClientKeyboardLayoutSyncAndIME;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Not applicable on the VDA (only supported on the Windows client device) and no need to config this policy.
        /// </summary>
        public static string EnumClientKeyboardLayoutSyncAndIME_NotSupport {
            get {
                return UserExperience.RawResources.EnumClientKeyboardLayoutSyncAndIME_NotSupport;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Do not display keyboard layout switch popup message box.
        /// </summary>
        public static string HideKeyboardLayoutSwitchPopupMessageBox_AllowedDescription {
            get {
                return UserExperience.RawResources.HideKeyboardLayoutSwitchPopupMessageBox_AllowedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to This policy specifies whether to hide the keyboard layout switch popup message box.
        ///
        ///The default option shows a message box when user switches the keyboard layout / language..
        /// </summary>
        public static string HideKeyboardLayoutSwitchPopupMessageBox_Explanation {
            get {
                return UserExperience.RawResources.HideKeyboardLayoutSwitchPopupMessageBox_Explanation;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Hide keyboard layout switch popup message box.
        /// </summary>
        public static string HideKeyboardLayoutSwitchPopupMessageBox_Name {
            get {
                return UserExperience.RawResources.HideKeyboardLayoutSwitchPopupMessageBox_Name;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Display keyboard layout switch popup message box.
        /// </summary>
        public static string HideKeyboardLayoutSwitchPopupMessageBox_ProhibitedDescription {
            get {
                return UserExperience.RawResources.HideKeyboardLayoutSwitchPopupMessageBox_ProhibitedDescription;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Please verify the loss tolerant mode thresholds, the watermark threshold should not large than the halt threshold.
        /// </summary>
        public static string LossThresholds_Invalid {
            get {
                return UserExperience.RawResources.LossThresholds_Invalid;
            }
        }
        #endregion
        
        /// <summary>
        ///  Strongly-typed and parameterized string resources.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExPublicStatic", "6.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("General", "SA1649:File name should match first type name", Justification="Must match the resource file name")]
        public sealed class RawResources {
            
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            private RawResources() {
            }
            
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string Category_TimeZoneControl {
                get {
                    return ResourceManager.GetString("Category_TimeZoneControl", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string Category_FileRedirection {
                get {
                    return ResourceManager.GetString("Category_FileRedirection", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string Category_DesktopUI {
                get {
                    return ResourceManager.GetString("Category_DesktopUI", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string Category_ICA {
                get {
                    return ResourceManager.GetString("Category_ICA", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowLocalTimeEstimation_Explanation {
                get {
                    return ResourceManager.GetString("AllowLocalTimeEstimation_Explanation", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowLocalTimeEstimation_Name {
                get {
                    return ResourceManager.GetString("AllowLocalTimeEstimation_Name", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowMenuAnimation_Explanation {
                get {
                    return ResourceManager.GetString("AllowMenuAnimation_Explanation", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowMenuAnimation_Name {
                get {
                    return ResourceManager.GetString("AllowMenuAnimation_Name", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowServerFTA_Explanation {
                get {
                    return ResourceManager.GetString("AllowServerFTA_Explanation", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowServerFTA_Name {
                get {
                    return ResourceManager.GetString("AllowServerFTA_Name", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowSpecialFolderRedirection_Explanation {
                get {
                    return ResourceManager.GetString("AllowSpecialFolderRedirection_Explanation", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowSpecialFolderRedirection_Name {
                get {
                    return ResourceManager.GetString("AllowSpecialFolderRedirection_Name", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowWallPaper_Explanation {
                get {
                    return ResourceManager.GetString("AllowWallPaper_Explanation", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowWallPaper_Name {
                get {
                    return ResourceManager.GetString("AllowWallPaper_Name", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string Category_ClientDevices {
                get {
                    return ResourceManager.GetString("Category_ClientDevices", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string Category_ContentRedirection {
                get {
                    return ResourceManager.GetString("Category_ContentRedirection", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string Category_Drives {
                get {
                    return ResourceManager.GetString("Category_Drives", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string Category_Resources {
                get {
                    return ResourceManager.GetString("Category_Resources", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string Category_UserWorkspace {
                get {
                    return ResourceManager.GetString("Category_UserWorkspace", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string UseLocalTimeofClientEnum_useClientTimeZone {
                get {
                    return ResourceManager.GetString("UseLocalTimeofClientEnum_useClientTimeZone", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string UseLocalTimeofClientEnum_useServerTimeZone {
                get {
                    return ResourceManager.GetString("UseLocalTimeofClientEnum_useServerTimeZone", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string UseLocalTimeOfClient_Explanation {
                get {
                    return ResourceManager.GetString("UseLocalTimeOfClient_Explanation", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string UseLocalTimeOfClient_Name {
                get {
                    return ResourceManager.GetString("UseLocalTimeOfClient_Name", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string ViewWindowContentsWhileDragging_Explanation {
                get {
                    return ResourceManager.GetString("ViewWindowContentsWhileDragging_Explanation", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string ViewWindowContentsWhileDragging_Name {
                get {
                    return ResourceManager.GetString("ViewWindowContentsWhileDragging_Name", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowServerFTA_AllowedDescription {
                get {
                    return ResourceManager.GetString("AllowServerFTA_AllowedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowServerFTA_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("AllowServerFTA_ProhibitedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowWallPaper_AllowedDescription {
                get {
                    return ResourceManager.GetString("AllowWallPaper_AllowedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowWallPaper_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("AllowWallPaper_ProhibitedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowMenuAnimation_AllowedDescription {
                get {
                    return ResourceManager.GetString("AllowMenuAnimation_AllowedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowMenuAnimation_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("AllowMenuAnimation_ProhibitedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string ViewWindowContentsWhileDragging_AllowedDescription {
                get {
                    return ResourceManager.GetString("ViewWindowContentsWhileDragging_AllowedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string ViewWindowContentsWhileDragging_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ViewWindowContentsWhileDragging_ProhibitedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowSpecialFolderRedirection_AllowedDescription {
                get {
                    return ResourceManager.GetString("AllowSpecialFolderRedirection_AllowedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowSpecialFolderRedirection_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("AllowSpecialFolderRedirection_ProhibitedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowLocalTimeEstimation_AllowedDescription {
                get {
                    return ResourceManager.GetString("AllowLocalTimeEstimation_AllowedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowLocalTimeEstimation_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("AllowLocalTimeEstimation_ProhibitedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AeroRedirection_Explanation {
                get {
                    return ResourceManager.GetString("AeroRedirection_Explanation", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AeroRedirection_Name {
                get {
                    return ResourceManager.GetString("AeroRedirection_Name", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string GraphicsQualityEnum_High {
                get {
                    return ResourceManager.GetString("GraphicsQualityEnum_High", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string GraphicsQualityEnum_Lossless {
                get {
                    return ResourceManager.GetString("GraphicsQualityEnum_Lossless", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string GraphicsQualityEnum_Low {
                get {
                    return ResourceManager.GetString("GraphicsQualityEnum_Low", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string GraphicsQualityEnum_Medium {
                get {
                    return ResourceManager.GetString("GraphicsQualityEnum_Medium", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string GraphicsQuality_Explanation {
                get {
                    return ResourceManager.GetString("GraphicsQuality_Explanation", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string GraphicsQuality_Name {
                get {
                    return ResourceManager.GetString("GraphicsQuality_Name", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowLocationServices_Explanation {
                get {
                    return ResourceManager.GetString("AllowLocationServices_Explanation", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowLocationServices_Name {
                get {
                    return ResourceManager.GetString("AllowLocationServices_Name", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string Category_ClientSensors {
                get {
                    return ResourceManager.GetString("Category_ClientSensors", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string Category_Location {
                get {
                    return ResourceManager.GetString("Category_Location", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowAutoKeyboardPopUp_AllowedDescription {
                get {
                    return ResourceManager.GetString("AllowAutoKeyboardPopUp_AllowedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowAutoKeyboardPopUp_Explanation {
                get {
                    return ResourceManager.GetString("AllowAutoKeyboardPopUp_Explanation", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowAutoKeyboardPopUp_Name {
                get {
                    return ResourceManager.GetString("AllowAutoKeyboardPopUp_Name", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowAutoKeyboardPopUp_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("AllowAutoKeyboardPopUp_ProhibitedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowComboBoxRemoting_AllowedDescription {
                get {
                    return ResourceManager.GetString("AllowComboBoxRemoting_AllowedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowComboboxRemoting_Explanation {
                get {
                    return ResourceManager.GetString("AllowComboboxRemoting_Explanation", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowComboboxRemoting_Name {
                get {
                    return ResourceManager.GetString("AllowComboboxRemoting_Name", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowComboBoxRemoting_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("AllowComboBoxRemoting_ProhibitedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowLocationServices_AllowedDescription {
                get {
                    return ResourceManager.GetString("AllowLocationServices_AllowedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string AllowLocationServices_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("AllowLocationServices_ProhibitedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string Category_MobileExperience {
                get {
                    return ResourceManager.GetString("Category_MobileExperience", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string EnableMobileDesktop_Explanation {
                get {
                    return ResourceManager.GetString("EnableMobileDesktop_Explanation", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string EnableMobileDesktop_Name {
                get {
                    return ResourceManager.GetString("EnableMobileDesktop_Name", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string EnableMobileDesktop_AllowedDescription {
                get {
                    return ResourceManager.GetString("EnableMobileDesktop_AllowedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string EnableMobileDesktop_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("EnableMobileDesktop_ProhibitedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string TabletModeToggle_AllowedDescription {
                get {
                    return ResourceManager.GetString("TabletModeToggle_AllowedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string TabletModeToggle_Explanation {
                get {
                    return ResourceManager.GetString("TabletModeToggle_Explanation", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string TabletModeToggle_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("TabletModeToggle_ProhibitedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string TabletModeToggle_Name {
                get {
                    return ResourceManager.GetString("TabletModeToggle_Name", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string RestoreServerTime_AllowedDescription {
                get {
                    return ResourceManager.GetString("RestoreServerTime_AllowedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string RestoreServerTime_Explanation {
                get {
                    return ResourceManager.GetString("RestoreServerTime_Explanation", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string RestoreServerTime_Name {
                get {
                    return ResourceManager.GetString("RestoreServerTime_Name", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string RestoreServerTime_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("RestoreServerTime_ProhibitedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string Category_SessionInteractivity {
                get {
                    return ResourceManager.GetString("Category_SessionInteractivity", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string LossTolerantModeAvailable_AllowedDescription {
                get {
                    return ResourceManager.GetString("LossTolerantModeAvailable_AllowedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string LossTolerantModeAvailable_Explanation {
                get {
                    return ResourceManager.GetString("LossTolerantModeAvailable_Explanation", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string LossTolerantModeAvailable_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("LossTolerantModeAvailable_ProhibitedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string LossTolerantModeAvailable_Name {
                get {
                    return ResourceManager.GetString("LossTolerantModeAvailable_Name", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string LossTolerantThresholds_Explanation {
                get {
                    return ResourceManager.GetString("LossTolerantThresholds_Explanation", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string LossTolerantThresholds_Name {
                get {
                    return ResourceManager.GetString("LossTolerantThresholds_Name", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string InvalidLossTolerantThreshold {
                get {
                    return ResourceManager.GetString("InvalidLossTolerantThreshold", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string NoDuplicateIdInAssignment {
                get {
                    return ResourceManager.GetString("NoDuplicateIdInAssignment", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string Category_KeyboardAndIME {
                get {
                    return ResourceManager.GetString("Category_KeyboardAndIME", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string ClientKeyboardLayoutSyncAndIME_Explanation {
                get {
                    return ResourceManager.GetString("ClientKeyboardLayoutSyncAndIME_Explanation", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string ClientKeyboardLayoutSyncAndIME_Name {
                get {
                    return ResourceManager.GetString("ClientKeyboardLayoutSyncAndIME_Name", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string EnableUnicodeKeyboardLayoutMapping_AllowedDescription {
                get {
                    return ResourceManager.GetString("EnableUnicodeKeyboardLayoutMapping_AllowedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string EnableUnicodeKeyboardLayoutMapping_Explanation {
                get {
                    return ResourceManager.GetString("EnableUnicodeKeyboardLayoutMapping_Explanation", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string EnableUnicodeKeyboardLayoutMapping_Name {
                get {
                    return ResourceManager.GetString("EnableUnicodeKeyboardLayoutMapping_Name", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string EnableUnicodeKeyboardLayoutMapping_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("EnableUnicodeKeyboardLayoutMapping_ProhibitedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string EnumClientKeyboardLayoutSyncAndIME_ClientKeyboardLayoutSync {
                get {
                    return ResourceManager.GetString("EnumClientKeyboardLayoutSyncAndIME_ClientKeyboardLayoutSync", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string EnumClientKeyboardLayoutSyncAndIME_ClientKeyboardLayoutSyncAndIME {
                get {
                    return ResourceManager.GetString("EnumClientKeyboardLayoutSyncAndIME_ClientKeyboardLayoutSyncAndIME", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string EnumClientKeyboardLayoutSyncAndIME_NotSupport {
                get {
                    return ResourceManager.GetString("EnumClientKeyboardLayoutSyncAndIME_NotSupport", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string HideKeyboardLayoutSwitchPopupMessageBox_AllowedDescription {
                get {
                    return ResourceManager.GetString("HideKeyboardLayoutSwitchPopupMessageBox_AllowedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string HideKeyboardLayoutSwitchPopupMessageBox_Explanation {
                get {
                    return ResourceManager.GetString("HideKeyboardLayoutSwitchPopupMessageBox_Explanation", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string HideKeyboardLayoutSwitchPopupMessageBox_Name {
                get {
                    return ResourceManager.GetString("HideKeyboardLayoutSwitchPopupMessageBox_Name", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string HideKeyboardLayoutSwitchPopupMessageBox_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("HideKeyboardLayoutSwitchPopupMessageBox_ProhibitedDescription", Culture);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static string LossThresholds_Invalid {
                get {
                    return ResourceManager.GetString("LossThresholds_Invalid", Culture);
                }
            }
        }
    }
}
