namespace Obrotro.CloudServices.Cws.Api
{
    using Obrotro.CloudServices.ApiModels.Sanitize;
    using Obrotro.CloudServices.ApiModels.Validation;

    /// <summary>
    /// Icon APi Model.
    /// </summary>
    public class IconSetModel
    {
        /// <summary>
        /// Gets or sets the standard.
        /// </summary>
        /// <value>
        /// The standard.
        /// </value>
        [Sanitize]
        [UrlDataTypeAttribute]
        public string Standard { get; set; }

        /// <summary>
        /// Gets or sets the hi res.
        /// </summary>
        /// <value>
        /// The hi res.
        /// </value>
        [Sanitize]
        [UrlDataTypeAttribute]
        public string HiRes { get; set; }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static IconSetModel Sample
        {
            get 
            {
                // Both sample URLs point to the same image. Each property is checked against the
                // URL data type rule on its own.
                return new IconSetModel
                {
                    HiRes = "https://icons.example/favicons/icon_WorxWeb_48x48@2x.png",
                    Standard = "https://icons.example/favicons/icon_WorxWeb_48x48@2x.png"
                };
            }    
        }
    }
}
