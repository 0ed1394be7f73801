namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets
{
    using System;

    /// <summary>
    /// This attribute is for interfaces declaring which contract does that interface belong to
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface, Inherited = false, AllowMultiple = true)]
    public sealed class ServiceContractTypeAttribute : Attribute
    {
        /// <summary>
        /// The constructor to provide type.
        /// </summary>
        public ServiceContractTypeAttribute(Type type)
        {
            // A null type is stored as given.
            this.Type = type;
        }

        /// <summary>
        /// Each mark holds one contract type, so an interface in several contracts carries several
        /// marks.
        /// </summary>
        public Type Type { get; private set; }
    }
}
