using System;

namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets
{
    /// <summary>
    /// Defines the name and minimum schema to be loaded and upgraded
    /// </summary>
    public interface ISchemaDefinition
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        Version Version { get; set; }
    }
}
