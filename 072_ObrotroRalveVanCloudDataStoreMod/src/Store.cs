/*
 * Describes a store by root path, name and URN. Permissions starts as an empty list, so callers
 * can add to it without a null check.
 */
using System.Collections.Generic;

namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    public sealed class Store
    {
        public Store()
        {
            Permissions = new List<string>();
        }

        public string RootPath { get; set; }
        public string Name { get; set; }
        public string Urn { get; set; }
        public IList<string> Permissions { get; set; }
    }
}
