using System.Runtime.Serialization;

namespace Obrotro.Trust.DataModel
{
    // class used to return out instance-id and instance-name for UI and some support tools
    // Note that most of the info (like service-name) is already known to the caller so not included
    //  This is to avoid the UI having to make two calls (one to this and one to get-services which contains similar info) for this info
    [DataContract]
    public class InstanceDetails
    {
        /// <summary>
        /// Both members are omitted when null, so a caller must treat a missing InstanceId or
        /// InstanceName as unset.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string InstanceId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string InstanceName { get; set; }
    }
}
