/*
 * Declares a module-level attribute whose constructor stores its integer argument in Version.
 */
using System;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
    internal sealed partial class RefSafetyRulesAttribute : Attribute
    {
        public RefSafetyRulesAttribute(int i)
        {
            this.Version = i;
        }
    }
}
