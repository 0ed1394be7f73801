/*
 * User entity built on EntityBase: the constructor fixes its type, and a hiding Sample getter
 * copies the base sample's identity fields while adding name properties.
 */
namespace Obrotro.CloudServices.Identity.Api
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Get the set of default properties for a User entity.
    /// </summary>
    public class EntityUser : EntityBase
    {
        /// <summary>
        /// Sets ObjectType so that an instance reports User by default. A later assignment, such as
        /// one from an object initializer, can overwrite it.
        /// </summary>
        public EntityUser()
        {
            ObjectType = EntityType.User;
        }

        /// <summary>
        /// Sample.
        /// </summary>
        public static new EntityUser Sample
        {
            get
            {
                // Each EntityBase.Sample access builds a fresh base object, six of them for this
                // one sample. PropertiesEx is replaced with FirstName and LastName entries instead
                // of the base dictionary.
                var result = new EntityUser
                {
                    ObjectType = EntityType.User,
                    SecurityId = EntityBase.Sample.SecurityId,
                    Guid = EntityBase.Sample.Guid,
                    Name = EntityBase.Sample.Name,
                    CanonicalName = EntityBase.Sample.CanonicalName,
                    DomainName = EntityBase.Sample.DomainName,
                    ForestName = EntityBase.Sample.ForestName,
                    PropertiesEx = new Dictionary<string, object>() { { "FirstName", "Casey" }, { "LastName", "Lund" } }
                };

                return result;
            }
        }
    }
}
