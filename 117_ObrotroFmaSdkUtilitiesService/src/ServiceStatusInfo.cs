/*
 * Wraps a status received as text into a ServiceStatus plus an extra-info dictionary, and lets it
 * be compared against another wrapper, a bare ServiceStatus or a status name.
 */
using System;
using System.Collections.Generic;

namespace Obrotro.Fma.Sdk.Utilities.Service
{
  public sealed class ServiceStatusInfo : IEquatable<ServiceStatusInfo>, IEquatable<ServiceStatus>, IEquatable<String>
  {
    public ServiceStatusInfo(String serviceStatusString, Dictionary<String, String> extraInfo)
    {
      // Null, unrecognised or differently cased text leaves Unknown; Enum.TryParse also accepts
      // numeric text, so "10" gives OK.
      ServiceStatus = ServiceStatus.Unknown;

      if (Enum.TryParse(serviceStatusString, out ServiceStatus serviceStatus))
      {
        ServiceStatus = serviceStatus;
      }

      ExtraInfo = extraInfo;
    }

    public ServiceStatus ServiceStatus
    {
      get;
    }

    public Dictionary<String, String> ExtraInfo
    {
      get;
    }

    public override string ToString()
    {
      return ServiceStatus.ToString();
    }

    public override int GetHashCode()
    {
      return ServiceStatus.GetHashCode();
    }

    public override Boolean Equals(Object obj)
    {
      // A boxed ServiceStatus or a string is compared by status alone; any other type gives false.
      return ((obj is ServiceStatusInfo statusInfo) ? Equals(statusInfo) :
                 (obj is ServiceStatus status) ? Equals(status) :
                 (obj is String text) ? Equals(text) : false);
    }

    public Boolean Equals(ServiceStatusInfo other)
    {
      // ExtraInfo is compared by reference, so two wrappers whose dictionaries hold the same
      // entries are still unequal; the hash uses only the status, which stays consistent with
      // this.
      return ((other != null) &&
          (ServiceStatus == other.ServiceStatus) &&
          ((Object)ExtraInfo == (Object)other.ExtraInfo));
    }

    public Boolean Equals(ServiceStatus other)
    {
      return ServiceStatus == other;
    }

    public Boolean Equals(String other)
    {
      // Compares against the member name, case-sensitively: "OK" matches, "ok" does not.
      return (other != null) ? (ServiceStatus.ToString() == other) : false;
    }
  }
}
