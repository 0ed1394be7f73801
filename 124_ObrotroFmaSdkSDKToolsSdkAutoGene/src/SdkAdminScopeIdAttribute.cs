/*
 * Empty marker attribute allowed once per property; it carries no data beyond its presence.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class SdkAdminScopeIdAttribute : Attribute
    {
    }
}
