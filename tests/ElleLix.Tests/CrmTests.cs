using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace ElleLix.Tests
{
    /// <summary>
    /// The CRM stand-in (stubs/Crm) on 127.0.0.1:8090, where 003's App.config points its CRM URL keys, and a phone
    /// system of its own on 8098 (desk phone 8099) that adds hung-up calls to its recent calls, so that the shared
    /// one's recent calls stay as they are.
    /// </summary>
    public sealed class CrmStandIn : IDisposable
    {
        readonly List<Process> processes = new List<Process>();
        readonly StringBuilder log = new StringBuilder();

        public CrmStandIn()
        {
            Start("Crm", "8090 \"" + Path.Combine(StandIns.Root, "stubs", "Crm", "data") + "\"");
            string data = StandIns.CopyPhoneSystemData();
            File.WriteAllText(Path.Combine(data, "appconfig.xml"), File.ReadAllText(Path.Combine(data, "appconfig.xml")).Replace("127.0.0.1:8088", "127.0.0.1:8098"));
            Start("PhoneSystem", "8098 8099 \"" + data + "\" recent");
            StandIns.WaitFor(() => Log.Contains("crm on") && Log.Contains("phone system on"), 20);
        }

        void Start(string name, string args)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(StandIns.Root, "stubs", name, "bin", name + ".exe") + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            var process = new Process { StartInfo = info };
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (log) log.AppendLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (log) log.AppendLine(e.Data); };
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            processes.Add(process);
        }

        /// <summary>What the stand-ins printed so far: each request, posted body and record they made.</summary>
        public string Log
        {
            get { lock (log) return log.ToString(); }
        }

        public void Dispose()
        {
            foreach (Process process in processes.Where(p => !p.HasExited))
            {
                process.Kill();
                process.WaitForExit();
            }
        }
    }

    [Collection("stand-ins")]
    public class CrmTests : IClassFixture<CrmStandIn>
    {
        readonly StandIns standIns;
        readonly CrmStandIn crm;

        public CrmTests(StandIns standIns, CrmStandIn crm)
        {
            this.standIns = standIns;
            this.crm = crm;
        }

        /// <summary>
        /// Runs a scenario that makes the given number of incoming calls; for each (file call&lt;n&gt;) the SIP
        /// stand-in sends extension 201 an early dialog from the number in the file.
        /// </summary>
        Dictionary<string, List<string>> RunCalls(string scenario, int calls, params string[] args)
        {
            string crmName = args[0];
            standIns.StopSip();
            string install = standIns.Install("SearchContact", "true", "SelectedCRM_Popup", crmName, "ShowMiniPop", crmName == "Workbooks" ? "false" : "true",
                "ResubTime", "2", "CallingDeviceName_Selected", "SIP/201-desk");
            Action<string> ring = number =>
            {
                standIns.StopSip();
                standIns.StartSip("201;Ringing;early;" + number + ";Caller;0;0", "202;Ready;none;;;0;0", "203;Ready;none;;;0;0", "204;Ready;none;;;0;0");
            };
            try
            {
                return standIns.RunInSteps(install, scenario, args, "call", Enumerable.Repeat(ring, calls).ToArray());
            }
            finally
            {
                standIns.StopSip();
            }
        }

        /// <summary>The id the stand-in gave the contact it created with this number.</summary>
        string CreatedId(string number)
        {
            return System.Text.RegularExpressions.Regex.Match(crm.Log, "created contact (\\d+) .*" + number).Groups[1].Value;
        }

        [Fact]
        public void HubSpotPopsUpContactsOpensAndCreatesThem()
        {
            var seen = RunCalls("CrmCalls", 3, "HubSpot", "crm-key-1", "Ann Lee", "+441234567890:open", "02079460001:open", "07700900991:create");

            Assert.Equal("1", seen["directory"][0]);
            Assert.Equal(new[] { "single|Ann Lee", "multiple|Ben Cole,Cat Dunn", "single|Contact not found.|create" }, seen["popup"]);
            Assert.Equal(new[] { "http://127.0.0.1:8090/hubspot/ui/9/contact/101", "http://127.0.0.1:8090/hubspot/ui/9/contact/103", "http://127.0.0.1:8090/hubspot/ui/9/contact/" + CreatedId("07700900991") }, seen["opened"]);
        }

        [Fact]
        public void PipedriveTestsTheKeyPopsUpContactsOpensAndCreatesThem()
        {
            var seen = RunCalls("CrmCalls", 3, "Pipedrive", "crm-key-1", "Ann Lee", "+441234567890:open", "02079460001:open", "07700900993:create");

            Assert.Equal("* Connection successful.", seen["test"][0]);
            Assert.Equal("1", seen["directory"][0]);
            Assert.Equal(new[] { "single|Ann Lee", "multiple|Ben Cole,Cat Dunn", "single|Contact not found.|create" }, seen["popup"]);
            Assert.Equal(new[] { "http://127.0.0.1:8090/pipedrive/acme/person/101", "http://127.0.0.1:8090/pipedrive/acme/person/103", "http://127.0.0.1:8090/pipedrive/acme/person/" + CreatedId("New Caller 07700900993") }, seen["opened"]);
        }

        [Fact]
        public void FreshdeskTestsTheKeyPopsUpContactsOpensAndCreatesThem()
        {
            var seen = RunCalls("CrmCalls", 3, "Freshdesk", "crm-key-1@acme", "Ann Lee", "+441234567890:open", "02079460001:open", "07700900992:create:07700900994");

            Assert.Equal("* Connection successful.", seen["test"][0]);
            Assert.Equal("1", seen["directory"][0]);
            Assert.Equal(new[] { "single|Ann Lee", "multiple|Ben Cole,Cat Dunn", "single|Contact not found.|create" }, seen["popup"]);
            Assert.Equal(new[] { "http://127.0.0.1:8090/freshdesk/acme/a/contacts/101", "http://127.0.0.1:8090/freshdesk/acme/a/contacts/103", "http://127.0.0.1:8090/freshdesk/acme/a/contacts/" + CreatedId("New Caller 07700900994") }, seen["opened"]);
        }

        [Fact]
        public void WorkbooksTestsTheKeyAndOpensTheCallersContact()
        {
            var seen = RunCalls("CrmCalls", 2, "Workbooks", "crm-key-1", "Ann Lee", "+441234567890:open", "02079460001:open");

            Assert.Equal("Connection successful.", seen["test"][0]);
            Assert.Equal("1", seen["directory"][0]);
            Assert.Equal(new[] { "Ann Lee", "Ben Cole" }, seen["displayname"]);
            Assert.Equal(new[] { "http://127.0.0.1:8090/workbooks/crm/people/101", "http://127.0.0.1:8090/workbooks/crm/people/102" }, seen["opened"]);
        }

        /// <summary>
        /// MS Dynamics 365 can't be had here: the Integrations page builds the organization URL from the domain, the
        /// saved settings start it, the Xrm SDK asks the stand-in for the service's metadata (404) and stays
        /// unconnected, and an incoming call still shows its pop-up with Call Activity, which opens the
        /// phone-call link on the organization's host.
        /// </summary>
        [Fact]
        public void DynamicsGoesFromSettingsToTheSdkAndToItsPopup()
        {
            int from = crm.Log.Length;

            var seen = RunCalls("CrmDynamics", 1, "MS Dynamics 365", "127.0.0.1:8090/dynamics", "alice@acme.test", "secret", "+441234567890");

            Assert.Equal("http://127.0.0.1:8090/dynamics/XRMServices/2011/Organization.svc", seen["url"][0]);
            Assert.Contains(" /dynamics/XRMServices/2011/Organization.svc", crm.Log.Substring(from));
            Assert.Equal("False", seen["connected"][0]);
            Assert.Equal("single|Contact not found.|logcall", seen["popup"][0]);
            Assert.StartsWith("http://127.0.0.1:8090/main.aspx?pagetype=entityrecord&etn=phonecall&id=", seen["opened"][0]);
        }

        /// <summary>
        /// A call to a CRM contact dialled from the directory and hung up in the Calls tab, once it shows in the
        /// recent calls as answered (the phone system on 8098), is logged to the CRM for that contact with its
        /// recording URL and the Desktop Access token (Pipedrive uploads the recording, fetched with the token).
        /// </summary>
        [Theory]
        [InlineData("HubSpot", "crm-key-1", "\"contactIds\":\\[101\\].*\"disposition\":\"f240bbac-87c9-4f6e-bf70-924b57d47db7\"", "\"recordingUrl\":\"http://127\\.0\\.0\\.1:8098/audio/rec1\\.wav\\?token=tok-3f9a1c\"")]
        [InlineData("Freshdesk", "crm-key-1@acme", "\"requester_id\":101", "http://127\\.0\\.0\\.1:8098/audio/rec1\\.wav\\?token=tok-3f9a1c")]
        [InlineData("Pipedrive", "crm-key-1", "\"person_id\":\"101\"", "file=rec1\\.wav \\([1-9][0-9]* bytes\\)")]
        public void AnsweredCallIsLoggedWithItsRecording(string crmName, string key, string contact, string recording)
        {
            string install = standIns.Install("configurl", "http://127.0.0.1:8098/appconfig.xml", "isAutoRrecentCallRefresh", "true", "RecentCallUpdateInterval", "2", "ListCallUpdateInterval", "2", "CallingDeviceName_Selected", "SIP/201-desk");
            int from = crm.Log.Length;

            var seen = standIns.Run(install, "CrmLogCall", crmName, key, "Ann Lee");

            Assert.Equal(seen["call"][0].Split('|')[0], seen["logged"][0]);
            Assert.Matches(contact, crm.Log.Substring(from));
            Assert.Matches(recording, crm.Log.Substring(from));
        }
    }
}
