using System;

namespace Obrotro.Xaxd.Authentication.AspNetCore.ObviNex;

/// <summary>
/// An attribute for Route endpoint which will be blocked by the authentication involving the valid CWSAuth header.
/// Specifies the name of the Route matching segment (i.e. placeholder) that defines the customerId of the given
/// request at the endpoint. 
/// </summary>
public sealed class CustomerIdRouteNameAttribute : Attribute
{
    /// <summary>
    /// Gets or sets the name of the Route Segment that is defined to represent a customerId at
    /// the endpoint to which this attribute attached. Defaults to "customerId".
    /// </summary>
    public string CustomerIdRouteSegment { get; set; } = "customerId";
}
