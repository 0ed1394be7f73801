/*
 * Checks the message table behind ReturnCodes and how SdkErrorRecord builds an error record from a
 * return record or from an exception. Known codes take their message text. Codes with no message
 * fall back to a generic text that carries the format items.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Xunit;

namespace ClientCore.Tests
{
    /// <summary>The messages behind return codes and the success rule of return records.</summary>
    public class ReturnCodeTests
    {
        [Fact]
        public void GetString_ReadsTheEmbeddedMessages()
        {
            Assert.Equal("The operation requested doesn't apply to this task.", ReturnCodes.GetString(ReturnCode.InvalidWorkflow));
            // PartialDataDetail has two placeholders: formatting with 5 and 9 gives "Returned 5 of
            // 9 items".
            Assert.Equal("Returned 5 of 9 items", string.Format(ReturnCodes.GetString(ReturnCode.PartialDataDetail), 5, 9));
            Assert.Null(ReturnCodes.GetString("NoSuchCode"));
        }

        [Fact]
        public void ErrorRecord_FromReturnRecord_UsesCodeMessage_OrTheUnknownText()
        {
            // A return type ending in ".ReturnCode" maps to the error-id prefix, and any other key
            // maps to message text. The error id is therefore the prefix, a dot and the return
            // value.
            Func<string, string> table = code => code.EndsWith(".ReturnCode", StringComparison.Ordinal) ? "Obrotro.XDPowerShell.Status" : ReturnCodes.GetString(code);
            var known = new SdkErrorRecord(ReturnRecord.CreateRecord(ReturnCode.TaskCouldNotBePurged), table, (v, t) => string.Empty);
            var unknown = new SdkErrorRecord(new ReturnRecord { ReturnType = "Svc.ReturnCode", ReturnValue = "DatabaseError", FormatItems = new[] { "db1" } }, table, (v, t) => string.Empty);

            Assert.Equal("The task completed but could not be removed.", known.Exception.Message);
            Assert.Equal("Obrotro.XDPowerShell.Status.TaskCouldNotBePurged", known.FullyQualifiedErrorId);
            // DatabaseError has no message in the table, so the text is "An error occurred: ", the
            // qualified id, " : " and the format items joined on.
            Assert.Equal("An error occurred: Obrotro.XDPowerShell.Status.DatabaseError : db1", unknown.Exception.Message);
        }

        [Fact]
        public void CreateErrorRecord_TakesTwoToFourArguments_AndAsExtension()
        {
            var ex = new InvalidOperationException("boom");

            // The two-argument form leaves the category NotSpecified. The three-argument extension
            // form sets the category passed in.
            Assert.Equal("Obrotro.XDPowerShell.Status.CommunicationError", SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.CommunicationError).FullyQualifiedErrorId);
            Assert.Equal(ErrorCategory.NotSpecified, SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.CommunicationError).CategoryInfo.Category);
            Assert.Equal(ErrorCategory.InvalidArgument, ex.CreateErrorRecord(ReturnCode.InvalidProperty, ErrorCategory.InvalidArgument).CategoryInfo.Category);
        }
    }
}
