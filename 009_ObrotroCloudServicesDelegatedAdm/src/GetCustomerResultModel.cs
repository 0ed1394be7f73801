using Obrotro.CloudServices.ServiceRuntime.ApiClient.Models;
using Newtonsoft.Json;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// <see cref="IDelegatedAdministrationClient.GetAdministratorCustomersProfilesAsync"/>
  /// </summary>
  public class GetCustomerResultModel
  {
    /// <summary>
    /// 22- ID of the customer
    /// </summary>
    public string CustomerId { get; set; }

    /// <summary>
    /// ex: ctcenter|ctxa|ctxh
    /// </summary>
    public string ServiceProfile { get; set; }
  }
}
