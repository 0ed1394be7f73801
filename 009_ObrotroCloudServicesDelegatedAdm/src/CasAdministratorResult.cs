namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
  /// <summary>
  /// Model for result of local identity administrator creation
  /// </summary>
  public class CasAdministratorResult
  {
    /// <summary>
    /// id
    /// </summary>
    public string id { get; set; }

    /// <summary>
    /// displayName
    /// </summary>
    public string displayName { get; set; }

    /// <summary>
    /// userName
    /// </summary>
    public string userName { get; set; }

    /// <summary>
    /// password
    /// </summary>
    public string password { get; set; }

    /// <summary>
    /// locale    
    /// </summary>
    public string locale { get; set; }

    /// <summary>
    /// timezone
    /// </summary>
    public string timezone { get; set; }

    /// <summary>
    /// meta
    /// </summary>
    public meta meta { get; set; }
    
    /// <summary>
    /// name
    /// </summary>
    public name name { get; set; }

  }

  /// <summary>
  /// meta
  /// </summary>
  public class meta
  {
    /// <summary>
    /// created
    /// </summary>
    public string created { get; set; }
    /// <summary>
    /// location
    /// </summary>
    public string location { get; set; }
  }

  /// <summary>
  /// name
  /// </summary>
  public class name
  {
    /// <summary>
    /// familyName
    /// </summary>
    public string familyName { get; set; }
    /// <summary>
    /// givenName
    /// </summary>
    public string givenName { get; set; }
  }
}
