/*
 * Drives the SipStates scenario through RunInSteps. Each test starts the SIP process with one
 * state string per extension, installs a configured copy and passes key=value stages separated by
 * "then". Between stages a callback usually restarts SIP with new states, which the next stage
 * waits to see. Reported values come back as "stage<n>.<key>". xUnit creates a new instance for
 * each test and calls Dispose afterwards, so SIP is stopped after every test, including tests that
 * fail partway.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace ElleLix.Tests
{
    /// <summary>
    /// Presence, calls, voicemail, the TSP server, Outlook and Skype for Business: Desktop logs in and subscribes to the SIP
    /// stand-in (sipp, stubs/sip), whose states the tests change between the stages of the SipStates scenario.
    /// </summary>
    [Collection("stand-ins")]
    public class SipTests : IDisposable
    {
        /// <summary>
        /// The first field is the extension and the second the status; "early" with a caller number
        /// and name makes 201 ring, as the two tests that use this constant expect.
        /// </summary>
        const string Ringing = "201;Busy;early;07700900123;Dave Dunn;0;0";
        readonly StandIns standIns;

        public SipTests(StandIns standIns)
        {
            this.standIns = standIns;
        }

        /// <summary>
        /// StopSip runs after every test, even for tests that started SIP themselves or stopped it
        /// inside a callback.
        /// </summary>
        public void Dispose()
        {
            standIns.StopSip();
        }

        /// <summary>Runs SipStates; after stage i is done, runs betweenStages[i] (e.g. gives sipp other states).</summary>
        Dictionary<string, List<string>> Run(string install, string[] stages, params Action[] betweenStages)
        {
            // RunInSteps hands each step a file name; these steps ignore it. The "stage" prefix
            // matches the stage<n> files that SipStates writes when a stage is done.
            return standIns.RunInSteps(install, "SipStates", stages, "stage", betweenStages.Select(step => (Action<string>)(file => step())).ToArray());
        }

        /// <summary>
        /// States are only passed to StartSip, so changing them means stopping SIP and starting it
        /// again.
        /// </summary>
        void RestartSip(params string[] states)
        {
            standIns.StopSip();
            standIns.StartSip(states);
        }

        /// <summary>The dial cell of colleague 203 dials 203.</summary>
        [Fact]
        public void PresenceListShowsEachStateAndItsChangeWithTheSubscriptionsChallenged()
        {
            // Statuses map to presence icons: Ready to S_Idle, On the phone to S_Busy, and Not
            // online to S_Unavailable, as stage 0 expects.
            standIns.StartSipChallenging("sip201", "201;Ready;none;;;0;0", "202;Ready;none;;;0;0", "203;On the phone;none;;;0;0", "204;Not online;none;;;0;0");
            string install = standIns.Install("ResubTime", "5", "CallingDeviceName_Selected", "SIP/201-desk");
            standIns.ClearPhoneLog();

            // There is a single callback, so it runs after stage 0 only. Stage 1 waits for the
            // restarted states, and stage 2 clicks 203's dial cell without a callback after it.
            var seen = Run(install, new[] { "own=Ready", "202=S_Idle", "203=S_Busy", "204=S_Unavailable", "then", "own=On Hold", "202=S_Unavailable", "203=S_Idle", "204=S_Idle", "then", "dial=203" },
                () =>
                {
                    standIns.StopSip();
                    standIns.StartSipChallenging("sip201", "201;On hold;none;;;0;0", "202;Not online;none;;;0;0", "203;Ready;none;;;0;0", "204;Ready;none;;;0;0");
                });

            Assert.Equal(new[] { "Ready", "S_Idle", "S_Busy", "S_Unavailable" }, new[] { "own", "202", "203", "204" }.Select(k => seen["stage0." + k][0]));
            Assert.Equal(new[] { "On Hold", "S_Unavailable", "S_Idle", "S_Idle" }, new[] { "own", "202", "203", "204" }.Select(k => seen["stage1." + k][0]));
            // Contains is enough here because the log was cleared before the run.
            Assert.Contains("dial 203 from SIP/201-desk", standIns.PhoneLog);
        }

        [Fact]
        public void IncomingCallRingsWithBalloonAndConfirmedIsOnThePhone()
        {
            standIns.StartSip(Ringing);
            string install = standIns.Install("ResubTime", "5");

            // The balloon key reads "title|text": the caller's name, then the call status text. A
            // confirmed dialog moves the own status from Ringing to On the Phone.
            var seen = Run(install, new[] { "own=Ringing", "callstatus=Incoming call from 07700900123", "balloon=Dave Dunn|Incoming call from 07700900123", "then", "own=On the Phone" },
                () => RestartSip("201;Busy;confirmed;07700900123;Dave Dunn;0;0"));

            Assert.Equal("Ringing", seen["stage0.own"][0]);
            Assert.Equal("Incoming call from 07700900123", seen["stage0.callstatus"][0]);
            Assert.Equal("Dave Dunn|Incoming call from 07700900123", seen["stage0.balloon"][0]);
            Assert.Equal("On the Phone", seen["stage1.own"][0]);
        }

        [Fact]
        public void MessageWaitingNotifyReloadsVoicemailFromThePhoneSystem()
        {
            standIns.StartSip("201;Ready;none;;;2;5");
            // With automatic refresh off, the loads counted here, and the voicemail.csv requests,
            // are expected to be exactly two.
            string install = standIns.Install("isAutoVoiceMailRefresh", "false");
            standIns.ClearPhoneLog();

            var seen = Run(install, new[] { "voicemail=2", "voicemailloads=2" });

            Assert.Equal("2", seen["stage0.voicemail"][0]);
            Assert.Equal("2", seen["stage0.voicemailloads"][0]);
            // Counts the log lines that contain the voicemail request; the log was cleared before
            // the run.
            Assert.Equal(2, standIns.PhoneLog.Split('\n').Count(l => l.Contains("GET /voicemail.csv (user)")));
        }

        [Fact]
        public void TspClientGetsConfigThenRingInAndHangupAfterSendHangupAfter()
        {
            standIns.StartSip("201;Ready;none;;;0;0");
            // COMPort is the TCP port the client connects to below. SendHangupAfter "2" is matched
            // by the 1.5 to 4 second range checked at the end.
            string install = standIns.Install("ResubTime", "5", "COMPort", "5001", "SendHangupAfter", "2");
            var frames = new List<string>();
            var hangupAfter = new Stopwatch();

            var seen = Run(install, new[] { "own=Ready", "then", "own=Ringing", "then", "pause=4" }, () =>
            {
                using (var client = new TcpClient("127.0.0.1", 5001))
                {
                    NetworkStream stream = client.GetStream();
                    // A 30 second read timeout makes a frame that never arrives fail the test with
                    // an IOException instead of hanging it.
                    stream.ReadTimeout = 30000;
                    // Request frame: type byte 1, then the body length 7 as the little-endian
                    // bytes 7 and 0, then the 7 ASCII bytes of "DEVICES".
                    byte[] request = new byte[] { 1, 7, 0 }.Concat(Encoding.ASCII.GetBytes("DEVICES")).ToArray();
                    stream.Write(request, 0, request.Length);
                    frames.Add(ReadFrame(stream));
                    RestartSip(Ringing);
                    frames.Add(ReadFrame(stream));
                    // Timing starts only after the ring frame has been read, so it measures the
                    // delay until the HANGUP frame arrives.
                    hangupAfter.Start();
                    frames.Add(ReadFrame(stream));
                    hangupAfter.Stop();
                }
            });

            Assert.Equal("Ringing", seen["stage1.own"][0]);
            Assert.Equal("2:CONFIG,201", frames[0]);
            Assert.Matches(@"^3:RININGIN,201,(\d+),07700900123,201$", frames[1]);
            // The hangup frame must carry the same id as the third comma field of the ring frame;
            // for "3:RININGIN,201,17,…" it must be "3:HANGUP,201,17".
            Assert.Equal("3:HANGUP,201," + frames[1].Split(',')[2], frames[2]);
            Assert.InRange(hangupAfter.Elapsed.TotalSeconds, 1.5, 4);
        }

        /// <summary>A frame of the TSP server: type byte, body length (2 bytes, little-endian), ASCII body.</summary>
        static string ReadFrame(NetworkStream stream)
        {
            // The reader is left undisposed, because disposing a BinaryReader closes its stream
            // and the next frames would be lost. ReadInt16 always reads little-endian.
            var reader = new BinaryReader(stream);
            byte type = reader.ReadByte();
            short length = reader.ReadInt16();
            return type + ":" + Encoding.ASCII.GetString(reader.ReadBytes(length));
        }

        [Theory]
        [InlineData("07700900123")]
        [InlineData("+447700900123")]
        public void OutlookPopupShowsTheCallersNameFoundWithANumberPattern(string caller)
        {
            standIns.StartSip("201;Busy;early;" + caller + ";Dave Dunn;0;0");
            // Both callers end in the ten digits 7700900123, and "(770) 090-0123" is those digits
            // laid out by the mask, which is how a number pattern can match the contact.
            string install = standIns.Install("SearchContact", "true", "SelectedCRM_Popup", "Outlook", "ShowMiniPop", "true", "Mask", "(###) ###-####");
            File.WriteAllText(Path.Combine(install, "outlook.xml"), "<Contacts><ContactItem FirstName=\"Olivia\" LastName=\"Otter\" BusinessTelephoneNumber=\"(770) 090-0123\"/></Contacts>");

            var seen = Run(install, new[] { "displayname=Olivia Otter", "balloon=Olivia Otter|Incoming call from " + caller });

            Assert.Equal("Olivia Otter", seen["stage0.displayname"][0]);
            Assert.Equal("Olivia Otter|Incoming call from " + caller, seen["stage0.balloon"][0]);
        }

        [Fact]
        public void SkypeForBusinessIsBusyWhileRingingAndRestoredWhenReadyWithItsContactsInTheDirectory()
        {
            standIns.StartSip("201;Ringing;none;;;0;0", "202;Ready;none;;;0;0");
            // SFBInterval 0: the client is attached before the contacts loader's first pass (0.5 s after the start).
            string install = standIns.Install("ResubTime", "5", "SFBInterval", "0", "isOffice365Enabled", "true", "SFBContact", "true");
            // Self has availability Away. The contact with the mobile endpoint is expected in the
            // directory exactly once.
            File.WriteAllText(Path.Combine(install, "lync.xml"),
                "<Lync><Self UserUri=\"sip:alice@example.com\" DisplayName=\"Alice Adams\" Availability=\"Away\"/><Group>" +
                "<Contact UserUri=\"sip:bob@example.com\" DisplayName=\"Bob Baker\" FirstName=\"Bob\" LastName=\"Baker\" Availability=\"Busy\"><Endpoint Type=\"WorkPhone\" DisplayName=\"tel:+442079460202\"/></Contact>" +
                "<Contact UserUri=\"sip:lena@example.com\" DisplayName=\"Lena Lync\" FirstName=\"Lena\" LastName=\"Lync\" Availability=\"Free\"><Endpoint Type=\"MobilePhone\" DisplayName=\"tel:+447700900555\"/></Contact>" +
                "</Group></Lync>");

            // While 201 rings, the last published availability is Busy; after the restart to Ready
            // it returns to Away, the value given for Self in lync.xml.
            var seen = Run(install, new[] { "lync=Busy", "sfb:202=sfb_uBusy", "directory:Lena Lync=1", "then", "lync=Away" },
                () => RestartSip("201;Ready;none;;;0;0", "202;Ready;none;;;0;0"));

            Assert.Equal("Busy", seen["stage0.lync"][0]);
            Assert.Equal("sfb_uBusy", seen["stage0.sfb:202"][0]);
            Assert.Equal("1", seen["stage0.directory:Lena Lync"][0]);
            Assert.Equal("Away", seen["stage1.lync"][0]);
        }
    }
}
