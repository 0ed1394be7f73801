/*
 * Describes a version entry by product, version, edition and display name.
 */
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class VdaVersionContract
    {
        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string Version { get; set; }
        [DataMember]
        public string Edition { get; set; }
        [DataMember]
        public string DisplayName { get; set; }

        /// <summary>
        /// Joins Product, Version and Edition with no separator and leaves out DisplayName; nulls
        /// add nothing, so "A","12","" and "A1","2","" both give "A12".
        /// </summary>
        public override string ToString()
        {
            return Product + Version + Edition;
        }
    }
}
