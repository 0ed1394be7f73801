namespace Obrotro.Fma.Sdk.ActiveDirectory
{
    /// <summary>
    /// The ADDomainNotFoundException signifies that the specified
    /// domain either does not exist or is not accessible.
    /// </summary>
    public class ADDomainNotFoundException : ADException
    {
        /// <summary>
        /// Initialized an instance of the <see cref="ADDomainNotFoundException"/> class.
        /// </summary>
        /// <param name="objectName">The name of the object which could not be found.</param>
        public ADDomainNotFoundException(string objectName)
            : base("Domain '{0}' not found", objectName)
        {
        }

    }
}
