namespace Obrotro.Fma.Sdk.ActiveDirectory
{
    using System;

    /// <summary>
    /// This ADUnauthorizedAccessException signifies that the calling
    /// process does not have the permissions to modify the value of the
    /// specified property in AD.
    /// </summary>
    public class ADUnauthorizedAccessException : ADException
    {
        /// <summary>
        /// Initializes an instance of the <see cref="ADUnauthorizedAccessException"/> class.
        /// </summary>
        /// <param name="objectName">The name of the object the caller is not authorized to operate on.</param>
        /// <param name="ex">The inner exception from LDAP</param>
        public ADUnauthorizedAccessException(string objectName, UnauthorizedAccessException ex)
            : base(ex, "Caller does not have access to operate on object '{0}'", objectName)
        {
        }

    }
}
