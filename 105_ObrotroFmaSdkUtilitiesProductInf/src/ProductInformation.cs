using System;


namespace Obrotro.Fma.Sdk.Utilities.ProductInfo
{
    /// <summary>
    /// Contains information about the product and its edition.
    /// </summary>
    public class ProductInformation
    {

        /// <summary>
        /// Fixed version strings stamped into every SAASFeatureAttribute and CloudFeatureAttribute
        /// instead of a real version. They are strings, not Version objects, so code comparing them
        /// must parse them first.
        /// </summary>
        public static readonly string SaaSBurnInDate = "5445.1231";
        public static readonly string CloudBurnInDate = "1900.0101";

        /// <summary>
        /// The product code.
        /// </summary>
        public ProductCode ProductCode { get; set; }

        /// <summary>
        /// Gets or sets the name of the product.
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// Gets or sets the version number of the product feature when it first got introduced.
        /// </summary>
        public System.Version ExistedSinceVersion { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if the product is a cloud product.
        /// </summary>
        public bool IsCloud { get; set; }

        /// <summary>
        /// Null means AllEditions has not been set and falls back to KnownEditions.
        /// </summary>
        private ProductEdition[] _allEditions = null;

        /// <summary>
        /// Gets or sets the array of editions that are known to this tool.
        /// </summary>
        public ProductEdition[] KnownEditions { get; set; }


        /// <summary>
        /// Deprecated. Kept for backward compatibility only.
        /// </summary>
        public ProductEdition[] AllEditions
        {
            // Returns the explicitly assigned array if any, otherwise KnownEditions, so older
            // callers reading AllEditions see the same list new callers get.
            get => _allEditions ?? KnownEditions;

            // Assigning null restores the fallback to KnownEditions.
            set
            {
                _allEditions = value;
            }
        }


        /// <summary>
        /// Gets or sets the default edition.
        /// </summary>
        public ProductEdition DefaultEdition { get; set; }


        /// <summary>
        /// Gets or sets an array of licensing models. The first entry in the list is the default model.
        /// </summary>
        public ProductLicenseModel[] LicensingModels { get; set; }

        /// <summary>
        /// Gets or set the default license model.
        /// </summary>
        public ProductLicenseModel DefaultLicensingModel { get; set; }
    }

}
