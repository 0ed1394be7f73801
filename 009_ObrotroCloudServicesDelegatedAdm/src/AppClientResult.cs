using System;
using Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl;
using Obrotro.CloudServices.ServiceRuntime.ApiClient.Models;
using Newtonsoft.Json;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// The result for a client request
  /// </summary>
  public class AppClientResult
  {
    /// <summary>
    /// Id property
    /// </summary>
    public string Id { get; set; }

    /// <summary>
    /// The client identifier
    /// </summary>
    public string ClientId { get; set; }

    /// <summary>
    /// The name chosen by the client to represent want it is
    /// </summary>
    public string ClientName { get; set; }

    /// <summary>
    /// The own customer the client user belongs to
    /// </summary>
    public string Customer { get; set; }

    /// <summary>
    /// Permissions given to the client
    /// </summary>
    public AdministratorAccessModel AccessPolicies { get; set; }

    /// <summary>
    /// The <see cref="Administrator"/>'s user id
    /// </summary>
    public string CreatorUserId { get; set; }

    /// <summary>
    /// The <see cref="Administrator"/>'s username
    /// </summary>
    public string CreatorUserName { get; set; }

    /// <summary>
    /// The redirect url
    /// </summary>
    public string ShareRedirectUrl { get; set; }

    /// <summary>
    /// The url of the privacy policy
    /// </summary>
    public string PrivacyPolicyUrl { get; set; }

    /// <summary>
    /// Is this client shared
    /// </summary>
    public bool Shared { get; set; }

    /// <summary>
    /// The name of the vendor
    /// </summary>
    public string VendorName { get; set; }

    /// <summary>
    /// The url of the logo of the vendor
    /// </summary>
    public string VendorLogoUrl { get; set; }

    /// <summary>
    /// Is this client embargoed or not
    /// </summary>
    public bool Embargoed { get; set; }

    /// <summary>
    /// Creation date
    /// </summary>
    public DateTime? CreatedDate { get; set; }

    /// <summary>
    /// Update date
    /// </summary>
    public DateTime? UpdatedDate { get; set; }

    /// <summary>
    /// The number of customers that are consenting the client
    /// </summary>
    public int ConsentedCustomers { get; set; }
  }
}
