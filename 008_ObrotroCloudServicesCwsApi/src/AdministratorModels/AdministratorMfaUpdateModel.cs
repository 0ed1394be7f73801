/*
 * Holds the one flag that switches multi-factor authentication on or off for an administrator,
 * with an internal sample that sets it to true.
 */
using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;

namespace Obrotro.CloudServices.Cws.Api.AdministratorModels
{
    /// <summary>
    /// Administrator Multi-factor update model.
    /// </summary>
    public sealed class AdministratorMfaUpdateModel
    {
        /// <summary>
        /// Multi-factor status.
        /// </summary>
        [Required]
        [Sanitize]
        public bool MfaEnabled { get; set; }

        #region Sample Data

        /// <summary>
        /// Provides an example.
        /// </summary>
        internal static AdministratorMfaUpdateModel Sample
        {
            get
            {
                // Every read constructs a fresh instance, so changing the returned sample cannot
                // leak into the next caller's copy.
                return
                    new AdministratorMfaUpdateModel
                    {
                        MfaEnabled = true
                    };
            }
        }

        #endregion
    }
}
