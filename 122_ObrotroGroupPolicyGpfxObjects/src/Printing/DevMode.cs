namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{
    /// <summary>
    /// A printer's DEVMODE as PrinterInfo keeps it: the Win32 DEVMODE printer fields, XML-serialized
    /// by PrinterInfo.SetDevMode/GetDevMode.
    /// </summary>
    public class DevMode
    {
        public string dmDeviceName;
        public ushort dmSpecVersion;
        public ushort dmDriverVersion;
        public uint dmFields;
        public short dmOrientation;
        public short dmPaperSize;
        public short dmPaperLength;
        public short dmPaperWidth;
        public short dmScale;
        public short dmCopies;
        public short dmDefaultSource;
        public short dmPrintQuality;
        public short dmColor;
        public short dmDuplex;
        public short dmYResolution;
        public short dmTTOption;
        public short dmCollate;
        public string dmFormName;
    }
}
