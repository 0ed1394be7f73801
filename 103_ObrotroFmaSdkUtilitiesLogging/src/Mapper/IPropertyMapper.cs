using System.Collections.Generic;

namespace Obrotro.Fma.Sdk.Utilities.Logging.Mapper
{
    /// <summary>
    /// Turns one parameter given to WithPropertyMapping into the properties to log for it (none to
    /// leave it out).
    /// </summary>
    public interface IPropertyMapper
    {
        IEnumerable<KeyValuePair<string, object>> Map(KeyValuePair<string, object> parameter);
    }
}
