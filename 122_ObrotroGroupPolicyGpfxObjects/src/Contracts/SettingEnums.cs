/*
 * Enumerations for where a setting applies, the kind of value it holds, and default-printer, Flash
 * URL and print-job options.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.Contracts
{
    using System;

    /// <summary>
    /// Members are distinct bits, so they combine: Machine | Session gives 3.
    /// </summary>
    [Flags]
    public enum SettingTargetType
    {
        Machine = 1,
        Session = 2
    }

    /// <summary>
    /// Each member is its own bit, from 1 to 0x20, so a mask can name several value kinds at once.
    /// </summary>
    [Flags]
    public enum SettingValueType
    {
        SimpleBoolean = 1,
        SimpleInteger = 2,
        SimpleString = 4,
        SimpleEnum = 8,
        StringArray = 0x10,
        SpecialType = 0x20
    }

    public enum DefaultPrinterOption
    {
        NotConfigured = 0,
        DoNotAdjust = 1,
        ClientDefault = 2,
        SpecificPrinter = 3,
        GenericUniversalPrinter = 4,
        PDFPrinter = 5
    }

    public enum FlashUrlRenderAction
    {
        Client,
        Server,
        Block
    }

    public enum PrintColor
    {
        Monochrome = 1,
        Color = 2
    }

    public enum PrintDuplex
    {
        Simplex = 1,
        Vertical = 2,
        Horizontal = 3
    }

    public enum PrintOrientation
    {
        Portrait,
        Landscape
    }

    /// <summary>
    /// Named levels are negative and Custom is zero.
    /// </summary>
    public enum PrintQuality
    {
        Custom = 0,
        High = -4,
        Medium = -3,
        Low = -2,
        Draft = -1
    }

    public enum PrintTrueTypeOption
    {
        Bitmap = 1,
        /// <summary>
        /// Numbering continues from Bitmap = 1, so Download is 2 and Outline is 4.
        /// </summary>
        Download,
        Substitute,
        Outline
    }
}
