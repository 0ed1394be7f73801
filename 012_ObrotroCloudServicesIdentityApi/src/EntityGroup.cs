namespace Obrotro.CloudServices.Identity.Api
{
    using System.Collections.Generic;

    /// <summary>
    /// Get the default set of properties for a Group entity.
    /// </summary>
    public class EntityGroup : EntityBase
    {
        /// <summary>
        /// The constructor sets ObjectType so every new group reports Group even when no
        /// initializer sets it.
        /// </summary>
        public EntityGroup()
        {
            ObjectType = EntityType.Group;
        }

        /// <summary>
        /// Gets or sets the GroupCategory attribute indicates whether the group will be used for security (distribution list) or just email.
        /// </summary>
        public GroupCategory GroupCategory { get; set; }

        /// <summary>
        /// Gets or sets GroupScope attribute determines if the group is global, local, or universal.
        /// </summary>
        public GroupScope GroupScope { get; set; }

        /// <summary>
        /// Sample.
        /// </summary>
        public static new EntityGroup Sample
        {
            get
            {
                // PropertiesEx mixes value types: primaryGroupToken is a number while the other
                // entries are strings.
                var result = new EntityGroup
                {
                    ObjectType = EntityType.Group,
                    SecurityId = "S-1-5-21-851536754-1507850476-1119437355-515",
                    Guid = EntityBase.Sample.Guid,
                    Name = "Domain Computers",
                    CanonicalName = "example.com/Users/Domain Computers",
                    DomainName = EntityBase.Sample.DomainName,
                    ForestName = EntityBase.Sample.ForestName,
                    GroupCategory = GroupCategory.Security,
                    GroupScope = GroupScope.All,
                    PropertiesEx = new Dictionary<string, object>() { { "distinguishedName", "CN=Domain Computers,CN=Users,DC=example,DC=com" }, { "accountName", "Domain Computers" }, { "primaryGroupToken", 515 } }
                };

                return result;
            }
        }
    }
}
