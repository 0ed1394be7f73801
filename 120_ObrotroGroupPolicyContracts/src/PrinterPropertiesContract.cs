/*
 * Describes one printer by path, model and location, with its PrinterSettingsContract and a
 * Serialized string; nothing here keeps Serialized and Settings in step.
 */
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class PrinterPropertiesContract
    {
        [DataMember]
        public string Path {get; set; }
        [DataMember]
        public string Model {get; set; }
        [DataMember]
        public string Location {get; set; }
        [DataMember]
        public PrinterSettingsContract Settings {get; set; }
        [DataMember]
        public string Serialized {get; set; }
    }
}
