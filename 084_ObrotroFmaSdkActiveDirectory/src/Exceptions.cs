/*
 * Defines the exceptions raised for AD failures. Each class derives from an abstract base whose
 * two constructors build the message with string.Format under the invariant culture, with or
 * without an inner exception. Each subclass only supplies a fixed template and its arguments, so
 * messages read the same whatever the thread culture.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Obrotro.Fma.Sdk.ActiveDirectory {
  public abstract class ADException : Exception {
    /// <summary>
    /// The message is formatted before the Exception constructor runs, so a template naming a
    /// placeholder index beyond the supplied args throws FormatException at construction.
    /// </summary>
    protected ADException(Exception inner, string format, params object[] args)
      : base(string.Format(CultureInfo.InvariantCulture, format, args), inner) { }
    protected ADException(string format, params object[] args)
      : base(string.Format(CultureInfo.InvariantCulture, format, args)) { }
  }

  public class ADBindFailureException : ADException {
    public ADBindFailureException(string objectId)
      : base("Failed to bind to AD object: {0}", objectId) { }
    public ADBindFailureException(string objectId, Exception inner)
      : base(inner, "Failed to bind to AD object: {0}", objectId) { }
  }

  public class ADPropertyNotFoundException : ADException {
    /// <summary>
    /// The property name is passed first and the object second to match {0} and {1}; ("CN=x",
    /// "mail") gives "Property 'mail' not found on AD object 'CN=x'".
    /// </summary>
    public ADPropertyNotFoundException(string objectId, string propertyName)
      : base("Property '{0}' not found on AD object '{1}'", propertyName, objectId) { }
  }

  public class ADObjectNotFoundException : ADException {
    public ADObjectNotFoundException(string objectName)
      : base("Object '{0}' not found", objectName) { }
  }

  public class ADObjectExistsException : ADException {
    public ADObjectExistsException(string objectName)
      : base("Object '{0}' already exists", objectName) { }
    public ADObjectExistsException(string objectName, Exception ex) :
      base(ex, "Object '{0}' already exists", objectName) { }
  }

  public class ADPropertyNullException : ADException {
    public ADPropertyNullException(string objectId, string propertyName)
      : base("Property '{0}' had a null value on AD object '{1}' ", propertyName, objectId) { }
  }

  public class ADObjectCOMException : ADException {
    /// <summary>
    /// ErrorCode is read while building the base arguments, so ex must not be null; {1:X} prints it
    /// as uppercase hex, and a negative code such as -1 prints as 0xFFFFFFFF.
    /// </summary>
    public ADObjectCOMException(string objectId, COMException ex)
      : base(ex, "COM error accessing AD object '{0}'. HRESULT='0x{1:X}'", objectId, ex.ErrorCode) { }
  }

  public class ADFailedToGetLocalComputerDNException : ADException {
    /// <summary>
    /// No arguments are passed, so the template is formatted with an empty array and must contain
    /// no placeholders.
    /// </summary>
    public ADFailedToGetLocalComputerDNException()
      : base("Failed to get the local computer AD object DN") {
    }
  }

  public class ADFailedToGetParentCanonicalNameException : ADException {
    public ADFailedToGetParentCanonicalNameException(string objectId, string objectCanonicalName)
      : base("Failed to get parent canonical name from object id={0} with canonical name={1}", objectId, objectCanonicalName) { }
    public ADFailedToGetParentCanonicalNameException(string objectId, string objectCanonicalName, Exception inner)
      : base(inner, "Failed to get parent canonical name from object id={0} with canonical name={1}", objectId, objectCanonicalName) { }
  }

  public class ADForestNotFoundException : ADException {
    public ADForestNotFoundException(string objectName)
      : base("Forest '{0}' not found", objectName) { }
  }
}
