using System;

namespace Obrotro.Fma.Sdk.ServiceCore.Common
{
    /// <summary>
    /// Options to be applied to methods that are not generated.
    /// </summary>
    [Flags]
    // Ignore spelling: Flags
    public enum NotGeneratedOptions
    {
        /// <summary>
        /// The default value.
        /// </summary>
        None = 0,

		/// <summary>
		/// Will never be generated into the database layer.
		/// </summary>
		OmitDatabase = 0x01,

		/// <summary>
		/// The generated service method does not return the operation's value.
		/// </summary>
		DoNotReturnValue = 0x02,
	}

    /// <summary>
    /// Can be placed on a whole interface or on a single method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Method)]
    public sealed class NotGeneratedAttribute : Attribute
    {
        /// <summary>
        /// Flags may be combined; None keeps the default behaviour.
        /// </summary>
        public NotGeneratedOptions Options { get; set; }
    }
}
