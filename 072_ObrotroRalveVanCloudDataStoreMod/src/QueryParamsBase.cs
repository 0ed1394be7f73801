namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    public class QueryParamsBase
    {
        /// <summary>
        /// Limit starts at int.MaxValue so an unset query is not capped.
        /// </summary>
        public QueryParamsBase()
        {
            // A null Depth is read as the whole hierarchy, per the Depth docs.
            Depth = null;
            // Skip keeps its default of 0, so nothing is skipped unless set.
            Limit = int.MaxValue;
        }

        /// <summary>
        /// The number of key&apos;s sub-hierarchy that you wish to return. null signifies all of the hierarchy.
        /// 0 denotes a flat list of keys and values with no nesting.
        /// </summary>
        public int Limit { get; set; }

        /// <summary>
        /// The number of key&apos;s sub-hierarchy to skip.
        /// 0 denotes a full hierarchy of keys and values with no skipping.
        /// </summary>
        public int Skip { get; set; }

        /// <summary>
        /// Specify the depth of the key&apos;s hierarchy you wish to return.
        /// </summary>
        public int? Depth { get; set; }

        /// <summary>
        /// Specify the values of the key that you wish to return
        /// The Supported formats are as follows:
        /// For tag flags only: "tagname1,tagname2"
        /// For tag with string values "tagname1:stringvalue1,tagname2:stringvalue2"
        /// For tag with datetime values - "tagname1:2019-11-14 18:31:10.1103871,tagname2:0:2019-11-14 18:31:10.1103871"
        /// For tag with number values "tagname1:1000,tagname2:100.10"
        /// For tag with Boolean flags - tagname:True or tagname:False
        /// For tag with null values - tagname:_null_
        /// For tag with string value and you need to have a string "null" (i.e [tag:"null"]), you need to specify either tag:_null_ or [tag:"null"]
        /// For tag with no value and you need to have a value "null" (i.e. [tag:null]), you need to specify either tag:null or [tag]
        /// For tag with string "_null_" (i.e. [tag:"_null_"]), you need to specify tag:"_null_"
        /// For tag value that has a colon (:) in it, you just need to specify it in the format [tag:val:ue]
        /// For tag value that is a number, you need to explicitly specify it as string - [tag:"100"]
        /// In your code it would look akin to - params.ValuesToReturn = ["tag1:val1", "tag2"];
        /// For Strings that have a double quote in them you need to add an extra double quote in the beginning eg.
        /// - [tag:""asas""] - for tag -> "asas"
        /// </summary>
        public string[] ValuesToReturn { get; set; }

        /// <summary>
        /// Setting this attribute to false will not use information from the store provider's cache. This results in
        /// strong consistency responses on behalf of the store provider. By default it is set to false and can be changed
        /// to true if required eventual consistency is good to for performance gains
        /// </summary>
        public bool SkipCache { get; set; }

        /// <summary>
        /// The Operation to search, For example: secrets or audits or attachment or key  
        /// </summary>
        public HierarchicalKeyMultiValueKeyOperationScope OperationScope { get; set; }

        /// <summary>
        /// The name of the attachment 
        /// </summary>
        public string AttachmentName { get; set; }
        
        
        /// <summary>
        /// Used to specify the secret name
        /// </summary>
        public string SecretName { get; set; }
    }
}
