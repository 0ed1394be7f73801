using System.Collections.Generic;

namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{

  /// <summary>
  /// Error response of administrators that were not deleted
  /// </summary>
  public sealed class DeleteAdministratorsErrorResponse
  {
    /// <summary>
    /// List of administrators that were not deleted with the reason of the deletion
    /// </summary>
    public IEnumerable<DeleteAdministratorErrorResponse> Items { get; set; }

    /// <summary>
    /// Amount of administrators that were not deleted
    /// </summary>
    public int Count { get; set; }

    /// <summary>
    /// This internal fixed sample holds a single entry. Count is set by hand to match Items, so
    /// change the two together.
    /// </summary>
    internal static DeleteAdministratorsErrorResponse Sample
    {
      get
      {
        return new DeleteAdministratorsErrorResponse
        {
          Items =
          new List<DeleteAdministratorErrorResponse>
          {
            new DeleteAdministratorErrorResponse {UserId = "email@mail.example", StatusCode = 404}
          },
          Count = 1
        };
      }
    }
  }
}
