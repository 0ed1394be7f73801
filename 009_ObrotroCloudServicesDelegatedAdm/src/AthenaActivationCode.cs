using System;
namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// <see cref="IDelegatedAdministrationClient.GetActivationCodeAsync"/>
  /// </summary>
  public class AthenaActivationCode
  {
    /// <summary>
    /// the username of the public profile
    /// </summary>
    public string Username { get; set; }

    /// <summary>
    /// Customer-ID the user is granted delegated access to
    /// </summary>
    public string CustomerId { get; set; }

    /// <summary>
    /// Activation Code used for redeeming
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// Expiration date of the code. ISO date format
    /// </summary>
    public DateTime CodeExpiration { get; set; }

    /// <summary>
    /// Athena principal used for login during onboarding
    /// </summary>
    public AthenaPrincipal AthenaPrincipal { get; set; }

    /// <summary>
    /// User is a Secure Token Server user
    /// </summary>
    public bool IsStsUser { get; set; }

    /// <summary>
    /// if the athena onboarding should set the redeemed field to true.
    /// </summary>
    public bool ShouldAutoOnboard { get; set; }

    /// <summary>
    /// OrgId of user
    /// </summary>
    public string OrgId { get; set; }

    /// <summary>
    /// The value is true if it is user from external import or false when it is not.
    /// </summary>
    public bool IsExternalUser { get; set; }

    /// <summary>
    /// Domain Name
    /// </summary>
    public string AuthDomain { get; set; }

    /// <summary>
    /// User Object
    /// </summary>
     public string UserId { get; set; }
  }
}
