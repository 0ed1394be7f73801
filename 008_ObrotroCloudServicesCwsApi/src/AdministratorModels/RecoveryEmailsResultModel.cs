/*
 * Wraps the list of recovery email addresses returned for an administrator; each string goes
 * through sanitizing and the collection check, and the internal sample shows a two-address result.
 */
using System.Collections.Generic;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.AdministratorModels
{
    /// <summary>
    /// The recovery emails retrieval result.
    /// </summary>
    public class RecoveryEmailsResultModel
    {
        /// <summary>
        /// The email addresses.
        /// </summary>
        [Sanitize]
        [Collection]
        public IList<string> Items { get; set; }

        #region Sample Data
        
        /// <summary>
        /// Provides a sample model.
        /// </summary>
        internal static RecoveryEmailsResultModel Sample
        {
            get
            {
                // Both the model and its list are created anew on every read, so adding or
                // removing items in one returned sample leaves the next read unchanged with its
                // two addresses.
                return
                    new RecoveryEmailsResultModel
                        {
                            Items = new List<string>
                            {
                                "recoveryEmail1@company.example",
                                "recoveryEmail2@company.example"
                            }
                        };
            }
        }

        #endregion
    }
}
