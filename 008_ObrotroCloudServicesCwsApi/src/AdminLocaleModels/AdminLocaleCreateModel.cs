/*
 * Carries the one locale string an administrator submits as a preferred locale; the attributes
 * make it required, sanitize it and cap its length at 8192 characters.
 */
using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;

namespace Obrotro.CloudServices.Cws.Api.AdminLocaleModels
{
    /// <summary>
    /// Administrator preferred locale creation model.
    /// </summary>
    public sealed class AdminLocaleCreateModel
    {
        /// <summary>
        /// The cloud locale preference.
        /// </summary>
        [Required]
        [Sanitize]
        [StringLength(8192)]
        public string Locale { get; set; }

        #region Sample Data

        internal static AdminLocaleCreateModel Sample
        {
            get
            {
                // Each read of Sample builds a new object, so a caller that changes the returned
                // model never alters what later reads give.
                return
                    new AdminLocaleCreateModel
                    {
                        Locale = "en-US"
                    };
            }
        }

        #endregion
    }
}
