using System.Collections.Generic;
using Newtonsoft.Json;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// The result for the administrators to reinvite (just one if it is review case or
  /// more than one if it is case Delete)
  /// </summary>
  public class AdministratorsResultReinvite
  {
    public AdministratorsResultReinvite()
    {
      // Both lists start empty, so a review case with nobody to reinvite still yields an empty
      // AdminsReinvite rather than null.
      AdminsImpacted = new List<AdministratorResultReinvite>();
      AdminsReinvite = new List<AdministratorResultReinvite>();
    }

    /// <summary>
    /// All the administrator impacted by delete, in review case the AdminsImpacted just it has one .
    /// </summary>
    public List<AdministratorResultReinvite> AdminsImpacted { get; set; }

    /// <summary>
    /// List of administrators that need reinvitation on secure client, in the case of an administrator deletion
    /// </summary>
    public List<AdministratorResultReinvite> AdminsReinvite { get; set; }
  }
}
