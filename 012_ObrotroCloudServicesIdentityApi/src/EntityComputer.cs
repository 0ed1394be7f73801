/*
 * Computer entity built on EntityBase. The constructor sets its type, and a Sample getter copies
 * most fields from the base sample while supplying its own extra properties.
 */
namespace Obrotro.CloudServices.Identity.Api
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Get the default set of properties for a computer entity.
    /// </summary>
    public class EntityComputer : EntityBase
    {
        /// <summary>
        /// Sets ObjectType so that an instance reports Computer even when nothing else assigns the
        /// type. A later assignment, such as one from an object initializer, can still overwrite
        /// it.
        /// </summary>
        public EntityComputer()
        {
            ObjectType = EntityType.Computer;
        }

        /// <summary>
        /// Sample.
        /// </summary>
        public static new EntityComputer Sample
        {
            // The `new` keyword hides EntityBase.Sample. Each EntityBase.Sample read below builds
            // another base sample, and only its scalar values are copied.
            get
            {
                // PropertiesEx is a new dictionary rather than the base one, keyed "accountName"
                // in lower case.
                var result = new EntityComputer
                {
                    ObjectType = EntityType.Computer,
                    SecurityId = EntityBase.Sample.SecurityId,
                    Guid = EntityBase.Sample.Guid,
                    Name = EntityBase.Sample.Name,
                    CanonicalName = EntityBase.Sample.CanonicalName,
                    DomainName = EntityBase.Sample.DomainName,
                    ForestName = EntityBase.Sample.ForestName,
                    PropertiesEx = new Dictionary<string, object>() { { "accountName", "MyDC1" } }
                };

                return result;
            }
        }
    }
}
