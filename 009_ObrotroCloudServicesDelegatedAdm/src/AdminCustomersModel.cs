using System.Collections.Generic;
using Obrotro.CloudServices.ServiceRuntime.ApiClient.Models;
using Newtonsoft.Json;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// Model for adding customers to administrator
  /// </summary>
  public class AdminCustomersModel
  {
    /// <summary>
    /// 22- Id of the customer
    /// </summary>
    public string CustomerId { get; set; }

    /// <summary>
    /// ex: ctcenter|ctxa|ctxh
    /// </summary>
    public string ServiceProfile { get; set; }

    /// <summary>
    /// Is this administrator embargoed
    /// </summary>
    public bool? Embargoed { get; set; }

    /// <summary>
    /// Id of the UC admin.
    /// </summary>
    public string AdminOid { get; set; }

    /// <summary>
    /// List of IdPs available to the administrator
    /// </summary>
    public string IdentityProviders { get; set; }
  }
}
