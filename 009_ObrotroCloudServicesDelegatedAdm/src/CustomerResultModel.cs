using System.Collections.Generic;
using Obrotro.CloudServices.ServiceRuntime.ApiClient.Models;
using Newtonsoft.Json;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// <see cref="IDelegatedAdministrationClient.GetAdministratorCustomersAsync"/>
  /// </summary>
  public class CustomerResultModel
  {
    /// <summary>
    /// 22- ID of the customer
    /// </summary>

    public string CustomerId { get; set; }

    /// <summary>
    /// ex: ctcenter|ctxa|ctxh
    /// </summary>
    public string ServiceProfile { get; set; }

    /// <summary>
    /// Is the administrator allinclusive
    /// </summary>
    public bool FullAccess { get; set; }

    /// <summary>
    /// Id of the agg for customer for the admin login
    /// </summary>
    public string Geo { get; set; }

    /// <summary>
    /// Id of the UC admin.
    /// </summary>
    public string AdminOid { get; set; }

    /// <summary>
    /// List of IdPs available to the administrator
    /// </summary>
    public IList<string> IdentityProviders { get; set; }
  }
}
