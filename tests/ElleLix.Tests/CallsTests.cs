using System.IO;
using System.Linq;
using Xunit;

namespace ElleLix.Tests
{
    [Collection("stand-ins")]
    public class CallsTests
    {
        readonly StandIns standIns;

        public CallsTests(StandIns standIns)
        {
            this.standIns = standIns;
        }

        /// <summary>
        /// Splits the log on '\n' and trims each line, which also drops a trailing '\r', then keeps
        /// only lines beginning with start; for example, "dial " keeps "dial 203 from
        /// SIP/201-soft".
        /// </summary>
        string[] PhoneLines(string start)
        {
            return standIns.PhoneLog.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith(start)).ToArray();
        }

        [Fact]
        public void DirectorySearchFiltersAndDialsTheRowOnTheSelectedDevice()
        {
            string install = standIns.Install("CallingDeviceName_Selected", "SIP/201-soft");
            standIns.HangUpAll();
            standIns.ClearPhoneLog();

            var seen = standIns.Run(install, "DirectoryDial", "Ca");

            Assert.Equal("SIP Device SIP/201-soft Softphone", seen["callingdevices"][0]);
            Assert.Equal("4", seen["directory.rows"][0]);
            Assert.Equal("Carol Clark", seen["directory.filtered"][0]);
            // Comparing with a one-element array requires exactly one dial line, so a repeated
            // dial fails the test.
            Assert.Equal(new[] { "dial 203 from SIP/201-soft" }, PhoneLines("dial "));
        }

        [Fact]
        public void DialledCallShowsThenTransferWindowMovesItAndHangupRemovesIt()
        {
            string install = standIns.Install("CallingDeviceName_Selected", "SIP/201-desk", "ListCallUpdateInterval", "1");
            standIns.StartSip("201;Ready;none;;;0;0", "202;Ready;none;;;0;0", "203;On the phone;none;;;0;0", "204;Not online;none;;;0;0");
            standIns.HangUpAll();
            standIns.ClearPhoneLog();
            // The finally block stops the SIP process even when an assertion throws, so its states
            // do not carry into later tests.
            try
            {
                var seen = standIns.Run(install, "LiveCalls", "203");

                Assert.Equal("True", seen["calls.shown"][0]);
                // calls.called was reported twice, once for each called number, in this order.
                Assert.Equal(new[] { "202", "203" }, seen["calls.called"]);
                Assert.Equal("ext:202:S_Idle,ext:203:S_Busy,dir:02079460000,dir:202,dir:203,dir:07700900123", seen["transfer.choices"][0]);
                Assert.Equal("0", seen["calls.rows"][0]);
                Assert.Equal(new[] { "dial 202 from SIP/201-desk" }, PhoneLines("dial "));
                // Assert.Single fails unless there is exactly one transfer line, and returns that
                // line; the call id in it is only checked to be digits.
                Assert.Matches("^transfer [0-9]+ to 203$", Assert.Single(PhoneLines("transfer ")));
                Assert.Single(PhoneLines("hangup "));
            }
            finally
            {
                standIns.StopSip();
            }
        }

        [Theory]
        [InlineData("Yealink", "key=F_TRANSFER,key=205,key=OK,key=F_TRANSFER,key=F_CONFERENCE,key=205,key=OK,key=F_CONFERENCE,"
            + "key=F_TRANSFER,key=DOWN,key=OK,key=F_CONFERENCE,key=DOWN,key=OK")]
        [InlineData("Grandstream", "passcode=phone123 keys=XFER,passcode=phone123 phonenumber=205,passcode=phone123 keys=XFER,"
            + "passcode=phone123 keys=CONF,passcode=phone123 phonenumber=205,passcode=phone123 keys=CONF,"
            + "passcode=phone123 keys=XFER,passcode=phone123 keys=LINE1,passcode=phone123 keys=CONF,passcode=phone123 keys=LINE1")]
        public void AttendedTransferAndConferenceSendTheDeskPhoneItsKeys(string phone, string keys)
        {
            string install = standIns.Install("CallingDeviceName_Selected", "SIP/201-desk", "ListCallUpdateInterval", "1", "PhoneEnable", "true", "PhoneSelected", phone, "PhoneAddress", "127.0.0.1:9",
                "SleepBtwNumberDialAndSend_CONF_Grandstream", "100");
            standIns.HangUpAll();
            standIns.ClearPhoneLog();

            var seen = standIns.Run(install, "DeskPhone", "205");

            // A scenario that fails early never reports calls.shown, so indexing directly would
            // throw before the message carrying LastOutput could be shown.
            string shown = seen.ContainsKey("calls.shown") ? string.Join(",", seen["calls.shown"]) : "";
            // Substring(12) cuts off the 12-character prefix "desk phone: ", which leaves entries
            // such as "key=F_TRANSFER".
            string sent = string.Join(",", PhoneLines("desk phone: ").Select(l => l.Substring(12)));
            Assert.True(shown == "True,True", "calls.shown: " + shown + "\n" + standIns.LastOutput);
            Assert.True(sent == keys, "desk phone keys: " + sent + "\n" + standIns.LastOutput);
        }

        [Fact]
        public void TelLinkClipboardAndTrayIconDial()
        {
            string install = standIns.Install("CallingDeviceName_Selected", "SIP/201-desk");
            standIns.HangUpAll();
            standIns.ClearPhoneLog();

            // The expected dials show the normalisation: "tel:+44%2020%207946%200001" loses "tel:"
            // and each %20, and its "+" becomes "00", which gives 00442079460001; the other two
            // numbers only lose their spaces.
            var seen = standIns.Run(install, "Dialing", Path.Combine(StandIns.Root, "bin", "DesktopDialer.exe"), "tel:+44%2020%207946%200001", "020 7946 0002", "07700 900003");

            Assert.Equal("True", seen["tray.ctrlc"][0]);
            Assert.Equal(new[] { "dial 00442079460001 from SIP/201-desk", "dial 02079460002 from SIP/201-desk", "dial 07700900003 from SIP/201-desk" }, PhoneLines("dial "));
        }
    }
}
