/*
 * Machine plus a Controller name, which the inherited ToString does not print.
 */
namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public class NewMachine : Machine
    {
        public string Controller { get; set; }
    }
}
