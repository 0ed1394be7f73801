/*
 * Holds a store's root path as a settable property.
 */
namespace Obrotro.Xaxd.Cloud.DocumentStore
{
    public class Store
    {
        public string RootPath { get; set; }
    }
}
