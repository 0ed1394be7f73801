/*
 * Pairs a customer id with that customer's login types, held as an array.
 */
namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.Customers
{
  /// <summary>
  /// Customers model.
  /// </summary>
  public sealed class CustomerInfoResult
  {
    public string CustomerId { get; set; }

    public CustomerLoginType[] LoginType { get; set; }
  }
}
