/*
 * Fault contract carrying the uid of a service account that was not found. ExtensionData holds
 * unknown incoming members so they survive a data-contract round trip.
 */
using System;
using System.Runtime.Serialization;

namespace Obrotro.ADIdentity.DataModel
{
    [Serializable]
    [DataContract]
    public class NoSuchServiceAccountFault: IExtensibleDataObject
    {
        [NonSerialized]
        private ExtensionDataObject extensionData;

        [DataMember]
        public Guid ServiceAccountUid { get; set; }

        public ExtensionDataObject ExtensionData
        {
            get { return extensionData; }
            set { extensionData = value; }
        }
    }
}
