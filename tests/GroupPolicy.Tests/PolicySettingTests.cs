/*
 * Checks individual policy setting classes and the static Validators checks. Settings are built
 * directly, or by name through SettingDefinition.GetSetting(...).CreateInstance, and are then
 * validated, described by their ReadMetadata dictionaries and converted to registry, JSON or
 * serialized text and back. Theory rows list which inputs each validator accepts and rejects. The
 * printer tests follow a PrinterInfo through its comma-separated Serialized string, the contract
 * PrinterSettings and SessionPrinters.Commit.
 */
using System;
using System.Globalization;
using System.Linq;
using Obrotro.GroupPolicy.GpfxObjects;
using Obrotro.GroupPolicy.GpfxObjects.Definitions;
using Obrotro.GroupPolicy.GpfxObjects.Printing;
using Obrotro.GroupPolicy.GpfxObjects.Supports;
using Obrotro.GroupPolicy.GpfxObjects.UserExperience;
using Obrotro.GroupPolicy.GpfxObjects.VdaMiscellanea;
using Obrotro.GroupPolicy.GpfxObjects.VirtualChannel;
using Xunit;
using PaperSize = Obrotro.GroupPolicy.Contracts.PrinterPaperSize;
using PrintDuplex = Obrotro.GroupPolicy.GpfxObjects.Contracts.PrintDuplex;
using StateDefault = Obrotro.GroupPolicy.GpfxObjects.UserExperience.StateDefault;

namespace GroupPolicy.Tests;

public class PolicySettingTests
{
    [Fact]
    public void PolicySettingIsCreatedValidatedAndDescribedByItsMetadata()
    {
        // Validate passes on this value, which keeps loss at 10 and latency at 250 in the required
        // order.
        var setting = new LossTolerantThresholds { State = StateDefault.Enabled, Value = "loss,10;latency,250;" };
        setting.Validate();

        var metadata = LossTolerantThresholds.ReadMetadata();
        // Metadata keys are lower-case, such as "obrotrocategory" and "default".
        Assert.Equal(@"ICA\SessionInteractivity", metadata["obrotrocategory"]);
        Assert.Equal("loss,5;latency,300;", metadata["default"]);
        // The Value setter itself rejects loss 150 with InvalidOperationException, and the
        // previous value stays in place.
        var error = Assert.Throws<InvalidOperationException>(() => setting.Value = "loss,150;latency,250;");
        Assert.Contains("loss tolerant mode thresholds", error.Message);
        Assert.Equal("loss,10;latency,250;", setting.Value);
    }

    [Theory]
    [InlineData("loss,5;latency,300;", true)]
    [InlineData("loss,;latency,", true)]
    [InlineData("loss,0;latency,-20", true)]
    [InlineData("latency,300;loss,5", false)]
    [InlineData("loss,101;latency,1", false)]
    [InlineData("loss,five;latency,1", false)]
    [InlineData("loss,5", false)]
    [InlineData(" ", false)]
    public void LossThresholdsNeedLossThenLatencyWithAPercentageLoss(string value, bool valid)
    {
        // The format is loss,<n>;latency,<n> in that order, and the trailing ";" is optional;
        // empty numbers and a negative latency pass, while loss over 100, non-numbers, a missing
        // latency part, reversed order or blank text fail.
        Assert.Equal(valid, Validators.IsLossThresholdsValid(value));
    }

    [Theory]
    [InlineData("1", true)]
    [InlineData("65534", true)]
    [InlineData("0", false)]
    [InlineData("65535", false)]
    [InlineData("port", false)]
    public void PortStringsLieStrictlyBetweenZeroAnd65535(string port, bool valid)
    {
        // Both bounds are exclusive: 1 and 65534 pass, 0 and 65535 fail, and so does text that is
        // not a number.
        Assert.Equal(valid, Validators.IsPortStringValid(port));
    }

    [Theory]
    [InlineData(0x00320014, true)]
    [InlineData(0x00640064, true)]
    [InlineData(0x00140032, false)]
    [InlineData(0x00650000, false)]
    public void MinMaxHoldsMinInLowWordAndMaxUpTo100InHighWord(int value, bool valid)
    {
        // For example, 0x00320014 has min 0x14 = 20 and max 0x32 = 50 and passes, 0x00640064 has
        // min = max = 100 and passes, 0x00140032 has min 50 > max 20 and fails, and 0x00650000 has
        // max 0x65 = 101 and fails.
        Assert.Equal(valid, Validators.IsMinMaxValid(value));
    }

    [Fact]
    public void UsbOptimizationRulesAreKnownKeysWithHexOrDecimalValues()
    {
        // Rules are KEY=value pairs with an optional # comment, and a comment-only line passes;
        // PID=c52b passes without a 0x prefix.
        Assert.True(Validators.AreUsbOptimizationRulesValid(new[] { "VID=0x046d PID=c52b # mouse", "# comment only" }));
        Assert.False(Validators.AreUsbOptimizationRulesValid(new[] { "VID=0x046d Speed=2" }));
        // The unknown key Speed fails the whole set, and so does a VID value that is not a number.
        Assert.False(Validators.AreUsbOptimizationRulesValid(new[] { "VID=zz" }));
    }

    [Fact]
    public void PrinterInfoSerializesPaperSizesAsDevModeNumbersAndReadsThemBack()
    {
        var printer = new PrinterInfo(@"\\srv\LaserJet", "HP", "Floor 2");
        printer.Settings.PaperSize = PaperSize.A4;
        printer.Settings.CopyCount = 2;
        // A4 is written as DEVMODE paper size 9, collate=True appears without being set, and an
        // empty formName= entry is still written.
        Assert.Equal(@"\\srv\LaserJet,copies=2,collate=True,paperSize=9,formName=,model=HP,location=Floor 2", printer.Serialized);

        // Parsing the serialized string restores path, paper size, copy count, model and location.
        var back = new PrinterInfo(printer.Serialized);
        Assert.Equal((@"\\srv\LaserJet", PaperSize.A4, 2, "HP", "Floor 2"), (back.Path, back.Settings.PaperSize, back.Settings.CopyCount, back.Model, back.Location));
        // The contract form keeps the duplex override, so the settings read back from it still print duplex.
        printer.Settings.Duplex = PrintDuplex.Vertical;
        var fromContract = new PrinterSettings(new Obrotro.GroupPolicy.GpfxObjects.Contracts.PrinterSettings(printer.Settings));
        Assert.Equal((true, PrintDuplex.Vertical), (fromContract.OverrideDuplex, fromContract.Duplex));

        var plotter = new PrinterInfo(@"\\srv\Plotter", "", "");
        plotter.Settings.PaperSize = PaperSize.Custom;
        plotter.Settings.Width = 300;
        plotter.Settings.Height = 400;
        // With no copy count set, nothing comes between the path and paperSize=0 (custom), which
        // is followed by the width and height.
        Assert.StartsWith(@"\\srv\Plotter,paperSize=0,width=300,height=400", plotter.Serialized);
        Assert.Equal((300, 400), (new PrinterInfo(plotter.Serialized).Settings.Width, new PrinterInfo(plotter.Serialized).Settings.Height));

        // A form name alone is written with the paper size it names, and writing it leaves the form name in place.
        var form = new PrinterInfo(@"\\srv\Forms", "", "");
        form.Settings.FormName = "a4";
        // The form name is written in upper case together with the paper size it names, 9, while
        // the setting keeps the lower-case "a4".
        Assert.StartsWith(@"\\srv\Forms,paperSize=9,formName=A4", form.Serialized);
        Assert.Equal((true, "a4"), (form.Settings.OverrideFormName, form.Settings.FormName));

        // Session printers committed as an array are kept in both lists.
        var session = new SessionPrinters(new System.Collections.ObjectModel.Collection<string>());
        // Commit takes PrinterInfo objects and fills both Values, as serialized strings in the
        // same order, and Printers.
        session.Commit(new[] { printer, plotter });
        Assert.Equal(new[] { printer.Serialized, plotter.Serialized }, session.Values);
        Assert.Equal(2, session.Printers.Count);
    }

    [Fact]
    public void PrinterValidationRejectsPaperSizesOutsideTheKnownForms()
    {
        // Size 118 is accepted and has a name in PaperSizeNames; size 48 is not a known form, and
        // its number appears in the error message.
        new PrinterInfo(@"\\srv\P1,paperSize=118").Validate();
        Assert.Equal("Prc Env. #10 Rotated", PrinterSettings.PaperSizeNames()[118]);
        var error = Assert.Throws<InvalidOperationException>(() => new PrinterInfo(@"\\srv\P2,paperSize=48").Validate());
        Assert.Contains("48", error.Message);
    }

    [Fact]
    public void UrlListsConvertBetweenRegistryTextAndJson()
    {
        // RegistryToJson splits the semicolon list into a JSON string array, and JsonToRegistry
        // joins it back with semicolons.
        Assert.Equal("[\"http://a\",\"http://b\"]", VDAURLs.RegistryToJson("http://a;http://b"));
        Assert.Equal("http://a;http://b", VDAURLs.JsonToRegistry("[\"http://a\",\"http://b\"]"));
        // A list setting given as JSON keeps one entry per item.
        var list = SettingDefinition.GetSetting("URLRedirectionWhiteList").CreateInstance(CultureInfo.InvariantCulture, "[\"http://a\",\"http://b\"]");
        Assert.Equal("[\"http://a\",\"http://b\"]", list.CurrentValue.GetValue());
        // A list of objects keeps its properties in the JSON form, so the value starts with the
        // same RenderAction and UrlPattern.
        var flash = SettingDefinition.GetSetting("FlashUrlCompatibilityList").CreateInstance(CultureInfo.InvariantCulture, "[{\"RenderAction\":\"Block\",\"UrlPattern\":\"a.com\"}]");
        Assert.StartsWith("[{\"RenderAction\":\"Block\",\"UrlPattern\":\"a.com\"", flash.CurrentValue.GetValue());
    }

    [Fact]
    public void UnsetSettingsReadTheirDeclaredDefaults()
    {
        // A newly constructed setting's Value equals its metadata "default"; DefaultClientPrinter
        // also starts with the ClientDefault option.
        Assert.Equal(UniversalDriverPriority.ReadMetadata()["default"], new UniversalDriverPriority().Value);
        Assert.Equal(UplRepositoryPath.ReadMetadata()["default"], new UplRepositoryPath().Value);
        var printer = new DefaultClientPrinter();
        Assert.Equal((DefaultClientPrinter.ReadMetadata()["default"], Obrotro.GroupPolicy.GpfxObjects.Contracts.DefaultPrinterOption.ClientDefault), (printer.Value, printer.DefaultPrinterOption));
    }

    [Fact]
    public void IntegerSettingKeepsItsValueWhenGivenTextThatIsNoNumber()
    {
        // "0x78" is hex for 120; Initialize with text that is not a number then leaves both the
        // string value and the little-endian registry bytes as they were.
        var timeout = SettingDefinition.GetSetting("IcaKeepAliveTimeout").CreateInstance(CultureInfo.InvariantCulture, "0x78");
        timeout.Initialize("two minutes");

        Assert.Equal("0x78", timeout.CurrentValue.GetValue());
        Assert.Equal(new byte[] { 120, 0, 0, 0 }, timeout.RegistryValue);
    }

    [Fact]
    public void StreamAssignmentsSaveChannelNamesInTheirPaddedForm()
    {
        var assignment = new MultiStreamAssignment();
        assignment.SaveChange(new[] { "CTXGDT,2", "CTXTW,1" });
        // Channel names are padded with spaces to seven characters before the comma: CTXGDT (6)
        // gets one space and CTXTW (5) gets two, and each pair ends with ";".
        Assert.Equal("CTXGDT ,2;CTXTW  ,1;", assignment.Value);
    }

    [Fact]
    public void SupportedVersionsDecodeIntoEditionsNamedByRelease()
    {
        // Two releases give four versions, each release as SS then MS, in release order.
        var versions = SvDecoder.Decode("P=XD,7.22,7.23,B;");

        Assert.Equal(new[] { "XD7.22SS", "XD7.22MS", "XD7.23SS", "XD7.23MS" }, versions.Select(v => v.ToString()));
        Assert.EndsWith("Desktop OS", versions[0].DisplayName);
        // The SS editions are named as desktop OS and the MS editions as multi-session OS.
        Assert.EndsWith("Multi-session OS", versions[3].DisplayName);
    }
}
