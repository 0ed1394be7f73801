/*
 * Carries a task's summary data for serialization, along with its metadata as an array and as a
 * map.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Obrotro.Fma.Sdk.InterServiceManager.Types;

namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets;

[Serializable]
[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCore")]
public class Task
{
    [DataMember]
    public Guid TaskId { get; set; }

    [DataMember]
    public DateTime DateStarted { get; set; }

    [DataMember]
    public bool Active { get; set; }

    [DataMember]
    public string Host { get; set; }

    /// <summary>
    /// Type and Implementation have no DataMember, so the data contract serializer leaves them out.
    /// </summary>
    public int Type { get; set; }

    public string Implementation { get; set; }

    /// <summary>
    /// Values are typed as object, so each runtime type must be known to the serializer.
    /// </summary>
    [DataMember]
    public Dictionary<string, object> ExtendedProperties { get; set; }

    [DataMember]
    public Metadata[] Metadata { get; set; }

    [DataMember]
    public Dictionary<string, string> MetadataMap { get; set; }
}
