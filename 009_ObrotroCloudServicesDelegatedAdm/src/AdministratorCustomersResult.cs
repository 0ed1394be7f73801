using Obrotro.CloudServices.ServiceRuntime.ApiClient.Models;
using Newtonsoft.Json;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// <see cref="IDelegatedAdministrationClient.GetAdministratorCustomersAsync"/>
  /// </summary>
  public sealed class AdministratorCustomersResult: CollectionResultModel<CustomerResultModel>
	{
    /// <summary>
    /// Get Administratior is Embargoed
    /// </summary>
    public bool Embargoed { get; set; }

    /// <summary>
    /// Hte administrator requesting the resource (firstName + lastName) or (email or username)
    /// </summary>
    public string Principal { get; set; }

    /// <summary>
    /// Any of a the administrator's customers has a obrotro-only service permission.
    /// </summary>
    public bool ContainsObrotroOnlyCustomer { get; set; }

    /// <summary>
    /// Returns an empty result wit hthe default principal
    /// </summary>
    public static AdministratorCustomersResult Empty => new AdministratorCustomersResult
    {
      Items = System.Linq.Enumerable.Empty<CustomerResultModel>(),
      Embargoed = false,
      Principal = "johndoe@company.example",
      ContainsObrotroOnlyCustomer = false,
    };
	}
}
