/*
 * Holds a customer's login types as an array; the model carries nothing else.
 */
using Newtonsoft.Json;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.Customers
{
  /// <summary>
  /// Customers methods.
  /// </summary>
  public sealed class CustomerInfoModel
  {
    public CustomerLoginType[] LoginType { get; set; }
  }
}
