/*
 * Exercises ReturnRecord, which records an enum value or an exception as type and value names plus
 * format items. It also exercises the trust service entry helpers, which pack a VDA host GUID and
 * an optional SID into one instance id and read it back.
 */
using System;
using Obrotro.ADIdentity.DataModel;
using Obrotro.Fma.Sdk.ServiceCore;
using Obrotro.Fma.Sdk.Utilities.Sids;
using Xunit;

namespace ServiceCore.Tests
{
    /// <summary>
    /// Shares the member names Success and NoOp with ReturnCode, so the tests can show that
    /// matching depends on the enum type name and not only on the member name.
    /// </summary>
    public enum OtherCode { Success, NoOp }

    public class ServiceCoreTests
    {
        [Fact]
        public void ReturnRecord_reports_success_and_matches_its_code()
        {
            var record = ReturnRecord.CreateRecord(ReturnCode.Success);

            Assert.True(record.IsSuccess);
            // ReturnType holds the full name of the enum type and ReturnValue the member name,
            // both as strings.
            Assert.Equal("Obrotro.Fma.Sdk.ServiceCore.ReturnCode", record.ReturnType);
            Assert.Equal("Success", record.ReturnValue);
            Assert.True(record.Matches(ReturnCode.Success));
            Assert.False(record.Matches(ReturnCode.NoOp));
        }

        [Fact]
        public void ReturnRecord_Matches_compares_names_and_lets_any_Success_match()
        {
            // The cast selects the Enum overload of CreateRecord; FromEnum also takes format
            // items, here the single "item".
            ReturnRecord success = ReturnRecord.CreateRecord((Enum)OtherCode.Success);
            ReturnRecord noOp = ReturnRecord.FromEnum(OtherCode.NoOp, "item");

            // Success from another enum type still matches; any other value needs the same type name.
            Assert.True(success.Matches((Enum)ReturnCode.Success));
            Assert.False(noOp.Matches((Enum)ReturnCode.NoOp));
            Assert.True(noOp.Matches((Enum)OtherCode.NoOp));
            Assert.False(noOp.IsSuccess);
            Assert.Equal(new[] { "item" }, noOp.FormatItems);
        }

        [Fact]
        public void ReturnRecord_from_exception_carries_reason_and_message()
        {
            // An exception becomes an ExceptionThrown record: its type name goes to Reason, and
            // its message goes to Message and to the only format item.
            var record = ReturnRecord.CreateRecord(new InvalidOperationException("broken"));

            Assert.True(record.Matches(ReturnCode.ExceptionThrown));
            Assert.Equal("InvalidOperationException", record.OtherData["Reason"]);
            Assert.Equal("broken", record.OtherData["Message"]);
            Assert.Equal(new[] { "broken" }, record.FormatItems);
        }

        [Fact]
        public void Trust_instance_id_round_trips_host_id_with_and_without_sid()
        {
            var hostId = Guid.NewGuid();

            // CreateInstanceId joins the host GUID and the SID with a hyphen; FromTrustInstanceId
            // parses the leading GUID back out, with or without a SID.
            var withSid = TrustServiceEntry.FromTrustInstanceId(TrustServiceEntry.CreateInstanceId(hostId, "S-1-5-21-1-2-3-1105"));
            var withoutSid = TrustServiceEntry.FromTrustInstanceId(TrustServiceEntry.CreateInstanceId(hostId, null));

            Assert.Equal(hostId, withSid.VdaHostId);
            Assert.Equal(hostId + "-S-1-5-21-1-2-3-1105", withSid.TrustServiceInstanceId);
            Assert.Equal(hostId, withoutSid.VdaHostId);
            // The text before the SID must parse as a GUID, else ArgumentException.
            Assert.Throws<ArgumentException>(() => TrustServiceEntry.FromTrustInstanceId("not-a-guid-S-1-5-21"));
        }

        [Fact]
        public void Virtual_sid_of_a_host_id_maps_back_to_it()
        {
            var hostId = Guid.NewGuid();
            // The instance id here is the bare GUID text, with the last two arguments null.
            var entry = new TrustServiceEntry(hostId, hostId.ToString(), null, null);

            // VirtualSid encodes the host GUID and ToGuid reverses it; an ordinary domain SID is
            // not accepted as a virtual SID.
            Assert.Equal(hostId, ComputerAccountVirtualSid.ToGuid(entry.VirtualSid));
            Assert.Throws<ArgumentException>(() => ComputerAccountVirtualSid.ToGuid("S-1-5-21-1-2-3-1105"));
        }
    }
}
