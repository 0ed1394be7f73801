using System;

namespace Obrotro.CloudServices.ApiModels.Sanitize
{
    /// <summary>
    /// Marks a model member (string, array, list, bool or nested model) whose value comes from
    /// callers and is to be sanitized before use.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class SanitizeAttribute : Attribute
    {
    }
}
