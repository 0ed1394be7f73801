using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;

namespace Obrotro.CloudServices.Cws.Api.AdministratorModels
{
    /// <summary>
    /// The Administrator Invitation Result model.
    /// </summary>
    public sealed class AdministratorInvitationResultModel
    {
        /// <summary>
        /// The administrator email / upn.
        /// </summary>
        [Required]
        [Sanitize]
        [EmailAddress]
        public string Username { get; set; }

        /// <summary>
        /// Indicates if invitation is still pending
        /// </summary>
        public bool Pending { get; set; }

        #region Sample Data

        /// <summary>
        /// Provides a sample model.
        /// </summary>
        internal static AdministratorInvitationResultModel Sample
        {
            get
            {
                // Pending is true here, so the sample shows an invitation that has not yet been
                // accepted. Username must still pass the EmailAddress check because the field is
                // required.
                return
                    new AdministratorInvitationResultModel
                    {
                        Username = "john.doe@email.com",
                        Pending = true
                    };
            }
        }

        #endregion
    }
}
