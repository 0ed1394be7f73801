/*
 * Marker attribute with no data, applied to methods once each.
 */
using System;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.Fma.Sdk.ServiceCore.Common
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class InterServiceOperationAttribute : Attribute
    {
    }
}
