using System;
using System.Collections.Generic;
using Obrotro.Fma.Sdk.ServiceCommon.DataStore;
using Obrotro.Fma.Sdk.ServiceCommon.Settings;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
using Xunit;

namespace DataStore.Tests
{
    /// <summary>The data store client (071) and the service-common data store (110): the data store reached through the signed client, against the stand-in.</summary>
    [Collection("stand-in")]
    public class DataStoreJobTests
    {
        private readonly StandIn _standIn;

        public DataStoreJobTests(StandIn standIn) => _standIn = standIn;

        [Fact]
        public void A_value_is_put_read_back_patched_and_deleted()
        {
            var client = _standIn.Client();

            // SetKeyValue answers with the stored values, so the write can be checked without a
            // separate read.
            var set = client.SetKeyValue("jobs/site", new Dictionary<string, object> { ["Color"] = "blue", ["Size"] = 3 });
            Assert.Equal("blue", set["Color"]);

            var read = client.GetKeyValue("jobs/site", 0);
            // Self is the last segment of the key path: "jobs/site" gives "site".
            Assert.Equal("site", read.Self);
            Assert.Equal(3, (int)read.Values["Size"]);

            // The second write sends only Size, yet Color is still returned, so a set merges into
            // the stored values rather than replacing them; the merged reply carries Size as a
            // long.
            var patched = client.SetKeyValue("jobs/site", new Dictionary<string, object> { ["Size"] = 4 });
            Assert.Equal(("blue", 4L), ((string)patched["Color"], (long)patched["Size"]));
            // Two writes to the key give revision 2.
            Assert.Equal(2, client.GetKeyValue("jobs/site", 0).Revision);

            // DeleteKey returns the values that were removed; after that a read yields null rather
            // than throwing.
            Assert.Equal(4L, client.DeleteKey("jobs/site", false)["Size"]);
            Assert.Null(client.GetKeyValue("jobs/site", 0));
        }

        [Fact]
        public void A_virtual_site_reaches_the_data_store_named_by_DATA_STORE_SETTINGS_with_its_own_key()
        {
            // The settings held in ServiceSettings are cleared first, so the factory takes the
            // data store from the environment variable, given as comma-separated key=value pairs.
            ServiceSettings.Instance.DataStoreSettings = null;
            Environment.SetEnvironmentVariable("DATA_STORE_SETTINGS", $"uri={_standIn.BaseUri},controlplaneid={StandIn.ControlPlane}");
            var site = new VirtualSiteDescriptor(Guid.NewGuid(), "Server=127.0.0.1", _standIn.ServiceKey, "i-2", StandIn.ServiceName, "vsite-customer");

            var client = new DataStoreClientFactory().Create(site);
            // The factory attaches the new client to the site, so the site returns that same
            // instance.
            Assert.Same(client, site.GetDataStoreClient());
            // The customer id comes from the descriptor's last argument, and the control-plane id
            // from the settings string.
            Assert.Equal(("vsite-customer", StandIn.ControlPlane), (client.GetCustomerId(), client.HkmvClient.ControlPlaneId));

            client.CreateVirtualSiteId("vsite-customer", "Premium", site.VirtualSiteId);
            // The mapping is read back by customer id and indexed by the site's own id, which
            // yields the stored tier.
            Assert.Equal("Premium", client.GetVirtualSiteIds("vsite-customer")[site.VirtualSiteId]);
        }
    }
}
