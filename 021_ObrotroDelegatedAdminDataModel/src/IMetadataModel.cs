/*
 * Contract for objects that carry a Guid identity plus free-form string key/value metadata.
 */
namespace Obrotro.DelegatedAdmin.DataModel
{
    using System;
    using System.Collections.Generic;

    public interface IMetadataModel
    {
        Guid Id { get; set; }
        Dictionary<string, string> MetadataMap { get; set; }
    }
}
