using System;
using Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.Consent
{
  /// <summary>
  /// Represents a consent
  /// </summary>
  public sealed class Consent
	{
    /// <summary>
    /// Information of the vendor
    /// </summary>
    public ConsentVendor Vendor { get; set; }
    
    /// <summary>
    /// Information of the consenter.
    /// </summary>
    public ConsentConsenter Consenter { get; set; }
    
    /// <summary>
    /// Information about the client with access
    /// </summary>
    public ConsentBase Client { get; set; }
    
    /// <summary>
    /// When did the relationship happen
    /// </summary>
    public DateTime CreatedDate { get; set; }

    /// <summary>
    /// Permissions given to the client
    /// </summary>
    public AdministratorAccessModel AccessPolicies { get; set; }
	}
}
