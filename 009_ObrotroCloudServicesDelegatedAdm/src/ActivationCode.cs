using System;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// <see cref="IDelegatedAdministrationClient.GetActivationCodeAsync"/>
  /// </summary>
  public class ActivationCode
  {
    /// <summary>
    /// username of the user creating the code
    /// </summary>
    public string Username { get; set; }

    /// <summary>
    /// firstname of the user creating the code
    /// </summary>
    public string Firstname { get; set; }

    /// <summary>
    /// lastname of the user creating the code
    /// </summary>
    public string Lastname { get; set; }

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
    /// Is cas redirection user
    /// </summary>
    public bool IsCasUser { get; set; }

    /// <summary>
    /// Athena principal used for login during onboarding
    /// </summary>
    public AthenaPrincipal AthenaPrincipal { get; set; }

    /// <summary>
    /// User is STS user
    /// </summary>
    public bool IsStsUser { get; set; }

    /// <summary>
    /// OrgId of user
    /// </summary>
    public string OrgId { get; set; }
  }
}
