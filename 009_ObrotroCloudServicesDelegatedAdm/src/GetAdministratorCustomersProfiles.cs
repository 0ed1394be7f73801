using System.Collections.Generic;
using Obrotro.CloudServices.ServiceRuntime.ApiClient.Models;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// <see cref="IDelegatedAdministrationClient.GetAdministratorCustomersProfilesAsync"/>
  /// </summary>
  public class GetAdministratorCustomersProfiles : AdministratorResult
  {
    /// <summary>
    /// administrator customers
    /// </summary>
    public IEnumerable<GetCustomerResultModel> Customers{ get; set; }
    
    /// <summary>
    /// URL for "client" type
    /// </summary>
    public string ClientOwner { get; set; }

    /// <summary>
    /// Is user for "client" type
    /// </summary>
    public bool IsClient { get; set; }
  }
}
