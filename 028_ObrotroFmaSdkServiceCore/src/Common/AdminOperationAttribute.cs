/*
 * Marks an interface or method with admin-operation metadata. Because AllowMultiple is set, one
 * target can carry several of these, each with a name, a scope string, a Demand flag and
 * ServiceRegistrationStates.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.Fma.Sdk.ServiceCore.Common
{
    [SuppressMessage("Microsoft.Design", "CA1019: DefineAccessorsForAttributeArguments", Justification = "Doesn't matter for attribute arguments.")]
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = true)]
    public sealed class AdminOperationAttribute : Attribute
    {
       
        public string Name { get; set; }
        public string ScopedBy { get; set; }
        public bool Demand { get; set; }

        public ServiceRegistrationStates LocalAdminStates { get; set; }
    }
}
