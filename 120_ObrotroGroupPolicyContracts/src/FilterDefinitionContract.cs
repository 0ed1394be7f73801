/*
 * Describes an available filter by type, name and explanation, with a flag for user filters.
 */
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class FilterDefinitionContract
    {
        public FilterDefinitionContract() {}

        /// <summary>
        /// isUserFilter is optional and defaults to false; FilterType here is a plain string, not
        /// the FilterType enum.
        /// </summary>
        public FilterDefinitionContract(string type, string name, string explanation, bool isUserFilter = false)
        {
            FilterType  = type;
            FilterName  = name;
            Explanation = explanation;
            IsUserFilter = isUserFilter;
        }

        [DataMember]
        public string FilterType { get; set; }
        [DataMember]
        public string FilterName { get; set; }
        [DataMember]
        public string Explanation { get; set; }
        [DataMember]
        public bool IsUserFilter { get; set; }
    }
}
