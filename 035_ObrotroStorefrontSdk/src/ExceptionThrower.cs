using System.Globalization;
using System.Management.Automation;

namespace Obrotro.Storefront.Sdk
{
    /// <summary>
    /// Raises the errors the cmdlets report for arguments they cannot use; the cmdlet base turns the
    /// exception into the command's terminating error record.
    /// </summary>
    internal static class ExceptionThrower
    {
        /// <summary>A value given for <paramref name="parameterName"/> could not be converted to <paramref name="typeName"/>.</summary>
        public static void ThrowArgumentTypeExceptionAndUpdateError(string parameterName, string typeName)
        {
            throw new ParameterBindingException(string.Format(CultureInfo.InvariantCulture, "Cannot bind parameter '{0}'. Cannot convert value to type \"{1}\".", parameterName, typeName));
        }
    }
}
