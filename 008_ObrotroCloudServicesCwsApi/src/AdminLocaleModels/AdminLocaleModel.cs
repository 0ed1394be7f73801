using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.AdminLocaleModels
{
    /// <summary>
    /// Administrator preferred locale model.
    /// </summary>
    public sealed class AdminLocaleModel
    {
        /// <summary>
        /// The administrator principal.
        /// </summary>
        [Sanitize]
        [Identifier]
        public string Principal { get; set; }

        /// <summary>
        /// The administrator subscription id.
        /// </summary>
        [Sanitize]
        [Identifier]
        public string Sub { get; set; }

        /// <summary>
        /// The locale.
        /// </summary>
        [Sanitize]
        [Identifier]
        public string Locale { get; set; }

        #region Sample Data

        /// <summary>
        /// Provides a sample model.
        /// </summary>
        public static AdminLocaleModel Sample
        {
            get
            {
                // Sub is left unset, so the sample shows that only Principal and Locale need a
                // value. A new instance is returned on each read.
                return
                    new AdminLocaleModel
                    {
                        Principal = "user@company.example",
                        Locale = "en-US"
                    };
            }
        }

        #endregion
    }
}
