/*
 * Holds a setting's registry path, state, optional comment and raw value bytes as a data contract
 * whose members serialize under the one-letter element names P, S, C and V in the empty namespace.
 */
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.Definitions
{
    [DataContract(Namespace = "", Name = "S")]
    public class SerializableData
    {
        public SerializableData() { }

        /// <summary>
        /// Passing null for that throws NullReferenceException on the first property read.
        /// </summary>
        public SerializableData(SerializableData that)
        {
            Comment = that.Comment;
            GpfxState = that.GpfxState;
            RegistryPath = that.RegistryPath;
            // Only the array reference is copied, so both instances share and see changes to the
            // same value bytes.
            ValueBytes = that.ValueBytes;
        }

        [DataMember(Name = "P")]
        public string RegistryPath { get; set; }

        [DataMember(Name = "S")]
        public int GpfxState { get; set; }

        /// <summary>
        /// Gets or sets a comment description string.
        /// </summary>
        [DataMember(Name = "C", EmitDefaultValue = false)]
        public string Comment { get; set; }

        [DataMember(Name = "V")]
        public byte[] ValueBytes { get; set; }
    }
}
