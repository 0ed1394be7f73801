/*
 * Builds the known-type list for a data contract serializer by reflecting over interfaces in one
 * assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets;

public static class ServiceContractTypeHelper<T> where T : class
{
    /// <summary>
    /// Scans T's assembly for every interface assignable to T, including T itself, and reads each
    /// one's own ServiceContractTypeAttribute entries without inherited ones. Entries whose Type is
    /// null are skipped. The query is lazy, so reflection runs only when the result is enumerated.
    /// </summary>
    public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
    {
        var baseInterface = typeof(T);
        var attributeType = typeof(ServiceContractTypeAttribute);
        var types = from assemblyType in baseInterface.Assembly.GetTypes()
            where assemblyType.IsInterface && baseInterface.IsAssignableFrom(assemblyType)
            from attribute in assemblyType.GetCustomAttributes(attributeType, false).Cast<ServiceContractTypeAttribute>()
            where attribute.Type != null
            select attribute.Type;

        // Union drops duplicates and always adds string[] to the list.
        return types.Union(new Type[] { typeof(string[]) });
    }
}
