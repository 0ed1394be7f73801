/*
 * Carries one machine's identifiers, session and provisioning settings and catalog link. ToString
 * renders them as a compact tagged fragment, writing enums as their integer values and passing
 * Name through Util.XmlEscape. Which tags appear depends on whether CatalogUuid holds a value.
 * AgentVersion is stored but never rendered.
 */
using System;
using System.Globalization;
using Obrotro.Fma.Sdk.Dal;

namespace Obrotro.VdaUpdateService.DataModel
{
    public class BrokerEntity
    {
        public int Uid { get; set; }
        public Guid Uuid { get; set; }
        public string Sid { get; set; }
        public string Name { get; set; }
        public SessionSupport SessionSupport { get; set; }
        public string DNSName { get; set; }
        public ProvisioningType ProvisioningType { get; set; }
        public Guid? CatalogUuid { get; set; }
        public string AgentVersion { get; set; }

        /// <summary>
        /// The catalogUuid parameter is a non-nullable Guid, so objects built through this
        /// constructor always render the full form; only the parameterless constructor leaves
        /// CatalogUuid null.
        /// </summary>
        public BrokerEntity(int uid, Guid uuid, string sid, string name, SessionSupport sessionSupport, string dnsName,
            ProvisioningType provisioningType, Guid catalogUuid, string agentVersion)
        {
            Uid = uid;
            Uuid = uuid;
            Sid = sid;
            Name = name;
            SessionSupport = sessionSupport;
            DNSName = dnsName;
            ProvisioningType = provisioningType;
            CatalogUuid = catalogUuid;
            AgentVersion = agentVersion;
        }

        public BrokerEntity()
        {
        }

        public override string ToString()
        {
            // The full form adds r (Sid), d (DNSName) and c (CatalogUuid). Without a catalog, only
            // the i, g, n, s and p tags are written.
            if (CatalogUuid.HasValue)
            {
                return string.Format(CultureInfo.InvariantCulture,
                    "<bm><i>{0}</i><g>{1}</g><r>{2}</r><n>{3}</n><s>{4}</s><d>{5}</d><p>{6}</p><c>{7}</c></bm>", Uid,
                    Uuid.ToString(), Sid, Util.XmlEscape(Name), (int) SessionSupport, DNSName, (int) ProvisioningType,
                    CatalogUuid.ToString());
            }
            else
            {
                return string.Format(CultureInfo.InvariantCulture,
                    "<bm><i>{0}</i><g>{1}</g><n>{2}</n><s>{3}</s><p>{4}</p></bm>", Uid, Uuid.ToString(),
                    Util.XmlEscape(Name), (int) SessionSupport, (int) ProvisioningType);
            }
        }
    }
}
