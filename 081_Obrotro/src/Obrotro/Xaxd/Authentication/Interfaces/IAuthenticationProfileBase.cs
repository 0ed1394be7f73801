/*
 * Holds the fields every profile shares: its name, its store's name, and a read-only kind.
 */
namespace Obrotro.Xaxd.Authentication.Interfaces
{
    public interface IAuthenticationProfileBase
    {
        string ProfileName { get; set; }
        string StoreName { get; set; }
        AuthenticationProfileType AuthorizationProfileType { get; }
    }
}
