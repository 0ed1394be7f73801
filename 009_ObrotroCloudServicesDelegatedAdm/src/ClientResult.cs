using Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// A secure client: what ClientCreate and SecureClientUpdate set, with its ids.
  /// </summary>
  public class ClientResult
  {
    public string Id { get; set; }

    public string ClientId { get; set; }

    public string ClientName { get; set; }

    public bool Embargoed { get; set; }

    public AdministratorAccessModel Access { get; set; }
  }
}
