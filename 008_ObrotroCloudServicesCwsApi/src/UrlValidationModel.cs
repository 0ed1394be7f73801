namespace Obrotro.CloudServices.Cws.Api
{
    using System.ComponentModel.DataAnnotations;
    using ApiModels.Sanitize;
    using ApiModels.Validation;

    /// <summary>
    /// A Url validation model.
    /// </summary>
    public class UrlValidationModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UrlValidationModel"/> class.
        /// </summary>
        /// <param name="redirectUrl">The redirect url.</param>
        public UrlValidationModel(string redirectUrl)
        {
            RedirectUrl = redirectUrl;
        }

        /// <summary>
        /// Gets or sets the redirect url.
        /// </summary>
        /// <value>
        /// The redirect url.
        /// </value>
        [Sanitize]
        [StringLength(8192)]
        public string RedirectUrl { get; set; }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static UrlValidationModel Sample
        {
            get
            {
                // The placeholder given to the constructor is overwritten on the next line, so the
                // sample shows a plain URL.
                UrlValidationModel model = new UrlValidationModel("[encoded Url;serviceKey]");
                model.RedirectUrl = "http://cloud.example";

                return model;
            }
        }
    }
}
