using System;

namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    public class DeleteParamsBase
    {
        public DeleteParamsBase()
        {
            // Both default to false, so a plain delete removes only the listed values from one
            // key.
            DeleteEntireKey = false;
            Recursive = false;
        }

        /// <summary>
        /// If set to true, the entire HKMV denoted by the Key will be deleted. Note that this only deletes the
        /// values of the key. The hierarchy of the key will stay untouched
        /// </summary>
        public bool DeleteEntireKey { get; set; }
  
        /// <summary>
        /// The code gives no meaning beyond the flag itself; any effect on child keys rests with
        /// the provider.
        /// </summary>
        public bool Recursive { get; set; }

        /// <summary>
        /// List of known values to delete in this HKMV
        /// Cannot have circular references ;)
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
        /// In your code it would look akin to - params.ValuesToDelete = ["tag1:val1", "tag2"];
        /// For Strings that have a double quote in them you need to add an extra double quote in the beginning eg.
        /// - [tag:""asas""] - for tag -> "asas" 
        /// </summary>
        public string[] ValuesToDelete { get; set; }

        /// <summary>
        /// Describes rules that dictate whether or not the request should execute. Follows the OData filter syntax
        /// </summary>
        public string Conditions { get; set; }

        /// <summary>
        /// Used to specify an attachment name. Only required for deleting attachments
        /// </summary>
        public string AttachmentName { get; set; }

        /// <summary>
        /// Used to specify the secret name. Only required for deleting secrets
        /// </summary>
        public string SecretName { get; set; }

        /// <summary>
        /// The Operation to search, For example: secrets or audits or attachment or key  
        /// </summary>
        public HierarchicalKeyMultiValueKeyOperationScope OperationScope { get; set; }
    }
}
