/*
 * Defines the enums the contracts use for desktop kinds, printer options and settings, Flash URL
 * handling, filters and setting state. Members without explicit values are numbered from 0 in
 * declaration order.
 */
namespace Obrotro.GroupPolicy.Contracts
{
    /// <summary>
    /// Implicit values run from None 0 to SharedApp 4, so inserting a member in the middle
    /// renumbers every member after it.
    /// </summary>
    public enum DesktopKind
    {
        None,
        Private,
        Shared,
        PrivateApp,
        SharedApp
    }

    public enum DefaultPrinterOption
    {
        NotConfigured,
        DoNotAdjust,
        ClientDefault,
        SpecificPrinter,
        GenericUniversalPrinter,
        PDFPrinter
    }

    public enum PrintOrientationSetting
    {
        Portrait = 0,
        Landscape = 1
    }

    /// <summary>
    /// Values start at 1, so default(PrintDuplexSetting) is 0, which matches no named member;
    /// PrinterColorSetting and PrintTrueTypeOption work the same way.
    /// </summary>
    public enum PrintDuplexSetting
    {
        Simplex = 1,
        Vertical = 2,
        Horizontal = 3
    }

    public enum PrintQualitySetting
    {
        Custom = 0,
        Draft = -1,
        Low = -2,
        Medium = -3,
        High = -4
    }

    public enum PrinterColorSetting
    {
        Monochrome = 1,
        Color = 2
    }

    public enum PrintTrueTypeOption
    {
        Bitmap = 1,
        Download = 2,
        Substitute = 3,
        Outline = 4
    }

    public enum FlashUrlRenderAction
    {
        Client,
        Server,
        Block,
    }

    public enum FilterMode
    {
        Allow,
        Deny
    }

    public enum FilterType
    {
        AccessControl,
        BranchRepeater,
        ClientIP,
        ClientName,
        DesktopGroup,
        DesktopKind,
        DesktopTag,
        OU, 
        User,
        Default
    }

    /// <summary>
    /// State of a setting in a policy document; the numbers are the GPFX states (0 not configured, 1 enabled).
    /// </summary>
    public enum SettingState
    {
        NotConfigured = 0,
        Enabled = 1
    }
}
