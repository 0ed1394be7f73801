/*
 * Defines two string-only shapes for administrator entitlements: an internal record of account,
 * billing and quantity fields, and a public result pairing an entitlement type and value with a
 * user id.
 */
namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  internal class CasAdministratorEntitlement
  {
    public string key { get; set; }

    public string AccountKey { get; set; }

    public string EntitlementType { get; set; }

    public string BillType { get; set; }

    public string BillingId { get; set; }

    /// <summary>
    /// Quantity, QuantityUsed and Enabled are strings, so any numeric or boolean reading is left to
    /// the caller.
    /// </summary>
    public string Quantity { get; set; }

    public string QuantityUsed { get; set; }

    public string Enabled { get; set; }
  }

  /// <inheritdoc />
  public class CasAdministratorEntitlementResult
  {
    public string EntitlementType { get; set; }

    public string EntitlementValue { get; set; }

    public string UserId { get; set; }
  }

}
