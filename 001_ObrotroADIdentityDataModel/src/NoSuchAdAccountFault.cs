/*
 * Fault contract carrying the SID that matched no AD account. ExtensionData holds unknown incoming
 * members so they survive a data-contract round trip.
 */
using System;
using System.Runtime.Serialization;

namespace Obrotro.ADIdentity.DataModel
{
    [Serializable]
    [DataContract]
    public class NoSuchAdAccountFault : IExtensibleDataObject
    {
        /// <summary>
        /// Excluded from binary serialization; only the data-contract path fills it.
        /// </summary>
        [NonSerialized]
        private ExtensionDataObject extensionData;

        [DataMember]
        public string Sid { get; set; }

        public ExtensionDataObject ExtensionData
        {
            get { return extensionData; }
            set { extensionData = value; }
        }
    }
}
