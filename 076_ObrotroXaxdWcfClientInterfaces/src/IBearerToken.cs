/*
 * Defines a contract exposing a bearer token string that can be read and replaced.
 */
namespace Obrotro.Xaxd.Wcf.Client.Interfaces
{
    public interface IBearerToken
    {
        string Token { get; set; }
    }
}
