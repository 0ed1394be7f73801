/*
 * Plain holder for four identity claim strings: Oid, Sid, Upn and Email.
 */
namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public class IdentityClaims
    {
        public string Oid { get; set; }
        public string Sid { get; set; }
        public string Upn { get; set; }
        public string Email { get; set; }
    }
}
